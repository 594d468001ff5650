/*
 * Result sequence: on entry it shows the clear menu, or the all-clear menu on the last stage,
 * hides the room UI and saves the clear.
 */
using UnityEngine;
using Library;

namespace SheneGame
{
	public class SeqResult : SequenceBase
	{
		private Manager _man;

		public override void Init ()
		{
			base.Init ();
			_man = Manager.GetManager ();

			int nextStage = (_man.GetStageNo () + 1);
			MenuManager.Style clearType = MenuManager.Style.clear;
			// e.g. with 3 stages, stage 2 gives 3, and 3 >= 3 selects allClear.
			if (nextStage >= _man.GetStageNum ()) {
				clearType = MenuManager.Style.allClear;
			}
			_man.menuMan.SetStyle (clearType);
			_man.uiMan.SetStyle (UIManager.Style.none);
			_man.Clear ();
		}

		public override void Update ()
		{
			base.Update ();
		}

		public override void Exit ()
		{
			base.Exit ();
		}
	}
}
