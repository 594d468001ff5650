using UnityEngine;
using Common;

namespace SheneGame
{
	public class BtnRoomMove : MyButton
	{
		public enum MoveType
		{
			Left,
			Right,
			Back,
			Extra,
		}

		[SerializeField]
		private MoveType _moveType;
		// The extra view row, for Extra only.
		[SerializeField]
		private int _extraNo;

		protected override void OnMouseDown ()
		{
			base.OnMouseDown ();
			// Base click handling runs even when IsReuse refuses the move.
			if (!IsReuse ())
				return;

			RoomCameraManager rcm = Manager.GetManager ().roomCameraMan;
			// A MoveType with no case here does nothing.
			switch (_moveType) {
			case MoveType.Left:
				rcm.MoveLeft ();
				break;

			case MoveType.Right:
				rcm.MoveRight ();
				break;

			case MoveType.Back:
				rcm.MoveBack ();
				break;

			case MoveType.Extra:
				rcm.MoveExtra (_extraNo);
				break;
			}
		}
	}
}
