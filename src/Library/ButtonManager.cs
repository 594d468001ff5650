using UnityEngine;

namespace Library
{
	// UIManager switches reuse with each button's visibility; the game's buttons act only while it is set.
	public class ButtonManager : MonoBehaviour {

		bool _isReuse = true;

		public void SetReuse(bool val)
		{
			_isReuse = val;
		}

		public bool IsReuse()
		{
			return _isReuse;
		}
	}
}
