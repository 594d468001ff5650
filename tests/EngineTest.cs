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
		readonly string _dir = Path.Combine (Path.GetTempPath (), "game-tests-" + Guid.NewGuid ().ToString ("N"));

		protected EngineTest ()
		{
			Engine.Reset ();
			Directory.CreateDirectory (_dir);
			Environment.SetEnvironmentVariable ("GAME_DATA_PATH", _dir);
			Console.SetOut (output);
		}

		public void Dispose ()
		{
			Console.SetOut (_console);
			Directory.Delete (_dir, true);
		}
	}
}
