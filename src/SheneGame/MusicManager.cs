/*
 * Plays one AudioSource, either as a single event clip or as the looping track for the stored
 * stage number. SetStageNo must be called before PlayStage, and both arrays are indexed directly
 * by the stage number or enum value.
 */
using UnityEngine;
using Common;

namespace SheneGame
{
	public class MusicManager : MonoBehaviour
	{
		public enum EventTypes
		{
			clear,
		}
	
		[SerializeField]
		private
		AudioClip[] _eventSound;
		[SerializeField]
		private AudioClip[] _stageSound;
		private AudioSource _audio;
		private int _stageNo;

		public void SetStageNo (int stageNo)
		{
			_stageNo = stageNo;
		}

		public void PlayEvent (EventTypes et)
		{
			// Setting a new clip and calling Play replaces whatever was playing, including the
			// stage track.
			_audio.clip = _eventSound [(int)et];
			_audio.loop = false;
			_audio.Play ();
		}

		public void PlayStage ()
		{
			_audio.clip = _stageSound [_stageNo];
			_audio.loop = true;
			_audio.Play ();
		}
			

		#region Unity側からの呼び出し
		// Use this for initialization
		void Start ()
		{
			_audio = GetComponent<AudioSource> ();
		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}

		#endregion
	}
}
