/*
 * Switches the menu overlay between none, pause, clear and all-clear. It computes an on/off flag
 * for each UI object, switches ads on or off to follow the menu, and resets each button's default
 * position. _uis must be ordered as the UIs enum and hold an entry for every UIs value whenever a
 * style other than none is set.
 */
using UnityEngine;
using Library;

namespace SheneGame
{
	public class MenuManager : MonoBehaviour
	{
		public enum Style
		{
			none,
			pause,
			clear,
			allClear,
		}

		public enum UIs
		{
			blind,
			btnOtherRoom,
			btnNextRoom,
			btnReview,
		}

		[SerializeField]
		private GameObject[] _uis;
		private Manager _man;

		public Style _style { get; private set; }

		public void SetStyle (Style style)
		{
			// All flags start false, so none hides every entry.
			bool[] actives = new bool[_uis.Length];
			bool isPauseActive = false;
			switch (style) {
			case Style.none:
				break;

			case Style.pause:
				actives [(int)UIs.blind] = true;
				actives [(int)UIs.btnOtherRoom] = true;
				actives [(int)UIs.btnReview] = true;
				isPauseActive = true;
				break;

			// clear is the pause set plus the next-room button; allClear matches pause.
			case Style.clear:
				actives [(int)UIs.blind] = true;
				actives [(int)UIs.btnNextRoom] = true;
				actives [(int)UIs.btnOtherRoom] = true;
				actives [(int)UIs.btnReview] = true;
				isPauseActive = true;
				break;

			case Style.allClear:
				actives [(int)UIs.blind] = true;
				actives [(int)UIs.btnOtherRoom] = true;
				actives [(int)UIs.btnReview] = true;
				isPauseActive = true;
				break;

			default:
				break;
			}

			// Any visible menu turns ads on; none turns them off.
			AdWork (isPauseActive);

			for (int i = 0; i < _uis.Length; i++) {
				_uis [i].SetActiveSoft (actives [i]);
				Common.MyButton myButton = _uis [i].GetComponent<Common.MyButton> ();
				if (myButton != null) {
					myButton.ResetDefPos ();
				}
			}

			_style = style;
		}

		private void AdWork (bool val)
		{
			// When val is false, only the invisible-icon call runs; when true, the AdMob instance,
			// if present, is refreshed before the visible-icon call.
			AdMobManager am = AdMobManager.instance;
			if (!val) {
				_man.GameFeat_invisibleIconAd ();
			} else {
				if (am != null) {
					am.refresh ();
				}
				_man.GameFeat_visibleIconAd ();
			}
		}



		#region Unity側からの呼び出し
		// Use this for initialization
		void Start ()
		{
			_man = Manager.GetManager ();
		}
	
		// Update is called once per frame
		void Update ()
		{
		}
		#endregion
	}
}
