/*
 * Decides when a scene object's inherited events fire, chosen by its inspector start type: a
 * click, a switch flag polled each frame, a click while a matching item is selected, or the frame
 * a room move is flagged. SendEventMessage can also fire them whatever the start type. Clicks that
 * don't qualify play the optional click sound instead. Start must cache the shared Manager before
 * Update or a click reaches GiveItem or RoomOut.
 */
using UnityEngine;
using Library;

namespace SheneGame
{
	public class ExEventStarter : EventStarter
	{
		[SerializeField]
		private StartType _startType;
		[SerializeField]
		private bool _isItemLose;
		[SerializeField]
		private ItemManager.ItemTypes _doItem = ItemManager.ItemTypes.none;
		[SerializeField]
		private
		AudioClip _clickSound;
		[SerializeField]
		private string _message;
		private bool _switch;
		private Manager _man;

		public enum StartType
		{
			Click,
			Switch,
			Item,
			Message,
			RoomOut,
		}

		/// <summary>
		/// Fires only on an exact, case-sensitive match with _message; the start type is not
		/// checked here.
		/// </summary>
		public void SendEventMessage (string message)
		{
			if (message != _message)
				return;

			DoEvents ();
		}

		/// <summary>
		/// Only raises a flag; Update consumes it on a later frame, and only when the start type is
		/// Switch.
		/// </summary>
		public void SwitchOn ()
		{
			_switch = true;
		}

		#region EventStarter

		protected override void DoEvents ()
		{
			base.DoEvents ();
		}

		#endregion

		/// <summary>
		/// Fires only when the start type is Item and the selected item equals _doItem; e.g. with
		/// _doItem keyRed and keyBlue selected, the click sound plays and nothing fires.
		/// </summary>
		private void GiveItem ()
		{
			ItemManager.ItemTypes nowItem = _man.itemMan.GetSelItem ();

			bool doFlag = true;
			if (_startType != StartType.Item)
				doFlag = false;

			if (_doItem != nowItem)
				doFlag = false;

			if (!doFlag) {
				if (_clickSound != null) {
					_audio.PlayOneShot (_clickSound);
				}
				return;
			}

			DoEvents ();

			// The item is consumed after the events have run, and only when _isItemLose is set.
			if (_isItemLose) {
				_man.itemMan.UseItem ();
			}
		}

		private void RoomOut ()
		{
			// isMovingRoom stays true for one frame per room change, so this fires once per move.
			if (!_man.roomCameraMan.isMovingRoom)
				return;
			DoEvents ();
		}


		#region Unity側のメソッド
		// Use this for initialization
		void Start ()
		{
			_man = Manager.GetManager ();
		}
	
		// Update is called once per frame
		void Update ()
		{
			switch (_startType) {
			case StartType.Switch:
				if (_switch) {
					DoEvents ();
					// Cleared after firing, so each SwitchOn yields a single DoEvents.
					_switch = false;
				}
				break;

			case StartType.RoomOut:
				RoomOut ();
				break;

			default:
				break;
			}
		}

		#endregion
	
		private void OnMouseDown ()
		{
			switch (_startType) {
			case StartType.Click:
				DoEvents ();
				break;
			
				case StartType.Item:
				GiveItem ();
				break;
			default:
				if (_clickSound != null) {
					_audio.PlayOneShot (_clickSound);
				}
				break;
			}
		}
	}
}
