using UnityEngine;
using Library;

namespace SheneGame
{
	public class SeqMain : SequenceBase
	{
		private Manager _man;

		public override void Init ()
		{
			base.Init ();
			_man = Manager.GetManager ();
			// Puts the camera and the room's buttons in place, at the start and after a pause.
			_man.roomCameraMan.MoveHere ();
		}

		public override void Update ()
		{
			base.Update ();
			if (_man.goalMan.IsAllCatsGet ()) {
				_man.SeqChange (Manager.SeqType.Clear);
			}
		}
	}
}
