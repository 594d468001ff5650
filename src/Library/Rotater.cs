/*
 * Swings Angle between 0 and 90 by Speed on each Update call and reverses at either end, so it can
 * overshoot by up to Speed. GetDegree adds the quadrant base: quadrant 2 gives AreaOffset 90.
 */
using UnityEngine;

namespace Library
{
	//円運動倍数
	public class Rotater
	{
		public float Angle		{ get; private set; }
		public float Speed;
		public float AreaOffset;

		float _vec;

		float _size;

		public Rotater(int quadrant,float startAngle = 0){
			Speed = 1f;
			AreaOffset = 0;
			_vec = 1;

			int q = quadrant % 4;
			SetQuadrant(q);
			Angle = startAngle;
		}

		public float GetDegree(){
			return Angle + AreaOffset;
		}

		public void SetQuadrant(int qua, float? angle = null){

			qua--;
			
			_size = 90f;
			AreaOffset = qua*90;

			if(angle.HasValue){
				Angle = angle.Value;
			}
		}

		public void Update(){

			Angle += Speed * _vec;
			if(Angle >= _size || Angle < 0){
				_vec *= -1;
			}

		}
	}
}
