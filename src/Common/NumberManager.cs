/*
 * Each frame, Update passes Number to SetNumber, which hides every object in Numbers and then
 * shows one per decimal digit, setting its FrameController frame to that digit with the ones place
 * at index 0.
 */
using UnityEngine;

namespace Common
{
	public class NumberManager : MonoBehaviour {
		public int Number;//スコアを入れるオブジェクト
		public GameObject[] Numbers;//数値用の
		
		private void SetNumber(int num)
		{
			
			int numLen = num.ToString().Length;
			string numStr = num.ToString(new string('0', numLen));
			
			int digitNum = numLen;
			
			if(Numbers.Length < numLen){
				digitNum = Numbers.Length;
			}
			
			for(int i = 0; i < Numbers.Length;i++)
			{
				Numbers[i].renderer.enabled = false;
			}
			//スコアの表示数値を代入
			for(int i = 0; i < digitNum; i++)
			{
				//表示
				Numbers[i].renderer.enabled = true;
				
				//数字
				Library.FrameController frame = Numbers[i].GetComponent<Library.FrameController>();
				
				int digit = 0;
				if(i < numLen)
				{
					// Back(numStr, i, 1) takes the i-th character from the right, so for 305 index
					// 0 gets 5, index 1 gets 0 and index 2 gets 3.
					digit = int.Parse(Library.Extentions.Back(numStr,i,1));
				}
				frame.frame = digit;
			}
			
			// Values under 10 also show index 1 as a 0, so 7 reads as 07.
			if(num < 10){
				GameObject numObj10 = Numbers[1];//コードを知らない人が混じる可能性ある
				numObj10.renderer.enabled = true;
				numObj10.GetComponent<Library.FrameController>().frame = 0;
			}
		}
		
		// Use this for initialization
		void Start () {
		
		}
		
		// Update is called once per frame
		void Update () {
			
			SetNumber(Number);
		}
	}
}
