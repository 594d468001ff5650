using UnityEngine;

namespace SheneGame
{
	/// <summary>
	/// A hidden cat: the first click fills its key and hides the cat.
	/// </summary>
	public class Cat : MonoBehaviour
	{
		private ExEventStarter _key;

		public void SetKey (ExEventStarter key)
		{
			_key = key;
		}

		#region Unity側からの呼び出し
		// Rooms are made in SeqStageCreate; GoalManager pairs cats and keys the frame after.
		void Awake ()
		{
			Manager.GetManager ().goalMan.AddCat (this);
		}

		#endregion

		private void OnMouseDown ()
		{
			_key.SwitchOn ();
			gameObject.SetActive (false);
		}
	}
}
