using UnityEngine;
using Common;

namespace SheneGame
{
	public class BtnPause : MyButton
	{
		// Set on the close button, which goes back to the game.
		[SerializeField]
		private bool _isClose;

		protected override void OnMouseDown ()
		{
			base.OnMouseDown ();
			if (!IsReuse ())
				return;
			Manager.GetManager ().SeqChange (_isClose ? Manager.SeqType.Main : Manager.SeqType.Pause);
		}
	}
}
