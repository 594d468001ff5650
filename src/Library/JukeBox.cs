using UnityEngine;
using System.Collections;

namespace Library
{
	public class JukeBox : MonoBehaviour {
		
		public GameObject playerTarget;
		
		[SerializeField]
		AudioClip[] audioClips;
		[SerializeField]
		float defaultVolume = 1.0f;
		[SerializeField]
		float fadeSec = 1.0f;
		/// <summary>
		/// Created in Awake, so every method below needs Awake to have run.
		/// </summary>
		AudioSource _audioSource;
		
		AudioClip _nowClip;

		public bool IsPlaying()
		{
			return _audioSource.isPlaying;
		}

		public void FadePlay(int no)
		{
			StartCoroutine ( CorFadePlay(no) );
		}

		public void Play(int no)
		{
			// No index check; a number outside audioClips throws.
			AudioClip clip = audioClips[no];

			// Resets to full default volume on every Play.
			_audioSource.volume = defaultVolume;
			
			_audioSource.clip = clip;
			_audioSource.loop = true;
			
			_audioSource.Play();
		}

		public void Stop()
		{
			_audioSource.Stop();
		}

		public void FadeStop()
		{
			StartCoroutine ( CorFadeStop() );
		}
		
		IEnumerator CorFadePlay(int no)
		{
			float nowVolume = _audioSource.volume;
			float stepSec = 0.1f;
			// Example: fadeSec 1 gives 10 steps of 0.1 s, each fading out by a tenth of the
			// starting volume and then in by a tenth of the default volume. Float stepping can add
			// one more step, hence the clamp after the loop.
			float stepNum = fadeSec / stepSec;
			float stepVolume = nowVolume / stepNum;

			//fade out
			for(float i=0.0f; i<fadeSec; i+=stepSec)
			{
				_audioSource.volume -= stepVolume;
				yield return new WaitForSeconds(stepSec);
			}
			Play(no);
			_audioSource.volume = 0.0f;
			
			//fade in
			for(float i=0.0f; i<fadeSec; i+=stepSec)
			{
				_audioSource.volume += defaultVolume / stepNum;
				yield return new WaitForSeconds(stepSec);
			}
			// The end value is forced so that rounding in the steps does not leave it off.
			_audioSource.volume = defaultVolume;
		}

		IEnumerator CorFadeStop()
		{
			float nowVolume = _audioSource.volume;
			float stepSec = 0.1f;
			float stepNum = fadeSec / stepSec;
			float stepVolume = nowVolume / stepNum;
			
			//fade out
			for(float i=0.0f; i<fadeSec; i+=stepSec)
			{
				_audioSource.volume -= stepVolume;
				yield return new WaitForSeconds(stepSec);
			}
			_audioSource.volume = 0.0f;
			_audioSource.Stop();
		}
		
		void Awake()
		{
			// Adds a new AudioSource owned by this object rather than using an existing one.
			_audioSource = gameObject.AddComponent<AudioSource>();
			_audioSource.volume = defaultVolume;
		}

		// Use this for initialization
		void Start () {
			
		}
		
		// Update is called once per frame
		void Update () {
		
			if(playerTarget ==  null) { return; }
			
			// Follows the target every frame so positional audio moves with it.
			transform.position = playerTarget.transform.position;
		}
	}
}
