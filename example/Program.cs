using System;
using System.Globalization;
using UnityEngine;

namespace Example
{
	// The engine's part: loads the title, runs the frames and takes clicks from standard input.
	// Each line "x y" clicks that screen point, in pixels from the bottom left of the 640 x 960
	// screen; an empty line only lets time pass. After each line two seconds of frames run and the
	// view is printed. End of input or Application.Quit ends it.
	public static class Program
	{
		public static void Main ()
		{
			Scenes.Register ();
			Application.LoadLevel ("Title");
			Engine.Run (2f);
			Print ();
			string line;
			while (!Engine.quit && (line = Console.ReadLine ()) != null) {
				string[] xy = line.Split (new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
				float x = 0, y = 0;
				if (xy.Length == 2 && float.TryParse (xy [0], NumberStyles.Float, CultureInfo.InvariantCulture, out x)
					&& float.TryParse (xy [1], NumberStyles.Float, CultureInfo.InvariantCulture, out y)) {
					GameObject hit = Engine.Click (x, y);
					Console.WriteLine ("click ({0}, {1}): {2}", x, y, hit == null ? "nothing" : hit.name);
				} else if (xy.Length > 0) {
					Console.WriteLine ("type \"x y\" to click, or an empty line to wait");
				}
				Engine.Run (2f);
				Print ();
			}
		}

		// The scene's name and what the cameras see: each object whose renderer is on, once, at
		// its screen position in whole pixels; [click] marks those that take a click.
		static void Print ()
		{
			Console.WriteLine ("== {0} (t = {1:0.00} s)", Engine.sceneName, Time.time);
			foreach (GameObject g in Engine.Live ()) {
				Renderer r = g.renderer;
				foreach (Camera cam in Engine.Cameras ()) {
					Vector3 v = cam.WorldToViewportPoint (g.transform.position);
					if (r != null && r.enabled && v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1) {
						Console.WriteLine ("  {0,-16} ({1:0}, {2:0}){3}", g.name, v.x * Screen.width, v.y * Screen.height, Engine.Clickable (g) ? " [click]" : "");
						break;
					}
				}
			}
		}
	}
}
