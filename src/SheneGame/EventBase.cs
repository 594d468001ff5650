using UnityEngine;

namespace SheneGame
{
	/// <summary>
	/// An event that an EventStarter runs.
	/// </summary>
	public abstract class EventBase : MonoBehaviour
	{
		public abstract void DoEvent ();
	}
}
