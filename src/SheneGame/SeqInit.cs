/*
 * First sequence: on its first Update it hides the menu, starts the track for the current stage
 * number and moves on to StageCreate.
 */
using UnityEngine;
using Library;

namespace SheneGame
{
	public class SeqInit : SequenceBase
	{
		private Manager _man;

		public override void Init ()
		{
			base.Init ();
		}

		public override void Update ()
		{
			base.Update ();
			_man = Manager.GetManager ();
			_man.menuMan.SetStyle (MenuManager.Style.none);
			_man.musicMan.SetStageNo (_man.GetStageNo ());
			_man.musicMan.PlayStage ();
			_man.SeqChange (Manager.SeqType.StageCreate);
		}

		public override void Exit ()
		{
			base.Exit ();
		}

	}
}
