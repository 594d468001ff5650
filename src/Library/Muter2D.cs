/*
 * Switches all game sound on or off by setting AudioListener.volume to 1 or 0, and shows the on or
 * off sprite to match. Sound starts enabled in Awake and Start applies it, so both images must be
 * assigned by then.
 */
using UnityEngine;

namespace Library
{
	//2D SpriteRendererを画像のオブジェクトに定義して使います
	public class Muter2D : MonoBehaviour {
		
		public SpriteRenderer imgSoundOn;
		public SpriteRenderer imgSoundOff;
		
		public bool soundEnabled { get; private set;}
		
		public void SetEnable(bool val){
			
			soundEnabled = val;
			
			SetSound();			
		}
		
		public void SwichEnable(){
			
			soundEnabled = !soundEnabled;
			
			SetSound();			
		}
		
		void SetSound()
		{
			// Both sprites are hidden first, so exactly one ends up visible.
			imgSoundOn.renderer.enabled = false;
			imgSoundOff.renderer.enabled = false;
			
			if(soundEnabled){
				imgSoundOn.renderer.enabled = true;
				AudioListener.volume = 1.0f;
			}else{
				imgSoundOff.renderer.enabled = true;
				AudioListener.volume = 0.0f;
			}
		}
		
		void Awake()
		{
			soundEnabled = true;
		}
		
		// Use this for initialization
		void Start () {
			SetSound();
		}
		
		// Update is called once per frame
		void Update () {
		
		}
	}
}
