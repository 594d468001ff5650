using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

namespace Tests
{
	// The engine stand-in keeps static state: each test starts from a reset engine, a fresh save
	// folder and a captured console.
	public abstract class EngineTest : IDisposable
	{
		protected readonly StringWriter output = new StringWriter ();
		readonly TextWriter _console = Console.Out;

		protected EngineTest ()
		{
			Engine.Reset ();
			string dir = Path.Combine (Path.GetTempPath (), "game-tests-" + Guid.NewGuid ().ToString ("N"));
			Directory.CreateDirectory (dir);
			Environment.SetEnvironmentVariable ("GAME_DATA_PATH", dir);
			Console.SetOut (output);
		}

		public void Dispose ()
		{
			Console.SetOut (_console);
		}
	}
}
