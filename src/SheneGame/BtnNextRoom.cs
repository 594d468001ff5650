using UnityEngine;
using Common;

namespace SheneGame
{
	public class BtnNextRoom : MyButton
	{
		protected override void OnMouseDown ()
		{
			base.OnMouseDown ();
			// Base click handling runs first, even when IsReuse refuses.
			if (!IsReuse ())
				return;
			Manager.GetManager ().MoveNextStage ();
		}
	}
}
