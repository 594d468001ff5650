/*
 * A cat that follows an iTween path; when the path completes it reports a goal to the GoalManager
 * and destroys itself, if _isDie is set. Clicking it plays its sound effect. Start picks a random
 * speed before the base Start may begin the move.
 */
using UnityEngine;
using Library;

namespace SheneGame
{
	public class GoalCat : iTweenMover
	{
		[SerializeField]
		private float _maxSpeed;
		[SerializeField]
		private bool _isDie = true;
		[SerializeField]
		private AudioClip _se;
		private Manager _man;
		private AudioSource _audio;
	
		public void Die ()
		{
			_man.goalMan.AddGoal ();
			Destroy (gameObject);
		}

		private void PlaySE ()
		{
			_audio.Play ();
		}

		#region Unity側からの呼び出し
		protected override void Start ()
		{
			if (_isDie) {
				_action = Die;
			}
			// Raises the maximum to _speed so the range is never inverted; e.g. speed 3 with max 1
			// becomes the range 3 to 3.
			if (_maxSpeed < _speed) {
				_maxSpeed = _speed;
			}
			_speed = Random.Range (_speed, _maxSpeed);
			base.Start ();
			_man = Manager.GetManager ();
			// The AudioSource is added at runtime, so the prefab needs none.
			_audio = gameObject.AddComponent<AudioSource> ();
			_audio.loop = false;
			_audio.clip = _se;
		}
	
		#endregion

		private void OnMouseDown ()
		{
			PlaySE ();
		}
	}
}
