/*
 * Pause sequence: on entry it shows the pause menu and the close-only room UI, and on exit it
 * hides the menu; the room UI style is not restored here.
 */
using UnityEngine;
using Library;

namespace SheneGame
{
	public class SeqPause : SequenceBase
	{
		private Manager _man;

		public override void Init ()
		{
			base.Init ();	
			_man = Manager.GetManager ();
			_man.menuMan.SetStyle (MenuManager.Style.pause);
			_man.uiMan.SetStyle (UIManager.Style.pause);
		}

		public override void Update ()
		{
			base.Update ();
		}

		public override void Exit ()
		{
			_man.menuMan.SetStyle (MenuManager.Style.none);
			base.Exit ();
		}
	}
}
