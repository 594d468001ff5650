/*
 * Tests for the Library and Common components, each run the way a game scene would use it. Most
 * tests make their objects inside Engine.Build, then advance time with Engine.Run (a span of
 * seconds) or Engine.Frame, and check object state, material UV values or the text gathered in
 * output. Engine.SetField writes private fields that a scene would normally supply. The helpers at
 * the top build the shared fixtures, and Text turns a Rect into whole numbers so that scaled
 * results compare as plain strings.
 */
using System;
using System.IO;
using System.Linq;
using _hoge;
using Common;
using Library;
using UnityEngine;
using Xunit;

namespace Tests
{
	// src/Library and src/Common, each run as its callers use it.
	public class LibraryTests : EngineTest
	{
		/// <summary>
		/// The save and load test passes these as the key and IV for FileManager's XML encryption,
		/// and the same pair has to be given for both the write and the read.
		/// </summary>
		const string KEY = "ShEnEkEy", IV = "ShEnEiV8";

		/// <summary>
		/// Gives g a Renderer and a FrameController that splits the texture into col by row cells,
		/// with an empty schedule, so the frame shown is whatever frame is set.
		/// </summary>
		static FrameController Frames (GameObject g, int col, int row)
		{
			g.AddComponent<Renderer> ();
			FrameController f = g.AddComponent<FrameController> ();
			f.animeMatrix = new FrameController.Size { Col = col, Row = row };
			f.animeSchedule = new FrameController.AnimeSchedule [0];
			return f;
		}

		/// <summary>
		/// Returns the two image objects with the default one at index 0 and the Japanese one at
		/// index 1; the changer is not built inside Engine.Build, so it acts on the next
		/// Engine.Frame.
		/// </summary>
		static GameObject[] Changer (ManagerBase man)
		{
			GameObject[] shown = { new GameObject ("default"), new GameObject ("japanese") };
			LangImageChanger c = new GameObject ("changer").AddComponent<LangImageChanger> ();
			Engine.SetField (c, "_man", man);
			Engine.SetField (c, "_Object_Default", shown [0]);
			Engine.SetField (c, "_Object_Japanese", shown [1]);
			return shown;
		}

		/// <summary>
		/// Rounds to whole numbers so that fractional scaling results such as 106.67 compare as
		/// "107".
		/// </summary>
		static string Text (Rect r)
		{
			return string.Format ("{0:0} {1:0} {2:0} {3:0}", r.x, r.y, r.width, r.height);
		}

		[Fact]
		public void FileManagerSavesEncryptedLoadsMovesAndDeletes ()
		{
			string a = Path.Combine (Application.persistentDataPath, "a.dat"), b = a + ".moved";
			// Loading a file that does not exist yet gives null rather than throwing.
			Assert.Null (FileManager.LoadFromXml<GlobalManager.ConfigData> (a, KEY, IV));
			FileManager.SaveToXml (new GlobalManager.ConfigData { soundEnable = false }, a, KEY, IV);
			// The field name does not appear in the saved text, so the file is not written as
			// plain XML.
			Assert.DoesNotContain ("soundEnable", File.ReadAllText (a));
			FileManager.Move (a, b);
			Assert.False (File.Exists (a));
			Assert.False (FileManager.LoadFromXml<GlobalManager.ConfigData> (b, KEY, IV).soundEnable);
			FileManager.DeleteFile (b);
			Assert.False (File.Exists (b));
		}

		[Fact]
		public void NumberManagerShowsDigitsWithALeadingZeroAndDropsTheTop ()
		{
			GameObject[] d = new GameObject [3];
			NumberManager n = null;
			Engine.Build (() => {
				for (int i = 0; i < d.Length; i++)
					Frames (d [i] = new GameObject ("digit"), 10, 1);
				n = new GameObject ("number").AddComponent<NumberManager> ();
				n.Numbers = d;
			});
			// Shows each digit's frame, or "-" when its renderer is hidden.
			Func<string> shown = () => string.Concat (d.Select (g => g.renderer.enabled ? g.GetComponent<FrameController> ().frame.ToString () : "-"));
			n.Number = 7;
			Engine.Run (0.04f);
			// Digit 0 holds the ones place. For 7 the tens digit shows a leading 0 and the third
			// digit is hidden; in a 10-column strip, frame 7 gives an offset of 7 × 0.1 = 0.70.
			Assert.Equal ("70-", shown ());
			Assert.Equal ("(0.70, 0.00)", d [0].renderer.sharedMaterial.mainTextureOffset.ToString ());
			n.Number = 1234;
			Engine.Frame ();
			// 1234 on three digits keeps 4, 3 and 2, and the thousands place is dropped.
			Assert.Equal ("432", shown ());
		}

		[Fact]
		public void FrameControllerLoopsItsScheduleOnItsOwnMaterial ()
		{
			Material shared = null;
			FrameController f = null, fast = null, flip = null;
			Func<int, float, FrameController.AnimeSchedule> at = (n, sec) => new FrameController.AnimeSchedule { frameNo = n, sec = sec };
			Engine.Build (() => {
				f = Frames (new GameObject ("cat"), 4, 2);
				shared = f.renderer.sharedMaterial;
				f.animeSchedule = new[] { at (2, 0.1f), at (5, 0.2f) };
				fast = Frames (new GameObject ("dog"), 4, 2);
				// Each entry asks for 9 s, but the frame is already 1 after 0.06 s, which matches
				// the 0.05 s defaultSec.
				fast.animeSchedule = new[] { at (0, 9f), at (1, 9f) };
				fast.defaultSec = 0.05f;
				flip = Frames (new GameObject ("bird"), 4, 2);
				flip.frame = 5;
				flip.isFlipX = true;
			});
			Func<FrameController, string> uv = c => c.renderer.sharedMaterial.mainTextureScale + " " + c.renderer.sharedMaterial.mainTextureOffset;
			// A 4 by 2 grid scales each cell to 0.25 by 0.50. Frame 2 is column 2 of the top row,
			// so its offset is x 0.50 and y 0.50, because rows count down from the top.
			Assert.Equal ("(0.25, 0.50) (0.50, 0.50)", uv (f));
			// Flipping makes the x scale negative and shifts the offset one cell to the right:
			// frame 5 is column 1 of row 1, which gives 0.25 + 0.25 = 0.50, with y at 0.00.
			Assert.Equal ("(-0.25, 0.50) (0.50, 0.00)", uv (flip));
			Engine.Run (0.06f);
			Assert.Equal (2, f.frame);
			Assert.Equal (1, fast.frame);
			Engine.Run (0.1f);
			// At 0.16 s the 0.1 s for frame 2 has run out, so frame 5's offset shows.
			Assert.Equal ("(0.25, 0.50) (0.25, 0.00)", uv (f));
			Engine.Run (0.1f);
			Assert.Equal (5, f.frame);
			Engine.Run (0.1f);
			// Frame 5 lasts 0.2 s, then the schedule loops back to frame 2.
			Assert.Equal (2, f.frame);
			// The material captured during Build keeps a zero offset, so each controller animates
			// its own material.
			Assert.Equal ("(0.00, 0.00)", shared.mainTextureOffset.ToString ());
		}

		[Fact]
		public void LangImageChangerShowsTheManagersLanguageElseTheSystems ()
		{
			Application.systemLanguage = SystemLanguage.English;
			ManagerBase man = null;
			// The manager is made while the system language is English, so switching to Japanese
			// afterwards separates the manager's language from the system's.
			Engine.Build (() => man = new GameObject ("manager").AddComponent<SheneTitle.Manager> ());
			Application.systemLanguage = SystemLanguage.Japanese;
			GameObject[] withMan = Changer (man), alone = Changer (null);
			Engine.Frame ();
			Assert.True (withMan [0].activeSelf && !withMan [1].activeSelf);
			Assert.True (!alone [0].activeSelf && alone [1].activeSelf);
		}

		[Fact]
		public void GameSocialManagerReportsScoresOnlyOnceLoggedIn ()
		{
			GameSocialManager social = null;
			Engine.Build (() => social = new GameObject ("social").AddComponent<GameSocialManager> ());
			social.SendScore ("stage", 10);
			social.ViewLeaderBoard ();
			// Before Login, neither SendScore nor ViewLeaderBoard writes anything to the
			// leaderboard log.
			Assert.DoesNotContain ("[leaderboard]", output.ToString ());
			bool told = false;
			Assert.True (social.Login (ok => told = ok));
			Assert.True (told);
			social.SendScore ("stage", 42);
			Assert.True (social.ViewLeaderBoard ());
			Assert.Contains ("Username: LocalPlayer", output.ToString ());
			Assert.Contains ("[leaderboard] stage: LocalPlayer 42", output.ToString ());
		}

		[Fact]
		public void GuiScalerBandsTallerScreensTopAndBottomAndWiderOnesLeftAndRight ()
		{
			Screen.width = 320;
			Screen.height = 568;
			// Base 640x960 on 320x568 gives a scale of 0.5, so the height is 480 and the 88 spare
			// rows split into a 44-row band. The rect comes out as x 50, y 44 + 50 = 94.
			Assert.Equal ("50 94 320 480", Text (new GuiScaler ().GetRect (100, 100, 640, 960)));
			Screen.width = 2560;
			Screen.height = 1920;
			// The result matches GetRect's 660 0 200 200 (a scale of 2 and a 640-wide side band)
			// halved.
			Assert.Equal ("330 0 100 100", Text (new GuiScaler ().GetRectHalf (10, 0, 100, 100)));
			// The true argument sets up a 960x640 layout. A width scale of 2560/960 gives a height
			// of 1706.67, and the band is (1920 − 1706.67)/2 ≈ 107.
			Assert.Equal ("0 107 2560 1707", Text (new GuiScaler (640, 960, true).GetRect (0, 0, 960, 640)));
		}

		[Fact]
		public void RotaterSwingsWithinItsQuadrant ()
		{
			Rotater r = new Rotater (2, 89f);
			r.Update ();
			r.Update ();
			Assert.Equal (179f, r.GetDegree ());
			for (int i = 0; i < 91; i++)
				r.Update ();
			Assert.Equal (0f, r.Angle);
			// Adding 360 and taking the modulus maps a degree of −90 and a degree of 270 to the
			// same value.
			Assert.Equal (270f, (new Rotater (4).GetDegree () + 360f) % 360f);
		}

		[Fact]
		public void ObjectRotatorTurnsAboutZEachFrame ()
		{
			ObjectRotator o = null;
			Engine.Build (() => {
				o = new GameObject ("wheel").AddComponent<ObjectRotator> ();
				Engine.SetField (o, "_rotSpeed", 3f);
			});
			Engine.Run (0.2f);
			// Compared to 3 decimal places, because the time is added up frame by frame.
			Assert.Equal (30f, o.transform.localEulerAngles.z, 3);
		}

		[Fact]
		public void ParticleDestroyerRemovesFinishedSystemsButNotLoopingOnes ()
		{
			GameObject[] g = { new GameObject ("burst"), new GameObject ("smoke") };
			foreach (GameObject o in g) {
				o.AddComponent<ParticleSystem> ().duration = 0.5f;
				o.AddComponent<ParticleDestroyer> ();
			}
			g [1].particleSystem.loop = true;
			Engine.Run (0.4f);
			// Unity's overloaded == reports a destroyed GameObject as null, so this checks
			// destruction and not the reference.
			Assert.True (g [0] != null);
			Engine.Run (0.2f);
			Assert.True (g [0] == null && g [1] != null);
		}

		[Fact]
		public void LinerLinesUpFromItsBase ()
		{
			GameObject b = new GameObject ("bar");
			b.transform.position = new Vector3 (1f, 2f, 3f);
			Liner l = new Liner ();
			Engine.SetField (l, "_linerBase", b);
			Engine.SetField (l, "_offset", new Vector3 (1f, 0f, 0f));
			Engine.SetField (l, "_margin", new Vector3 (0.5f, -1f, 0f));
			// Base (1,2,3) plus offset (1,0,0) plus 2 × margin (0.5,−1,0) gives (3,0,3).
			Assert.Equal ("(3.00, 0.00, 3.00)", l.GetPosition (2).ToString ());
		}

		[Fact]
		public void JukeBoxFadesOutBeforeTheNextClipAndFadesToAStop ()
		{
			JukeBox box = null;
			Engine.Build (() => {
				box = new GameObject ("music").AddComponent<JukeBox> ();
				Engine.SetField (box, "audioClips", new[] { new AudioClip ("opening", 60f), new AudioClip ("stage", 60f) });
				Engine.SetField (box, "defaultVolume", 0.8f);
				Engine.SetField (box, "fadeSec", 0.5f);
			});
			AudioSource source = box.GetComponent<AudioSource> ();
			box.Play (0);
			box.FadePlay (1);
			Engine.Run (0.25f);
			// A quarter second into the half-second fade-out the volume is down to 0.32, and the
			// next clip has not started yet.
			Assert.Equal (0.32f, source.volume, 3);
			Assert.DoesNotContain ("Play stage", output.ToString ());
			Engine.Run (0.5f);
			Assert.InRange (source.volume, 0.1f, 0.6f);
			Engine.Run (1f);
			Assert.Equal (0.8f, source.volume, 3);
			Assert.True (box.IsPlaying ());
			box.FadeStop ();
			Engine.Run (1f);
			// FadeStop fades the volume out and then stops the clip.
			Assert.False (box.IsPlaying ());
			box.FadePlay (0);
			Engine.Run (0.75f);
			// Starting from a stopped state, FadePlay fades the new clip in.
			Assert.InRange (source.volume, 0.1f, 0.6f);
			Assert.Contains ("[audio] Play opening volume 0.80", output.ToString ());
			Assert.Contains ("[audio] Play stage", output.ToString ());
			Assert.Contains ("[audio] Stop stage volume 0.00", output.ToString ());
		}

		[Fact]
		public void Muter2DShowsOneIconAndSetsTheListenerVolume ()
		{
			Muter2D m = null;
			Engine.Build (() => {
				m = new GameObject ("mute").AddComponent<Muter2D> ();
				m.imgSoundOn = new GameObject ("on").AddComponent<SpriteRenderer> ();
				m.imgSoundOff = new GameObject ("off").AddComponent<SpriteRenderer> ();
			});
			m.SetEnable (false);
			Engine.Frame ();
			Assert.True (!m.imgSoundOn.enabled && m.imgSoundOff.enabled && AudioListener.volume == 0f);
			m.SwichEnable ();
			// SwichEnable acts at once, without waiting for a frame.
			Assert.True (m.imgSoundOn.enabled && !m.imgSoundOff.enabled && AudioListener.volume == 1f);
		}

		[Fact]
		public void ExtentionsCutStringsHideSoftlyAndMoveInWorldSpace ()
		{
			// Back(1, 2) skips one character from the end and takes two, Right takes the last two,
			// and Mid takes two starting at index 1.
			Assert.Equal ("34 45 23", "12345".Back (1, 2) + " " + "12345".Right (2) + " " + "12345".Mid (1, 2));
			GameObject p = new GameObject ("panel"), c = new GameObject ("label");
			c.transform.parent = p.transform;
			p.AddComponent<SpriteRenderer> ();
			p.AddComponent<Collider2D> ();
			c.AddComponent<Collider> ();
			p.SetActiveSoft (false);
			// SetActiveSoft leaves the object active but turns off its renderer and its 2D
			// collider, and also the child's 3D collider.
			Assert.True (p.activeSelf && !p.renderer.enabled && !p.collider2D.enabled && !c.collider.enabled);
			p.transform.position = new Vector3 (1f, 1f, 5f);
			p.transform.localScale = new Vector3 (2f, 2f, 2f);
			c.transform.Set2D (3f, 4f);
			c.transform.AddPosZ (-1f);
			// Set2D places the child in world space despite the parent's scale of 2, keeps the
			// inherited z of 5, and AddPosZ then moves it to 4.
			Assert.Equal ("(3.00, 4.00, 4.00)", c.transform.position.ToString ());
			// A distance of exactly 0.5 on x still counts as a hit, and 0.6 does not.
			Assert.True (c.transform.IsCollision2D (new Vector2 (3.5f, 4f), new Vector2 (0.5f, 0f)));
			Assert.False (c.transform.IsCollision2D (new Vector2 (3.6f, 4f), new Vector2 (0.5f, 0f)));
		}

		/// <summary>
		/// Each Update writes to parameter, so the test can see that value carried through the
		/// manager.
		/// </summary>
		class Handing : SequenceBase
		{
			public override void Update ()
			{
				parameter = "handed";
			}
		}

		[Fact]
		public void SequenceManagerSwitchesAtTheEndOfTheUpdateThatSetsTheNext ()
		{
			SequenceManager seq = new SequenceManager (new SheneTitle.SeqInit ());
			seq.Update ();
			// SeqInit hands over to SeqMain within the same Update, and preSeq records the type it
			// left.
			Assert.IsType<SheneTitle.SeqMain> (seq.nowSeq);
			Assert.Equal (typeof (SheneTitle.SeqInit), seq.preSeq);
			seq.SetNextSeq (new SheneTitle.SeqInit ());
			// SetNextSeq does not switch straight away; the change happens on the next Update.
			Assert.IsType<SheneTitle.SeqMain> (seq.nowSeq);
			seq.Update ();
			Assert.IsType<SheneTitle.SeqInit> (seq.nowSeq);
			Handing first = new Handing ();
			seq = new SequenceManager (first);
			seq.SetNextSeq (new Handing ());
			seq.Update ();
			// The value set by the running Handing can be read from the manager after the switch.
			Assert.Equal ("handed", seq.parameter);
			seq.SetNextSeq (first);
			seq.Update ();
			seq.Update ();
			// The manager keeps the same instance it was given, not a copy.
			Assert.Same (first, seq.nowSeq);
		}

		[Fact]
		public void ManagerQuitEndsTheApplication ()
		{
			SheneTitle.Manager man = null;
			Engine.Build (() => man = new GameObject ("manager").AddComponent<SheneTitle.Manager> ());
			Engine.Frame ();
			man.Quit ();
			// Quit raises the harness's quit flag.
			Assert.True (Engine.quit);
		}
	}
}
