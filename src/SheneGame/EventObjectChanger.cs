using UnityEngine;

namespace SheneGame
{
	/// <summary>
	/// Each run shows the next of its objects and hides the others; it stays on the last.
	/// </summary>
	public class EventObjectChanger : EventBase
	{
		[SerializeField]
		private GameObject[] _objects;
		private int _index;

		public override void DoEvent ()
		{
			if (!IsMax ())
				_index++;

			for (int i = 0; i < _objects.Length; i++) {
				_objects [i].SetActive (i == _index);
			}
		}

		public bool IsMax ()
		{
			return _index == _objects.Length - 1;
		}
	}
}
