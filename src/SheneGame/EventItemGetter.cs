using UnityEngine;

namespace SheneGame
{
	/// <summary>
	/// Picks up its item and hides its object.
	/// </summary>
	public class EventItemGetter : EventBase
	{
		[SerializeField]
		private ItemManager.ItemTypes _item;

		public override void DoEvent ()
		{
			Manager.GetManager ().itemMan.AddItem (_item);
			gameObject.SetActive (false);
		}
	}
}
