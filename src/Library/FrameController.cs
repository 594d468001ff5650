/*
 * Plays a sprite-sheet animation by setting the material's texture scale and offset to one cell of
 * a Col by Row grid. Awake gives the renderer its own copy of the material, starts at the first
 * schedule entry and applies defaultSec to every entry when it is positive. Update loops through
 * animeSchedule and holds each frameNo for its sec, also in edit mode. With an empty schedule it
 * keeps showing frame, which NumberManager sets directly.
 */
using UnityEngine;

namespace Library
{
	[ExecuteInEditMode]
	public class FrameController : MonoBehaviour {
		
		//フレームナンバー
		public int frame = 0;
		
		//[Stage]横,縦
		[System.Serializable]
		public class Size{
			public int Col		= 1;
			public int Row		= 1;
		}
		public Size animeMatrix;
		
		//エネメーションスピード
		public float defaultSec;	//一律でスピード指定したい場合はこっちに値をいれましょう
		
		[System.Serializable]
		public class AnimeSchedule{
			public int frameNo = 0;
			public float sec;
		}

		public AnimeSchedule[] animeSchedule;
		
		private int animeNo;
		private float preTime;

		public bool isFlipX = false;
		
		public void SetAllSec(float sec)
		{
			foreach(AnimeSchedule sche in animeSchedule){
				sche.sec = sec;
			}
		}
		
		
		// Use this for initialization
		void Awake () {
			//フレームアニメーション開始
			Material mat = new Material(this.renderer.sharedMaterial);
			// Assigning a copy makes the material unique to this renderer; without it, every
			// object sharing the material would show the same frame.
			this.renderer.sharedMaterial = mat;
			
			preTime = Time.time;
			animeNo = 0;
			
			//最初はフレームは０番から始める
			if(animeSchedule.Length > 0 ){
				frame = animeSchedule[0].frameNo;
			}
			
			//エネミースピード
			if(defaultSec > 0){
				SetAllSec(defaultSec);
			}
			SetFrame( );
		}
		// Update is called once per frame
		void Update () {
			//初期化チェック
			if(animeSchedule.Length <= 0 ){
				SetFrame( );
				return;
			}
			
			//時間計測
			float diff = Time.time - preTime;
			
			//フレームの切り替え時間になったかどうか
			if( diff >= animeSchedule[animeNo].sec ){
				
				//フレームセット
				animeNo++;
				
				//アニメーションが何周していたら次に移行する
				if(animeNo >= animeSchedule.Length){
					// Wrapping to the first entry makes the schedule loop forever.
					animeNo = 0;	
				}
				
				//アニメーションスケジュールが配列になっているのようにフレームもスケジュールによって変化する
				frame =  animeSchedule[animeNo].frameNo;
				
				//フレームセット
				SetFrame( );
				
				//TimeUp
				preTime = Time.time;
			}
		}
		void fixedUpdate () {
		}
		
		/******************************************/
		// Frameアニメーションクラス
		/******************************************/
		private void SetFrame( )
		{
		
				//pngファイルのメッシュサイズを算出
				float frameX = 1f / animeMatrix.Col;
				float frameY = 1f / animeMatrix.Row;
		
				// Frames count left to right and top to bottom. With 4 columns and 2 rows, frame 5
				// gives offsetX 0.25 × 1 = 0.25 and offsetY 0.5 × (2 - 1 - 1) = 0, which is the
				// second cell of the bottom row, because texture v runs upward.
				float offsetX = frameX * (frame %  animeMatrix.Col);
				if(isFlipX){
					// For a mirrored cell the offset moves to the cell's right edge and the scale
					// turns negative, so the same cell is sampled from right to left.
					offsetX = frameX * ( frame %  animeMatrix.Col + 1 );
					frameX *= -1;
				}
				float offsetY = frameY * (animeMatrix.Row - 1 - Mathf.Floor(frame / animeMatrix.Col) );
				
				this.renderer.sharedMaterial.mainTextureScale    = new Vector2( frameX, frameY );
				this.renderer.sharedMaterial.mainTextureOffset   = new Vector2( offsetX,offsetY     );
		}
	}
}
