using UnityEngine;

namespace Library
{
	public class ObjectRotator : MonoBehaviour
	{
		//スピード入れて回すだけ
		[SerializeField]
		private float _rotSpeed;
	
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
		
			// Degrees per frame about z, so the turning speed follows the frame rate.
			transform.Rotate(new Vector3(0f, 0f, _rotSpeed));
		
		}
	}
}
