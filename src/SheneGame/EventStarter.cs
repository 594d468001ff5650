using UnityEngine;

namespace SheneGame
{
	/// <summary>
	/// Runs its events in order; they may sit on other objects.
	/// </summary>
	public class EventStarter : MonoBehaviour
	{
		[SerializeField]
		private EventBase[] _events;
		protected AudioSource _audio;

		protected virtual void DoEvents ()
		{
			foreach (EventBase ev in _events) {
				ev.DoEvent ();
			}
		}

		#region Unity側からの呼び出し
		// Awake, since ExEventStarter has its own Start.
		void Awake ()
		{
			_audio = gameObject.AddComponent<AudioSource> ();
		}

		#endregion
	}
}
