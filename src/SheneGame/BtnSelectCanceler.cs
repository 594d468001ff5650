using UnityEngine;
using Library;

namespace SheneGame
{
	public class BtnSelectCanceler : ButtonManager
	{
		/// <summary>
		/// Private, not an override: the only guard before the cancel is IsReuse.
		/// </summary>
		private void OnMouseDown ()
		{
			if (!IsReuse ())
				return;
			Manager.GetManager ().itemMan.SelectCancel ();
		}
	}
}
