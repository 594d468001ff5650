/*
 * Destroys its GameObject once the attached particle system is no longer alive.
 */
using UnityEngine;

namespace Library
{
	public class ParticleDestroyer : MonoBehaviour {
		
		protected virtual void Start () {
		}
		
		protected virtual void Update () {
			
			if(!particleSystem.IsAlive()){
				Destroy(gameObject);
				
			}
		}
	}
}
