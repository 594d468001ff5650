/*
 * In Start, shows the Japanese object when the language is Japanese and the default object
 * otherwise, and hides the other one. The language comes from the assigned ManagerBase when there
 * is one, and otherwise from Application.systemLanguage.
 */
using UnityEngine;

using Library;

namespace _hoge
{
	public class LangImageChanger : MonoBehaviour {
		
		[SerializeField]
		ManagerBase _man;
		
		[SerializeField]
		GameObject _Object_Default;
		[SerializeField]
		GameObject _Object_Japanese;
		
		SystemLanguage _lang;
		
		// Use this for initialization
		void Start () {
			
			//Manager以外で
			_lang = Application.systemLanguage;
			
			//Managerから取得
			if(_man != null){
				_lang = _man.langage;
			}
			
			_Object_Default.SetActive(false);
			_Object_Japanese.SetActive(false);

			GameObject obj = _Object_Default;
			if(_lang == SystemLanguage.Japanese){
				obj = _Object_Japanese;
			}
			
			obj.SetActive(true);
						
		}
		// Update is called once per frame
		void Update () {
		
		}
	}
}
