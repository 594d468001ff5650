/*
 * Sends its GameObject along a named iTween path at a set speed with linear easing, optionally
 * snapping to the path start first and shifting every point by offsetZ. When the tween completes,
 * iTween calls OnComplate by name, which runs the subclass's _action if one is set.
 */
using UnityEngine;
using System.Collections;

namespace SheneGame
{
	public class iTweenMover : MonoBehaviour
	{
		protected delegate void ComplateAction ();

		[SerializeField]
		protected float _speed;
		[SerializeField]
		protected bool _isStartMove;
		[SerializeField]
		private bool _isReadyPath;
		[SerializeField]
		private iTween.LoopType _loopType;
		[SerializeField]
		private string _pathName;
		public float offsetZ;
		protected ComplateAction _action;

		public void Move ()
		{
			Vector3[] path = iTweenPath.GetPath (_pathName);
			// An unknown path name leaves the object where it is.
			if (path == null)
				return;

			if (_isReadyPath) {
				transform.position = path [0];
			}

			// The shift comes after the snap, so the snap uses the unshifted first point.
			for (int i = 0; i < path.Length; i++) {
				path [i].z += offsetZ;
			}
			Hashtable table = new Hashtable ();
			table.Add ("path", path);
			table.Add ("easeType", iTween.EaseType.linear);
			table.Add ("speed", _speed);
			// The callback is found by its string name, so renaming OnComplate would stop it being
			// called.
			table.Add ("oncomplete", "OnComplate");
			table.Add ("loopType", _loopType);

			iTween.MoveTo (gameObject, table);
		}

		void OnComplate ()
		{
			if (_action != null) {
				_action ();
			}
		}

		#region Unity側の関数の呼び出し
		// Use this for initialization
		protected virtual void Start ()
		{
			if (_isStartMove) {
				Move ();
			}
		}

		#endregion 

	}
}
