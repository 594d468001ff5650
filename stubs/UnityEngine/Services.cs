// Stand-in for the Unity engine: time, application, screen, log, resources and the social
// (sign-in and leaderboard) service, answered on this machine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	// Advances by a fixed step each frame, so that every run repeats exactly.
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get { return Engine.STEP; } }
	}

	public enum SystemLanguage
	{
		English,
		French,
		German,
		Japanese,
		Unknown,
	}

	public static class Application
	{
		internal static SystemLanguage? language;

		public static void LoadLevel (string name) { Engine.LoadLevel (name); }
		public static void Quit () { Engine.quit = true; }

		// Follows the current culture unless it is set.
		public static SystemLanguage systemLanguage {
			get {
				if (language.HasValue)
					return language.Value;
				switch (CultureInfo.CurrentCulture.TwoLetterISOLanguageName) {
				case "en": return SystemLanguage.English;
				case "fr": return SystemLanguage.French;
				case "de": return SystemLanguage.German;
				case "ja": return SystemLanguage.Japanese;
				default: return SystemLanguage.Unknown;
				}
			}
			set { language = value; }
		}

		// The folder that GAME_DATA_PATH names, else the working directory.
		public static string persistentDataPath {
			get { return Environment.GetEnvironmentVariable ("GAME_DATA_PATH") ?? Directory.GetCurrentDirectory (); }
		}
	}

	public static class Screen
	{
		public static int width = 640;
		public static int height = 960;
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Resources
	{
		// What the start registered under that path, or null.
		public static Object Load (string path)
		{
			Object obj;
			return Engine.resources.TryGetValue (path, out obj) ? obj : null;
		}
	}

	public class UnityException : Exception
	{
		public UnityException ()
		{
		}

		public UnityException (string message) : base (message)
		{
		}
	}

	public enum UserState
	{
		Online,
		Offline,
	}

	public class LocalUser
	{
		public string userName { get { return "LocalPlayer"; } }
		public string id { get { return "local"; } }
		public bool underage { get { return false; } }
		public UserState state { get; internal set; }
		public bool authenticated { get; internal set; }

		// Answers at once: signed in as the local player.
		public void Authenticate (Action<bool> callback)
		{
			authenticated = true;
			state = UserState.Online;
			callback (true);
		}
	}

	public static class Social
	{
		static Dictionary<string, long> _boards = new Dictionary<string, long> ();

		public static LocalUser localUser { get; private set; }

		internal static void Reset ()
		{
			localUser = new LocalUser { state = UserState.Offline };
			_boards.Clear ();
		}

		static Social ()
		{
			Reset ();
		}

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			_boards [board] = score;
			callback (true);
		}

		public static void ShowLeaderboardUI ()
		{
			foreach (KeyValuePair<string, long> board in _boards)
				Console.WriteLine ("[leaderboard] {0}: {1} {2}", board.Key, localUser.userName, board.Value);
		}
	}
}
