using UnityEngine;

namespace Common
{
	// The base of the buttons: a pressed button sinks until it is released.
	public class MyButton : Library.ButtonManager {

		Vector3 _defPos;

		// Takes the current position as the resting one; callers move the button, then call this.
		public void ResetDefPos()
		{
			_defPos = transform.localPosition;
		}

		// Also here because SheneTitle.BtnMute's Start skips base.Start.
		void Awake () {
			ResetDefPos();
		}

		protected virtual void Start () {
		}

		protected virtual void Update () {
		}

		// Local positions: a button sinks and rises under its parent, a room or the UI camera.
		protected virtual void OnMouseDown()
		{
			transform.localPosition = _defPos + new Vector3(0.0f, -0.05f, 0.0f);
		}

		protected virtual void OnMouseUp()
		{
			transform.localPosition = _defPos;
		}
	}
}
