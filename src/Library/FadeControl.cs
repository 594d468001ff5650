using UnityEngine;

namespace Library
{
	// Works out the screen colour of a fade each frame; drawing it is the renderer's part.
	public class FadeControl : MonoBehaviour {

		public Color color;

		float _sec;
		float _time;
		Color _from;
		Color _to;

		public void fade(float sec, Color from, Color to)
		{
			_sec = sec;
			_time = 0.0f;
			_from = from;
			_to = to;
			color = from;
		}

		public bool isActive()
		{
			return _time < _sec;
		}

		void Update () {
			if(!isActive()) { return; }

			_time += Time.deltaTime;
			// Lerp clamps, so the last frame lands on to.
			color = Color.Lerp(_from, _to, _time / _sec);
		}
	}
}
