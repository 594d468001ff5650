/*
 * Clear sequence: on entry it plays the clear event sound, sets the room UI to pause style and
 * starts spawning goal cats; each frame it moves on to Result once every goal cat has arrived.
 */
using UnityEngine;
using Library;

namespace SheneGame
{
	public class SeqClear : SequenceBase
	{
		private Manager _man;

		public override void Init ()
		{
			base.Init ();
			_man = Manager.GetManager ();
			_man.musicMan.PlayEvent (MusicManager.EventTypes.clear);
			_man.uiMan.SetStyle (UIManager.Style.pause);
			_man.goalMan.StartGoalEvent ();
		}

		public override void Update ()
		{
			base.Update ();	
			if (_man.goalMan.IsAllGoaled ()) {
				_man.SeqChange (Manager.SeqType.Result);
			}
		}

		public override void Exit ()
		{
			base.Exit ();
		}
	}
}
