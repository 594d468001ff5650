using System;
using UnityEngine;
using Library;
using Common;
using SheneGame;

namespace Example
{
	// Builds the three scenes in code, as their scene files would hold them, and the rooms that
	// the game loads from Resources. Art is blank placeholders with names; sounds are named clips.
	public static class Scenes
	{
		/// <summary>
		/// Scene names are the Enums.Shenes names as strings; MyManager.Move and
		/// Application.LoadLevel must spell them the same.
		/// </summary>
		public static void Register ()
		{
			Engine.RegisterScene (Enums.Shenes.Title.ToString (), Title);
			Engine.RegisterScene (Enums.Shenes.StageSelect.ToString (), StageSelect);
			Engine.RegisterScene (Enums.Shenes.Game.ToString (), Game);
			Engine.Build (Rooms);
		}

		// ======== Title ========
		static void Title ()
		{
			GameObject global = Make ("GlobalManager", 0, 0, null, false);
			Add<GlobalManager> (global);
			Add<JukeBox> (global, "audioClips", new[] { new AudioClip ("opening", 60f) });
			Make ("TitleLogo", 0, 2.5f);
			Add<SheneTitle.BtnStart> (Make ("BtnStart", 0, -2, null, true, true));
			GameObject mute = Make ("BtnMute", 2.5f, -4, null, true, true);
			Muter2D muter = Add<Muter2D> (mute, "imgSoundOn", Sprite ("SoundOn", mute), "imgSoundOff", Sprite ("SoundOff", mute));
			Add<SheneTitle.BtnMute> (mute);
			Add<SheneTitle.Manager> (Make ("TitleManager", 0, 0, null, false), "_muter", muter);
			Add<AdMobManager> (Make ("AdMobManager", 0, 0, null, false));
			Camera ();
		}

		// ======== Stage select ========
		static void StageSelect ()
		{
			GameObject man = Make ("StageSelectManager", 0, 0, null, false);
			Add<SheneStageSelect.Manager> (man);
			SheneStageSelect.BtnStage[] stages = new SheneStageSelect.BtnStage[3];
			// stageNo counts from 0, so Stage1 holds 0.
			for (int i = 0; i < stages.Length; i++)
				stages [i] = Engine.Prefab (Add<SheneStageSelect.BtnStage> (Make ("Stage" + (i + 1), 0, 0, null, true, true), "stageNo", i));
			// Buttons sit at the header plus _offset, _margin apart: under Area1 at y 3.5 they
			// land at (-2, 2.2), (0, 2.2) and (2, 2.2).
			Add<SheneStageSelect.MenuManager> (man,
				"headers", new[] { Make ("Area1", 0, 3.5f), Make ("Area2", 0, 0) },
				"_buttons", stages,
				"_offset", new Vector2 (-2, -1.3f),
				"_margin", new Vector2 (2, 0),
				"_clearSign", Engine.Prefab (Make ("ClearSign", 0, 0)),
				"_clearSignOffset", new Vector3 (0.4f, 0.4f, -0.5f));
			Add<SheneStageSelect.BtnStart> (Make ("BtnContinue", -1.5f, -3.5f, null, true, true));
			Add<SheneStageSelect.BtnPlaymore> (Make ("BtnPlaymore", 1.5f, -3.5f, null, true, true));
			Camera ();
		}

		// ======== Game ========
		static void Game ()
		{
			GameObject man = Make ("GameManager", 0, 0, null, false);
			AudioSource audio = Add<AudioSource> (man);
			Camera cam = Camera ();
			// The UI camera draws over the room camera and never moves: it looks left of room 0,
			// where no room or extra view reaches, and holds the UI as its children.
			Camera uiCam = Camera ("UI Camera", -20);
			uiCam.depth = 1;
			Transform ui = uiCam.transform;
			// Close takes Pause's spot; the tests show only one of the two at a time.
			BtnPause close = Add<BtnPause> (Make ("BtnClose", 2.8f, 4.4f, ui, true, true), "_isClose", true);
			Add<UIManager> (man,
				"_btnLeft", Add<BtnRoomMove> (Make ("BtnLeft", -2.8f, 0, ui, true, true), "_moveType", BtnRoomMove.MoveType.Left),
				"_btnRight", Add<BtnRoomMove> (Make ("BtnRight", 2.8f, 0, ui, true, true), "_moveType", BtnRoomMove.MoveType.Right),
				"_btnBack", Add<BtnRoomMove> (Make ("BtnBack", 0, -3.3f, ui, true, true), "_moveType", BtnRoomMove.MoveType.Back),
				"_btnPause", Add<BtnPause> (Make ("BtnPause", 2.8f, 4.4f, ui, true, true)),
				"_btnClose", close);
			Add<EventManager> (man);
			Add<MusicManager> (man,
				"_eventSound", new[] { new AudioClip ("clear", 3f) },
				"_stageSound", new[] { new AudioClip ("stage1", 60f), new AudioClip ("stage2", 60f), new AudioClip ("stage3", 60f) });
			GoalCat[] goalCats = new GoalCat[2];
			for (int i = 0; i < goalCats.Length; i++) {
				goalCats [i] = Engine.Prefab (Add<GoalCat> (Make ("GoalCat" + (i + 1), 0, 0, null, true, true),
					"_speed", 2f, "_maxSpeed", 3f, "_isStartMove", true, "_pathName", "CatWalk", "offsetZ", -1f,
					"_se", new AudioClip ("meow", 0.5f)));
			}
			Add<GoalManager> (man, "_goalCats", goalCats, "_createInterval", 1f);
			// The order of UIs: blind, btnOtherRoom, btnNextRoom, btnReview.
			GameObject blind = Make ("Blind", 0, 0, ui, true, true);
			// z 0.5 puts the blind behind the UI buttons, seen from z -10; 10 high is the whole
			// view at orthographic size 5, so while shown it takes the room's clicks.
			blind.transform.localPosition = new Vector3 (0, 0, 0.5f);
			blind.transform.localScale = new Vector3 (6.6f, 10, 1);
			Add<SheneGame.MenuManager> (man, "_uis", new[] {
				blind,
				Add<BtnOtherRoom> (Make ("BtnOtherRoom", -1.5f, -1, ui, true, true)).gameObject,
				Add<BtnNextRoom> (Make ("BtnNextRoom", 1.5f, -1, ui, true, true)).gameObject,
				Make ("BtnReview", 0, 1, ui, true, true),
			});
			// Both areas have four rooms and start in room 1, at x 20.
			Add<StageManager> (man, "_areaData", new[] { Area (4, 1), Area (4, 1) });
			// One button per ItemTypes value from 0 up, leaving out the highest; the casts need
			// values 0, 1, 2 and so on without gaps.
			BtnSelectItem[] items = new BtnSelectItem[Enum.GetValues (typeof (ItemManager.ItemTypes)).Length - 1];
			for (int i = 0; i < items.Length; i++) {
				ItemManager.ItemTypes type = (ItemManager.ItemTypes)i;
				items [i] = Engine.Prefab (Add<BtnSelectItem> (Make ("Item_" + type, 0, 0, null, true, true), "_types", type));
			}
			Liner liner = new Liner ();
			// Liner is made with new and put on no object, so its fields are set directly, not
			// through Add.
			Engine.SetField (liner, "_linerBase", Make ("ItemBar", -3, -4.4f, ui, false));
			Engine.SetField (liner, "_offset", new Vector3 (0.3f, 0, -1));
			Engine.SetField (liner, "_margin", new Vector3 (0.9f, 0, 0));
			Add<ItemManager> (man,
				"prefabItems", items,
				"_liner", liner,
				"_cursor", Make ("Cursor", -3.3f, -4.4f, ui),
				"_itemSelSE", new AudioClip ("select", 0.2f),
				"_selectCanceler", Add<BtnSelectCanceler> (Make ("BtnCancel", 2.9f, -4.4f, ui, true, true)),
				"_backFrame", Engine.Prefab (Make ("ItemFrame", 0, 0)));
			Manager manager = Add<Manager> (man);
			// Room r sits at x 20 * r and its extra view 12 above, so the Closet's Extra 1 shows
			// CatB at y 12.
			manager.roomCameraMan = Add<RoomCameraManager> (cam.gameObject, "_offset", new Vector2 (0, 0), "_gridSize", new Vector2 (20, 12));
			// The goal cats walk in the UI camera's view, seen from any room.
			Add<iTweenPath> (Make ("CatWalk", 0, 0, null, false), "pathName", "CatWalk", "nodes",
				new System.Collections.Generic.List<Vector3> { new Vector3 (-23, -3, 0), new Vector3 (-20, -2.5f, 0), new Vector3 (-17, -3, 0) });
		}

		static StageManager.AreaData Area (int roomNum, int startRoom)
		{
			return new StageManager.AreaData { roomNum = roomNum, startRoom = startRoom };
		}

		// ======== Rooms, in Resources ========
		// A plain level: cat A in room 0, the keys and the door in room 1, the cushion and the
		// sofa that needs it in room 2, cat B in the extra view of room 3.
		static void Rooms ()
		{
			GameObject[] rooms = new GameObject[4];
			for (int r = 0; r < rooms.Length; r++)
				rooms [r] = Engine.Prefab (Make ("Room" + r, 20 * r, 0, null, false));

			Add<Cat> (Make ("CatA", 1.5f, -2, rooms [0].transform, true, true));
			Starter (Make ("Lamp", -1.5f, 2, rooms [0].transform, true, true), ExEventStarter.StartType.Click, "Lamp_Off", "Lamp_On");
			Starter (Make ("Clock", 1.5f, 3, rooms [0].transform, false), ExEventStarter.StartType.RoomOut, "Clock_Day", "Clock_Night");

			// The GoalKey count must equal the cats', two here; any other count makes a frame
			// throw UnityException.
			foreach (string key in new[] { "KeyA", "KeyB" }) {
				GameObject k = Make (key, key == "KeyA" ? -1 : 1, 3, rooms [1].transform, false);
				k.tag = Enums.TagNames.GoalKey.ToString ();
				Starter (k, ExEventStarter.StartType.Switch, key + "_Empty", key + "_Full");
			}
			GameObject door = Make ("Door", 0, -2, rooms [1].transform, false);
			door.tag = Enums.TagNames.Goal.ToString ();
			Starter (door, ExEventStarter.StartType.Switch, "Door_Closed", "Door_Open");

			GameObject cushion = Make ("Cushion", -1.5f, -2, rooms [2].transform, true, true);
			// The cushion starts its own item getter; once picked up, the cushion is gone from the
			// room.
			Add<ExEventStarter> (cushion, "_startType", ExEventStarter.StartType.Click,
				"_events", new EventBase[] { Add<EventItemGetter> (cushion, "_item", ItemManager.ItemTypes.cushion) });
			ExEventStarter sofa = Starter (Make ("Sofa", 1, -1, rooms [2].transform, true, true), ExEventStarter.StartType.Item, "Sofa_Bare", "Sofa_Cushion");
			Engine.SetField (sofa, "_doItem", ItemManager.ItemTypes.cushion);
			// True uses the cushion up; with false it stays in the bar, still selected.
			Engine.SetField (sofa, "_isItemLose", true);
			// A wrong item, or none, only plays this sound.
			Engine.SetField (sofa, "_clickSound", new AudioClip ("click", 0.3f));
			Engine.SetField (Starter (Make ("Radio", 1.5f, 2, rooms [2].transform, false), ExEventStarter.StartType.Message, "Radio_Off", "Radio_On"), "_message", "play");

			Add<BtnRoomMove> (Make ("Closet", 0, 0, rooms [3].transform, true, true), "_moveType", BtnRoomMove.MoveType.Extra, "_extraNo", 1);
			Add<Cat> (Make ("CatB", 0.5f, 12, rooms [3].transform, true, true));

			// All six stages of both areas load these same four rooms, with area, stage and room
			// counted from 0.
			for (int a = 0; a < 2; a++) {
				for (int s = 0; s < 3; s++) {
					for (int r = 0; r < rooms.Length; r++)
						Engine.RegisterResource (string.Format ("StageData/Area{0}/Stage{1}/Room{2}", a, s, r), rooms [r]);
				}
			}
		}

		// A starter whose event shows the next of its two looks, children of it.
		static ExEventStarter Starter (GameObject g, ExEventStarter.StartType type, string first, string next)
		{
			GameObject look = Make (next, 0, 0, g.transform);
			look.SetActive (false);
			EventObjectChanger changer = Add<EventObjectChanger> (g, "_objects", new[] { Make (first, 0, 0, g.transform), look });
			return Add<ExEventStarter> (g, "_startType", type, "_events", new EventBase[] { changer });
		}

		// ======== helpers ========
		static Camera Camera (string name = "Main Camera", float x = 0)
		{
			Camera cam = Add<Camera> (Make (name, 0, 0, null, false));
			cam.transform.position = new Vector3 (x, 0, -10);
			return cam;
		}

		static GameObject Make (string name, float x, float y, Transform parent = null, bool sprite = true, bool collider = false)
		{
			GameObject g = new GameObject (name);
			// The parent goes first: setting it keeps the world position, so x and y set after it
			// are relative to the parent.
			if (parent != null)
				g.transform.parent = parent;
			g.transform.localPosition = new Vector3 (x, y, 0);
			if (sprite)
				g.AddComponent<SpriteRenderer> ();
			if (collider)
				g.AddComponent<Collider2D> ();
			return g;
		}

		static SpriteRenderer Sprite (string name, GameObject parent)
		{
			return Make (name, 0, 0, parent.transform).GetComponent<SpriteRenderer> ();
		}

		// Adds a component with its serialized fields, given as name and value pairs.
		static T Add<T> (GameObject g, params object[] fields) where T : Component
		{
			T c = g.AddComponent<T> ();
			// Names and values alternate; an odd count throws IndexOutOfRangeException.
			for (int i = 0; i < fields.Length; i += 2)
				Engine.SetField (c, (string)fields [i], fields [i + 1]);
			return c;
		}
	}
}
