using UnityEngine;
using Common;

namespace SheneGame
{
	/// <summary>
	/// Back to stage select.
	/// </summary>
	public class BtnOtherRoom : MyButton
	{
		protected override void OnMouseDown ()
		{
			base.OnMouseDown ();
			if (!IsReuse ())
				return;
			Manager.GetManager ().Move (Enums.Shenes.StageSelect);
		}
	}
}
