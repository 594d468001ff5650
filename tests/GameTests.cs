using System;
using System.IO;
using Common;
using SheneGame;
using UnityEngine;
using Xunit;

namespace Tests
{
	// What the player does, played through the start's scenes, then the rules it rests on.
	public class GameTests : EngineTest
	{
		static Manager Man { get { return Manager.GetManager (); } }

		static GlobalManager Global { get { return GlobalManager.GetInstance (); } }

		static GameObject Find (string name)
		{
			// The first live object with that exact name, or null; many asserts use null to mean
			// that an object was destroyed or never made.
			return Engine.Live ().Find (g => g.name == name);
		}

		// Active with its renderer on.
		static bool On (string name)
		{
			GameObject g = Find (name);
			// Looks only at the name and the first Renderer's enabled flag, not at activeSelf; an
			// object of that name without a renderer throws here.
			return g != null && g.renderer.enabled;
		}

		// The live clones whose name starts with name.
		static int Count (string name)
		{
			// Only names that also end in "(Clone)" count, so "Stage2(Clone)" counts for "Stage"
			// and an object named just "Stage" does not.
			return Engine.Live ().FindAll (g => g.name.StartsWith (name) && g.name.EndsWith ("(Clone)")).Count;
		}

		static string At (string name)
		{
			Vector3 p = Find (name).transform.position;
			// At most one decimal, with a trailing zero dropped: a camera at x 60, y 0 gives "60
			// 0".
			return p.x.ToString ("0.#") + " " + p.y.ToString ("0.#");
		}

		int Times (string line)
		{
			// The number of occurrences is the number of pieces less one: output "a X b X" split
			// on "X" gives three pieces, so 2.
			return output.ToString ().Split (line).Length - 1;
		}

		bool Said (string line)
		{
			return Times (line) > 0;
		}

		// The room buttons shown: Left, Right, Back, Pause, Close.
		static string Buttons ()
		{
			string s = "";
			// One initial per shown button, in this order: Left, Right and Pause on gives "LRP",
			// and none on gives "".
			foreach (string b in new[] { "Left", "Right", "Back", "Pause", "Close" })
				s += On ("Btn" + b) ? b.Substring (0, 1) : "";
			return s;
		}

		// Where the UI camera shows the object, in whole pixels; null out of its view.
		static string Shown (string name)
		{
			Vector3 v = Find ("UI Camera").GetComponent<Camera> ().WorldToViewportPoint (Find (name).transform.position);
			if (v.x < 0 || v.x > 1 || v.y < 0 || v.y > 1)
				return null;
			// Viewport 0 to 1 becomes pixels of the 640 by 960 screen, so a point at viewport x
			// 0.5 is shown at x 320; depth is ignored.
			return Math.Round (v.x * Screen.width) + " " + Math.Round (v.y * Screen.height);
		}

		// A click at a screen point, in pixels from the bottom left, then two seconds.
		static GameObject Click (float x, float y)
		{
			GameObject hit = Engine.Click (x, y);
			// The two seconds let what the click starts finish; a test that must see a state
			// partway through calls Engine.Click directly instead.
			Engine.Run (2f);
			return hit;
		}

		// Frames until done, for at most 5 s.
		static void Until (Func<bool> done)
		{
			// When the 250 frames run out, this returns without failing, so the caller's later
			// asserts have to catch a condition that never came.
			for (int i = 0; i < 250 && !done (); i++)
				Engine.Frame ();
		}

		static void Title ()
		{
			Example.Scenes.Register ();
			Application.LoadLevel ("Title");
			// By the end of these two seconds, the title's fade-in is over, since
			// TitleFadesInAndShowsTheAd sees it at zero after 1.1 s.
			Engine.Run (2f);
		}

		// Stage select, after recording the clears given as area and stage pairs; the opening
		// music starts after a fade.
		static void Select (params int[] clears)
		{
			Title ();
			// Pairs of area and stage: Select (0, 1) records area 0, stage 1. An odd count throws
			// on the last missing stage.
			for (int i = 0; i < clears.Length; i += 2)
				Global.Clear (clears [i], clears [i + 1]);
			Click (320, 288);
			Engine.Run (1f);
		}

		// The game of the first area's stage button at screen x 128, 320 or 512, in the start room.
		static void Stage (float x = 128)
		{
			Select ();
			// The x picks the stage: 128 gives stage 0 and 320 stage 1, as
			// StageButtonStoresTheStage checks through localData.stageNo.
			Click (x, 691);
		}

		// Up to the game scene's load, before its first frame.
		static void Enter ()
		{
			Select ();
			Engine.Click (128, 691);
			// Stops at the first frame of the game scene, before any frame has built the stage, as
			// SequencesRunInitStageCreateMainClearResult shows with no rooms.
			Until (() => Engine.sceneName == "Game");
		}

		// From room 1: cat A in room 0, then back to room 1.
		static void CatA ()
		{
			// 51 480 is the Left button and 589 480 the Right one, so this goes from room 1 to
			// room 0, clicks cat A at 464 288, and returns.
			Click (51, 480);
			Click (464, 288);
			Click (589, 480);
		}

		// From room 1 to the extra view of room 3, where cat B is.
		static void ToCatB ()
		{
			Click (589, 480);
			Click (589, 480);
			// Two Right clicks take the camera from x 20 to x 60, and 320 480 raises the view to y
			// 12.
			Click (320, 480);
		}

		// Both cats and the goal cats' walk: ends on the result menu.
		static void ClearStage ()
		{
			CatA ();
			ToCatB ();
			// Cat B is clicked at 368 480; the six seconds after the click's two let the goal cats
			// walk off and the result menu appear.
			Click (368, 480);
			Engine.Run (6f);
		}

		// ---- what the player does ----

		[Fact]
		public void TitleFadesInAndShowsTheAd ()
		{
			Example.Scenes.Register ();
			Application.LoadLevel ("Title");
			Library.FadeControl fade = Find ("TitleManager").GetComponent<Library.FadeControl> ();
			// Fully covered on load and clear after 1.1 s, so the fade-in takes about a second.
			Assert.Equal (1f, fade.color.a);
			Engine.Run (1.1f);
			Assert.Equal (0f, fade.color.a);
			Assert.True (Said ("[ad] AdMob banner shown"));
		}

		[Fact]
		public void MuteButtonSwitchesIconsAndVolume ()
		{
			Title ();
			Assert.True (On ("SoundOn") && !On ("SoundOff"));
			Click (560, 96);
			Assert.True (On ("SoundOff") && !On ("SoundOn"));
			Assert.Equal (0f, AudioListener.volume);
			Click (560, 96);
			Assert.True (On ("SoundOn") && !On ("SoundOff"));
			Assert.Equal (1f, AudioListener.volume);
		}

		[Fact]
		public void StartSavesTheSoundSettingAndOpensStageSelect ()
		{
			Title ();
			Click (560, 96);
			Click (320, 288);
			Assert.Equal ("StageSelect", Engine.sceneName);
			Assert.False (Global.IsSoundEnable ());
			// The base class set GAME_DATA_PATH to a temporary folder, so the config file lands
			// there.
			Assert.True (File.Exists (Path.Combine (Application.persistentDataPath, "ConfigData.dat")));
		}

		[Fact]
		public void StageSelectShowsOpenAreasClearSignsAndTheOpeningOnce ()
		{
			Select (0, 1);
			Assert.True (On ("Area1") && Find ("Area2") == null);
			Assert.Equal (3, Count ("Stage"));
			Assert.Equal (1, Count ("ClearSign"));
			// Stage 1 of area 0 carries the sign, and its button is named Stage2: the names count
			// from one.
			Assert.Equal ("Stage2(Clone)", Find ("ClearSign(Clone)").transform.parent.name);
			Assert.True (Said ("[audio] Play opening"));
			// Continue keeps the music on: back in stage select it is not started again.
			Click (176, 144);
			Click (589, 902);
			Click (176, 384);
			Engine.Run (1f);
			Assert.Equal ("StageSelect", Engine.sceneName);
			Assert.Equal (1, Times ("[audio] Play opening"));
		}

		[Fact]
		public void StageButtonStoresTheStageFadesTheMusicOutAndLoadsTheGame ()
		{
			Stage (320);
			Assert.Equal ("Game", Engine.sceneName);
			Assert.Equal (1, Global.localData.stageNo);
			// Volume 0.00 shows the music was faded to zero before it was stopped.
			Assert.True (Said ("[audio] Stop opening volume 0.00"));
		}

		[Fact]
		public void ContinueLoadsTheGameWithTheStoredStage ()
		{
			Select ();
			Global.localData.SetStageNo (2);
			Click (176, 144);
			Assert.Equal ("Game", Engine.sceneName);
			// Stage number 2 plays the music named stage3, again counting from one.
			Assert.True (Said ("[audio] Play stage3"));
		}

		[Fact]
		public void PlayMoreOpensTheOfferWall ()
		{
			Select ();
			Click (464, 144);
			Assert.True (Said ("[ad] GameFeat offer wall shown"));
			Assert.Equal ("StageSelect", Engine.sceneName);
		}

		[Fact]
		public void GameBuildsTheStageOnTheStartRoomWithItsMusic ()
		{
			Stage ();
			Assert.Equal (4, Count ("Room"));
			foreach (string look in new[] { "KeyA_Empty", "KeyB_Empty", "Door_Closed", "CatA", "CatB" })
				Assert.True (On (look), look);
			// Rooms stand 20 units apart, with room 0 at x 0, so x 20 is room 1, the start room.
			Assert.Equal ("20 0", At ("Main Camera"));
			Assert.True (Said ("[audio] Play stage1"));
			Assert.True (Man.IsInGame ());
		}

		[Fact]
		public void RoomMovesShowEachRoomsButtonsAndRunRoomOut ()
		{
			Stage ();
			Assert.Equal ("LRP", Buttons ());
			Click (589, 480);
			Click (589, 480);
			Assert.Equal ("60 0", At ("Main Camera"));
			Assert.Equal ("LP", Buttons ());
			Click (320, 480);
			Assert.Equal ("60 12", At ("Main Camera"));
			Assert.Equal ("B", Buttons ());
			Click (320, 163);
			Click (51, 480);
			Click (51, 480);
			Click (51, 480);
			// Back, then three Lefts, takes the camera from x 60 down to x 0.
			Assert.Equal ("0 0", At ("Main Camera"));
			Assert.Equal ("RP", Buttons ());
			Assert.True (On ("Clock_Night") && Find ("Clock_Day") == null);
		}

		[Fact]
		public void EventStartersRunTheirEvents ()
		{
			Stage ();
			Click (51, 480);
			Click (176, 672);
			// The old look is gone rather than hidden, since Find gives null.
			Assert.True (On ("Lamp_On") && Find ("Lamp_Off") == null);
			ExEventStarter radio = Find ("Radio").GetComponent<ExEventStarter> ();
			radio.SendEventMessage ("stop");
			Assert.True (On ("Radio_Off"));
			radio.SendEventMessage ("play");
			Assert.True (On ("Radio_On") && Find ("Radio_Off") == null);
			Find ("KeyB").GetComponent<ExEventStarter> ().SwitchOn ();
			// The full key shows only after a frame has run following SwitchOn.
			Engine.Frame ();
			Assert.True (On ("KeyB_Full"));
		}

		[Fact]
		public void ItemsArePickedUpSelectedCancelledAndUsed ()
		{
			Stage ();
			Click (589, 480);
			Click (176, 288);
			Assert.Null (Find ("Cushion"));
			// The picked-up item appears in the first bar slot at pixel 61 58.
			Assert.Equal ("61 58", Shown ("Item_cushion(Clone)"));
			// The bar stays on the UI camera: in room 3 the item is there and can be selected.
			Click (589, 480);
			Assert.Equal ("61 58", Shown ("Item_cushion(Clone)"));
			Click (61, 58);
			Assert.Equal ("61 58", Shown ("Cursor"));
			Click (51, 480);
			Click (598, 58);
			// A click at 598 58 clears the selection, and the cursor is then shown at 3 58.
			Assert.Equal ("3 58", Shown ("Cursor"));
			Assert.Equal (ItemManager.ItemTypes.none, Man.itemMan.GetSelItem ());
			Click (416, 384);
			// Clicking the sofa with no item selected leaves it bare and plays only the click
			// sound.
			Assert.True (On ("Sofa_Bare") && Said ("[audio] PlayOneShot click"));
			Click (61, 58);
			Click (416, 384);
			Assert.True (On ("Sofa_Cushion") && Find ("Sofa_Bare") == null);
			Assert.Null (Find ("Item_cushion(Clone)"));
		}

		[Fact]
		public void FoundCatsFillTheirKeysOpenTheDoorAndWalkHome ()
		{
			Stage ();
			CatA ();
			Assert.Null (Find ("CatA"));
			Assert.True (On ("KeyA_Full") && On ("KeyB_Empty") && On ("Door_Closed"));
			ToCatB ();
			Engine.Click (368, 480);
			Engine.Run (0.5f);
			Assert.True (On ("KeyB_Full") && On ("Door_Open") && Said ("[audio] Play clear"));
			Transform cat = Find ("GoalCat1(Clone)").transform;
			float x = cat.position.x;
			Engine.Run (0.5f);
			// After half a second the goal cat has moved right by at least 0.5 units, but not past
			// x -17, at a height between -3 and -2.5.
			Assert.InRange (cat.position.x, x + 0.5f, -17);
			Assert.InRange (cat.position.y, -3, -2.5f);
			Assert.NotNull (Shown ("GoalCat1(Clone)"));
			Until (() => Find ("GoalCat1(Clone)") == null);
			// When the first goal cat has gone, the goal is not yet counted as complete; the rest
			// takes up to six more seconds.
			Assert.False (Man.goalMan.IsAllGoaled ());
			Engine.Run (6f);
			Assert.Equal (0, Count ("GoalCat"));
			Assert.True (Man.goalMan.IsAllGoaled ());
		}

		[Fact]
		public void ResultMenuShowsAndTheClearIsSaved ()
		{
			Stage ();
			ClearStage ();
			Assert.True (On ("Blind") && On ("BtnOtherRoom") && On ("BtnNextRoom"));
			Assert.Equal ("", Buttons ());
			Assert.True (Global.IsClear (0, 0));
			Assert.True (File.Exists (Path.Combine (Application.persistentDataPath, "GameData.dat")));
		}

		[Fact]
		public void PauseBlocksTheRoomAndCloseGoesBackToIt ()
		{
			Stage ();
			Click (51, 480);
			Click (589, 902);
			Assert.False (Man.IsInGame ());
			Assert.True (On ("Blind") && On ("BtnOtherRoom") && !On ("BtnNextRoom"));
			Assert.Equal ("C", Buttons ());
			// The blind takes the click at cat A's spot, so cat A is still there after Close.
			Assert.Equal ("Blind", Click (464, 288).name);
			Click (589, 902);
			Assert.True (Man.IsInGame ());
			Assert.True (!On ("Blind") && On ("CatA"));
			Assert.Equal ("0 0", At ("Main Camera"));
			Assert.Equal ("RP", Buttons ());
		}

		[Fact]
		public void NextStageRunsToTheLastAndOtherRoomGoesBackToStageSelect ()
		{
			Stage (320);
			ClearStage ();
			Click (464, 384);
			Assert.Equal (2, Global.localData.stageNo);
			Assert.True (Said ("[audio] Play stage3"));
			ClearStage ();
			// Stage 2 is the last, so its result menu has no Next button.
			Assert.True (On ("BtnOtherRoom") && !On ("BtnNextRoom"));
			Click (176, 384);
			Assert.Equal ("StageSelect", Engine.sceneName);
			Assert.Equal (2, Count ("ClearSign"));
		}

		// ---- the rules ----

		[Fact]
		public void NextAreaOpensAfterTwoStagesOfTheAreaBeforeAreCleared ()
		{
			// Clears (0, 0) twice and two clears in area 1 do not open Area2.
			Select (0, 0, 0, 0, 1, 0, 1, 1);
			Assert.Null (Find ("Area2"));
			Assert.Equal (3, Count ("Stage"));
			Engine.Reset ();
			// Clears of two different stages in area 0 open Area2, with its three stage buttons
			// added.
			Select (0, 0, 0, 2);
			Assert.True (On ("Area2"));
			Assert.Equal (6, Count ("Stage"));
			Click (128, 355);
			Assert.Equal (1, Global.localData.areaNo);
			Assert.True (Man.IsInGame ());
		}

		[Fact]
		public void ClearAndSoundSettingSurviveAReload ()
		{
			Title ();
			Click (560, 96);
			Click (320, 288);
			// Stage 1, so after the reload only (0, 1) is cleared.
			Click (320, 691);
			ClearStage ();
			Engine.Reset ();
			Title ();
			Assert.True (On ("SoundOff") && !On ("SoundOn"));
			Assert.Equal (0f, AudioListener.volume);
			Assert.True (Global.IsClear (0, 1));
			Assert.False (Global.IsClear (0, 0));
		}

		[Theory]
		[InlineData (ItemManager.ItemTypes.cushion, false)]
		[InlineData (ItemManager.ItemTypes.keyGreen, true)]
		public void ItemIsKeptWhenSetSoAndAWrongOneOnlySounds (ItemManager.ItemTypes need, bool lose)
		{
			Stage ();
			Click (589, 480);
			ExEventStarter sofa = Find ("Sofa").GetComponent<ExEventStarter> ();
			// The fields are set by name on the sofa's starter: with cushion needed, the sofa
			// takes the cushion yet the bar keeps it. With keyGreen, the cushion does not fit, so
			// only the click sounds. In both cases, the cushion stays selected.
			Engine.SetField (sofa, "_doItem", need);
			Engine.SetField (sofa, "_isItemLose", lose);
			Click (176, 288);
			Click (61, 58);
			Click (416, 384);
			bool right = need == ItemManager.ItemTypes.cushion;
			Assert.Equal (right, On ("Sofa_Cushion"));
			Assert.Equal (!right, Said ("[audio] PlayOneShot click"));
			Assert.True (On ("Item_cushion(Clone)"));
			Assert.Equal (ItemManager.ItemTypes.cushion, Man.itemMan.GetSelItem ());
		}

		[Theory]
		[InlineData ("KeyB", "Untagged")]
		[InlineData ("Lamp", "GoalKey")]
		public void KeysAndCatsOfDifferentCountsThrow (string name, string tag)
		{
			Enter ();
			// This frame builds the stage; the retag then leaves one key fewer, or adds one,
			// against the cats, and the next frame throws.
			Engine.Frame ();
			Find (name).tag = tag;
			Assert.Throws<UnityException> (() => Engine.Frame ());
		}

		[Fact]
		public void SequencesRunInitStageCreateMainClearResult ()
		{
			Enter ();
			Assert.Equal (0, Count ("Room"));
			// This first frame builds the four rooms and starts the music, but play begins only on
			// the next frame.
			Engine.Frame ();
			Assert.True (Said ("[audio] Play stage1"));
			Assert.Equal (4, Count ("Room"));
			Assert.False (Man.IsInGame ());
			Engine.Frame ();
			Assert.True (Man.IsInGame ());
			Assert.Equal ("20 0", At ("Main Camera"));
			CatA ();
			ToCatB ();
			Engine.Click (368, 480);
			Assert.True (Man.IsInGame ());
			// Clicking cat B ends play only once a frame has run.
			Engine.Run (0.1f);
			Assert.False (Man.IsInGame ());
			Assert.True (Said ("[audio] Play clear") && !On ("BtnNextRoom"));
			Engine.Run (6f);
			Assert.True (On ("BtnNextRoom"));
		}
	}
}
