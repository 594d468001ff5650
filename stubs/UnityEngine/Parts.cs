// Stand-in for the Unity engine: renderers, colliders, camera, audio and particles. Nothing is
// drawn; the audio classes print what the speaker would play.
using System;

namespace UnityEngine
{
	public class Material : Object
	{
		public Vector2 mainTextureScale = new Vector2 (1f, 1f);
		public Vector2 mainTextureOffset;

		internal Material ()
		{
		}

		public Material (Material source)
		{
			name = source.name;
			mainTextureScale = source.mainTextureScale;
			mainTextureOffset = source.mainTextureOffset;
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material ();

		public Bounds bounds { get { return Engine.Box (transform); } }
	}

	public class SpriteRenderer : Renderer
	{
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class Collider2D : Behaviour
	{
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float depth;

		/// <summary>
		/// Ignores the camera's rotation and always projects orthographically from
		/// orthographicSize, unlike Unity, which uses the camera's projection; z is only the z
		/// difference.
		/// </summary>
		public Vector3 WorldToViewportPoint (Vector3 position)
		{
			float height = orthographicSize * 2f;
			float width = height * Screen.width / Screen.height;
			Vector3 d = position - transform.position;
			return new Vector3 (d.x / width + 0.5f, d.y / height + 0.5f, d.z);
		}

		// A screen point in pixels, origin at the bottom left; z is the distance from the camera.
		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			float height = orthographicSize * 2f;
			float width = height * Screen.width / Screen.height;
			return transform.position + new Vector3 ((position.x / Screen.width - 0.5f) * width, (position.y / Screen.height - 0.5f) * height, position.z);
		}
	}

	public class AudioClip : Object
	{
		public float length { get; private set; }

		public AudioClip (string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		float _volume = 1f;
		bool _on;
		float _startTime;

		public float volume {
			get { return _volume; }
			set { _volume = Mathf.Clamp01 (value); }
		}

		public bool isPlaying {
			get { return _on && (loop || clip == null || Time.time - _startTime < clip.length); }
		}

		public void Play ()
		{
			_on = true;
			_startTime = Time.time;
			Say ("Play", clip);
		}

		public void Stop ()
		{
			_on = false;
			Say ("Stop", clip);
		}

		public void PlayOneShot (AudioClip shot)
		{
			Say ("PlayOneShot", shot);
		}

		void Say (string what, AudioClip c)
		{
			Console.WriteLine ("[audio] {0} {1} volume {2:0.00}", what, c == null ? "-" : c.name, volume * AudioListener.volume);
		}
	}

	public class ParticleSystem : Component
	{
		public float duration = 1f;
		public bool loop;
		float _startTime;

		internal override void Added () { _startTime = Time.time; }

		/// <summary>
		/// Alive here by time elapsed since the component was added; Unity's IsAlive checks for
		/// emission or living particles instead.
		/// </summary>
		public bool IsAlive () { return loop || Time.time - _startTime < duration; }
	}
}
