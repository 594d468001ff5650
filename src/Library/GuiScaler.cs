/*
 * Maps rectangles laid out for a fixed reference size, 640 by 960 by default, to screen pixels,
 * keeping the aspect ratio and centering the reference area between bars. The constructor computes
 * a uniform scale and a top-left offset once from the current Screen size, and GetRect applies
 * them, so a new instance is needed after the screen size changes.
 */
using UnityEngine;

namespace Library
{
	public class GuiScaler {
		
		private float _scale;
		private Vector2 _offset;
		
		public GuiScaler(int fixWidth = 640, int fixHeight = 960, bool isPortrait = false)
		{
			Calc(fixWidth, fixHeight, isPortrait);
		}
		
		private void Calc(int w, int h, bool portrait)
		{
			// portrait swaps the two sizes, so the defaults become 960 wide by 640 high.
			float fixWidth = portrait ? h : w;//フィックスフィールドの設定
			float fixHeight = portrait ? w : h;
		
			float fixScale = fixWidth / fixHeight;//スクリーンと、フィックスの誤差割合
		
			float screenScale = (float)Screen.width / (float)Screen.height;//スクリーンの縦横比
		
			//スクリーンの差エリアを比よりだしている
			float ratio = screenScale / fixScale;
			
			Rect screenArea = new Rect(0.0f, 0.0f, 1.0f, 1.0f);
			
			// A 1080 by 1920 screen gives ratio 0.5625 / 0.6667 = 0.84375, so the bars go top and
			// bottom with scale 1080 / 640 = 1.6875, and offset.y becomes (1920 - 1620) / 2 = 150.
			if (1.0f > ratio) { //ワイド
				screenArea.x = 0;
				screenArea.width = 1;
				screenArea.y = (1.0f - ratio) / 2.0f;
				screenArea.height = ratio;
				
				_scale = Screen.width / fixWidth;//誤差修正
			}
			else {
				//Narrow -- width of screen needs adjusting
				ratio = 1.0f / ratio;
				screenArea.x = (1.0f - ratio) / 2.0f;
				screenArea.width = ratio;
				screenArea.y = 0;
				screenArea.height = 1;
				
				// The screen is wider than the reference, so the height sets the scale and the
				// bars go left and right.
				_scale = Screen.height / fixHeight;//誤差修正
			}
		
			_offset.x = screenArea.x * Screen.width;//左上基準
			_offset.y = screenArea.y * Screen.height;//左上基準
		}
		
		public Rect GetRect(float x, float y, float width, float height){
			
			return new Rect(
					_offset.x + x * _scale,
					_offset.y + y * _scale,
					width * _scale,
					height * _scale
			);
		}
		
		public Rect GetRect(Rect rect){
			
			return GetRect(rect.x, rect.y, rect.width, rect.height);
		}
		
		/// <summary>
		/// Every value is half of what GetRect returns, the offset included.
		/// </summary>
		public Rect GetRectHalf(float x, float y, float width, float height){
			
			return new Rect(
					(_offset.x + x * _scale)/2,
					(_offset.y + y * _scale)/2,
					(width * _scale/2),
					(height * _scale/2)
			);
		}
		
		public Rect GetRectHalf(Rect rect){
			
			return GetRectHalf(rect.x, rect.y, rect.width, rect.height);
		}
	}
}
