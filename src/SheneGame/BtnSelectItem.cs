using UnityEngine;
using Library;

namespace SheneGame
{
	/// <summary>
	/// An item in the bar. Not a MyButton: ItemManager moves it after it starts.
	/// </summary>
	public class BtnSelectItem : ButtonManager
	{
		public ItemManager.ItemTypes _types;

		private void OnMouseDown ()
		{
			if (!IsReuse ())
				return;
			Manager.GetManager ().itemMan.SelectItem (this);
		}
	}
}
