/*
 * Computes evenly spaced positions from a base object's current world position: item no sits at
 * base + _offset + _margin × no, so with margin (1, 0, 0) item 3 is three units right of item 0.
 */
using UnityEngine;

namespace Library
{
	//基準オブジェクトから一定間隔で並べる位置を求める
	[System.Serializable]
	public class Liner {
		
		[SerializeField]
		GameObject _linerBase;
		[SerializeField]
		Vector3 _offset;
		[SerializeField]
		Vector3 _margin;
		
		public Vector3 GetPosition(int no)
		{
			Vector3 basePos = _linerBase.transform.position;
			
			float x = basePos.x + _offset.x + _margin.x * no;
			float y = basePos.y + _offset.y + _margin.y * no;
			float z = basePos.z + _offset.z + _margin.z * no;
			
			return new Vector3(x, y, z);
		}
		
		void Start () {
		
		}
		
		void Update () {
		
		}
	}
}
