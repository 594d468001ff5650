/*
 * Base class for scene managers. Awake records the system language and adds a FadeControl that
 * fades in from black. Start fetches the GameFeatManager instance and hides its icon ad, and
 * Update drives _seqMan each frame. MoveSheneByStr fades to black and loads the named scene once
 * the fade ends. The GameFeat_ wrappers do nothing when no instance was found, and subclasses must
 * set _seqMan before the first Update and call the base Awake, Start and Update.
 */
using UnityEngine;
using System.Collections;

namespace Library
{
	public abstract class ManagerBase : MonoBehaviour
	{
		public SystemLanguage langage { get; private set;}

		protected FadeControl _fader;
		protected SequenceManager _seqMan;
		
		public float fadeSec = 1.0f;
		
		bool isMoving = false;
		
		GameFeatManager _gameFeat;

		public virtual void Quit(){
			
			Application.Quit();
		}
		
		public bool IsFading(){
			return _fader.isActive();
		}
		
		///****************************/
		///** gamefeat
		public void GameFeat_AddIconForIPhone(){
			if(_gameFeat == null) { return; }
			
			_gameFeat.AddIconForIPhone();
		}
		public void GameFeat_visibleIconAd(){
			if(_gameFeat == null) { return; }
			
			_gameFeat.visibleIconAd();
		}
		public void GameFeat_invisibleIconAd(){
			if(_gameFeat == null) { return; }
			
			_gameFeat.invisibleIconAd();
		}
		public void GameFeat_SetQuitPopup(bool val){
			if(_gameFeat == null) { return; }
			
			_gameFeat._isQuitPopup = val;
		}
		public void GameFeat_loadGF(){
			if(_gameFeat == null) { return; }
			
			_gameFeat.loadGF();
		}
		///****************************/
		protected void MoveSheneByStr(string sheneName)
		{
			SheneFadeMove(sheneName);
		}
		
		void SheneFadeMove(string name)
		{
			// isMoving is never reset, so any later request on this object is ignored.
			if(isMoving) { return; }
			isMoving = true;
			
			_fader.fade(fadeSec,new Color(0.0f,0.0f,0.0f,0.0f)
			                   ,new Color(0.0f,0.0f,0.0f,1.0f));
			StartCoroutine( FadeMover(name) );
		}


		IEnumerator FadeMover(string name)
		{
			while(true){

				if(!_fader.isActive()){
					Application.LoadLevel(name);
					yield break;
				}

				yield return 0;
			}
		}

		protected virtual void Awake()
		{
			langage = Application.systemLanguage;
			
			_fader = gameObject.AddComponent<FadeControl>();
			_fader.fade(fadeSec,new Color(0.0f,0.0f,0.0f,1.0f)
			                   ,new Color(0.0f,0.0f,0.0f,0.0f));
		}

		protected virtual void Start()
		{
			_gameFeat = GameFeatManager.GetInstance();
			GameFeat_invisibleIconAd();
		}

		protected virtual void Update()
		{
			_seqMan.Update();
		}

	}
}
