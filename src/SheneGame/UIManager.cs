/*
 * Shows the room navigation buttons for a style. left, right and center show pause plus whichever
 * arrows can still move; extra shows only back, pause shows only close, and none hides all. Each
 * button is switched through its renderer, its 2D collider and its ButtonManager reuse flag, so
 * the GameObjects themselves stay active.
 */
using UnityEngine;
using Library;

namespace SheneGame
{
	public class UIManager : MonoBehaviour
	{
		public enum Style
		{
			left = 0,
			center = 1,
			right = 2,
			extra = 3,
			pause = 4,
			none=5,
		}

		/// <summary>
		/// The values index the array built in SetStyle, and its order must match.
		/// </summary>
		public enum UIs
		{
			btnLeft = 0,
			btnRight = 1,
			btnBack = 2,
			btnPause = 3,
			btnClose = 4,
		}

		[SerializeField]
		private BtnRoomMove _btnLeft;
		[SerializeField]
		private BtnRoomMove _btnRight;
		[SerializeField]
		private BtnRoomMove _btnBack;
		[SerializeField]
		private BtnPause _btnPause;
		[SerializeField]
		private BtnPause _btnClose;

		public Style _style { get; private set; }

		public void SetStyle (Style style)
		{
			_style = style;

			GameObject[] objs = new GameObject[] {
				_btnLeft.gameObject, 
				_btnRight.gameObject, 
				_btnBack.gameObject, 
				_btnPause.gameObject, 
				_btnClose.gameObject, 
			};
			bool[] acts = new bool[objs.Length];
			for (int i = 0; i < acts.Length; i++) {
				acts [i] = false;
			}
			switch (_style) {
			// Room 0 cannot go further left, so only the right arrow shows.
			case Style.left:
				acts [(int)UIs.btnRight] = true;
				acts [(int)UIs.btnPause] = true;
				break;

			case Style.right:
				acts [(int)UIs.btnLeft] = true;
				acts [(int)UIs.btnPause] = true;
				break;

			case Style.center:
				acts [(int)UIs.btnRight] = true;
				acts [(int)UIs.btnLeft] = true;
				acts [(int)UIs.btnPause] = true;
				break;

			case Style.extra:
				acts [(int)UIs.btnBack] = true;
				break;

			case Style.pause:
				acts [(int)UIs.btnClose] = true;
				break;

			case Style.none:
				break;

			default:
				break;
			}

			for (int i = 0; i < acts.Length; i++) {
				objs [i].renderer.enabled = acts [i];
				objs [i].collider2D.enabled = acts [i];
				objs [i].GetComponent<ButtonManager> ().SetReuse (acts [i]);
			}
		}


		#region Unity側からの呼び出し
		// Use this for initialization
		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{
		}

		#endregion
	}
}
