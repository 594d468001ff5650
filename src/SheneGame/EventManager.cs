using UnityEngine;

namespace SheneGame
{
	/// <summary>
	/// Holds no state or logic.
	/// </summary>
	public class EventManager : MonoBehaviour
	{

		#region Unity側からの呼び出し
		// Use this for initialization
		void Start ()
		{

		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}

		#endregion

	}
}
