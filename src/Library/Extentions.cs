/*
 * Extension methods for strings, sprite renderers, transforms and game objects: substring helpers
 * that cut by position from either end, a viewport check, two position comparisons, a recursive
 * show and hide, and setters that read a transform's position, scale or rotation, change one
 * component and write the whole value back. The methods are independent except that Set2D(Vector2)
 * forwards to Set2D(x, y), IsCollision2D reads its position through Get2D, and SetActiveSoft calls
 * itself for each child.
 */
using UnityEngine;

namespace Library
{
	/*------------------------------------------*/
	/* 拡張
	/*------------------------------------------*/
	public static class Extentions
	{
		//================================================
		//文字列の出力
		//================================================
		/// <summary> /*引数1:対象文字列,引数2:取得文字数*/
		/// 引数情報で文字を取り出す
		/// </summary>
		public static string Left(this string str, int len)
		{
		   // Takes len characters from the start, so "12345" with 2 gives "12"; Substring throws
		   // if len is longer than the string.
		   return str.Substring(0, len);
		}
		/// <summary> /*引数1:対象文字列,引数2:取得文字数*/
		/// 文字列の右側から、指定文字数を切り出します。
		/// </summary>
		public static string Right(this string str, int len)
		{
			// Starts len characters before the end, so "12345" with 2 gives "45".
			return str.Substring(str.Length - len);
		}
		/// <summary> /*引数1:対象文字列,引数2:開始位置,引数3:取得文字数*/
		/// 文字列の中間から、指定文字数を切り出します。
		/// </summary>
		public static string Mid(this string str, int pos, int len)
		{
			// pos is a zero-based index from the left, so "12345" with pos 1 and len 3 gives
			// "234".
			return str.Substring(pos, len);
		}
		/// <summary> /*引数1:対象文字列,引数2:開始位置(後ろからカウント),引数3:取得文字数*/
		/// 文字列の右側から「引数２文字」を取り飛ばし、次の「引数３文字」間の文字を取得します。
		/// うしろから何文字で休ませる
		/// </summary>
		public static string Back(this string str, int pos, int len)
		{
			// Skips pos characters at the right end and returns the len characters before them:
			// "12345" with pos 1 and len 2 starts at 5 - 3 = 2 and gives "34". With pos 0 it acts
			// like Right.
			return str.Substring(str.Length - (pos + len), len);
		}
		
		//================================================
		//スプライトレンダラー制御
		//================================================
		public static SpriteRenderer GetSpriteRenderer(this MonoBehaviour me)
		{
			return me.GetComponent<SpriteRenderer>();
		}
		public static float GetWidth(this SpriteRenderer me)
		{
			// bounds is the world-space box, so the width already includes the transform's scale
			// and rotation.
			return me.bounds.size.x;
		}
		public static float GetHeight(this SpriteRenderer me)
		{
			return me.bounds.size.y;
		}
		
		/*------------------------------------------*/
		//================================================
		//トランスフォーム
		//================================================
		//指定カメラから画角外に行ったかを判定する
		//************************************************
		//子要素削除
		//************************************************
		public static void DeleteChildren(this Transform me)
		{
			// Destroy is deferred to the end of the frame, so the children stay in place while the
			// loop walks them.
			foreach (Transform trans in me)
			{
				Object.Destroy(trans.gameObject);
			}
		}
		//************************************************
		//画角外判定
		//************************************************
		public static bool IsFrameOut(this Transform me, Camera camera, float buffer)
		{
			// Viewport coordinates run from 0 to 1 across the camera view, and buffer widens that
			// range on every side: with buffer 0.1 a point counts as out only below -0.1 or above
			// 1.1 on x or y.
			float outerBuffer = 1.0f + buffer;
		
			Vector3 viewportPos = camera.WorldToViewportPoint(me.position);
			if (viewportPos.x < -buffer || viewportPos.x > outerBuffer ||viewportPos.y < -buffer || viewportPos.y > outerBuffer) 
			{
				return true;
			}
		
			return false;
		}
		//================================================
		//当たり判定
		//================================================
		//互いに同じ位置か
		//************************************************
		//完全一致判定
		//************************************************
		public static bool Equal2D(this Transform me,Vector2 pos)
		{
				 // Exact float equality on x and y with z ignored, so positions that differ only
				 // by rounding return false.
				 if(me.transform.position.x   == pos.x){
						if(me.transform.position.y == pos.y){
								return true;
						}
				}
				return false;
		}
		//************************************************
		//2DにTransoformの座標を渡す
		//************************************************
		public static Vector2 Get2D(this Transform me)
		{
			return new Vector2(me.position.x, 
			                   me.position.y);
		}
		/// <summary>
		/// Box test on x and y that is true when both distances are within buffer, inclusive: me at
		/// (0, 0), target (1, 0.5) and buffer (1, 1) collide.
		/// </summary>
		public static bool IsCollision2D(this Transform me, Vector2 targetPos, Vector2 buffer){

			Vector2 myPos = Get2D(me); 

			//X軸とY軸の誤差が引数より小さければTrue
			if(
			    Mathf.Abs(myPos.x - targetPos.x) <= buffer.x &&
			    Mathf.Abs(myPos.y - targetPos.y) <= buffer.y){
				return true;
			}
			
			return false;
		}
		//================================================
		//GameObject
		//================================================
		//親Objを含む、子Objをすべて表示、非表示にする
		public static void SetActiveSoft(this GameObject me, bool val)
		{
			
			// Children are handled first by recursion, so the whole subtree below me is switched,
			// not only the direct children.
			Transform tran = me.transform;
			
			for(int i = 0 ;i <tran.childCount;i++)
			{
				SetActiveSoft(tran.GetChild(i).gameObject,val);
			}
			
			// Only the renderer and collider enabled flags change and the GameObject stays active,
			// so its scripts keep running.
			if(tran.renderer != null)
			{
				tran.renderer.enabled = val;
			}
			// 2D and 3D colliders are checked separately because an object can carry either kind.
			if(tran.collider2D != null)
			{
				tran.collider2D.enabled = val;
			}
			if(tran.collider != null)
			{
				tran.collider.enabled = val;
			}
		}
		//================================================
		//トランスフォーム
		//================================================
		//************************************************
		//足す
		//************************************************
		//================
		//座標
		//================
		public static void AddPosX(this Transform me, float val)
		{
			// position returns a copy of the Vector3, so the changed copy must be assigned back;
			// assigning to me.transform.position.x directly does not compile.
			Vector3 pos = me.transform.position;
			
			pos.x += val;
			
			me.transform.position = pos;
		}
		public static void AddPosY(this Transform me, float val)
		{
			Vector3 pos = me.transform.position;
			
			pos.y += val;
			
			me.transform.position = pos;
		}
		public static void AddPosZ(this Transform me, float val)
		{
			Vector3 pos = me.transform.position;
			
			pos.z += val;
			
			me.transform.position = pos;
		}
		//================
		//座標２D
		//================
		public static void SetPosX(this Transform me, float val)
		{
			// Uses the same read, modify and write steps as the Add methods, but replaces the axis
			// value instead of adding to it.
			Vector3 pos = me.transform.position;
			
			pos.x = val;
			
			me.transform.position = pos;
		}
		public static void SetPosY(this Transform me, float val)
		{
			Vector3 pos = me.transform.position;
			
			pos.y = val;
			
			me.transform.position = pos;
		}
		public static void SetPosZ(this Transform me, float val)
		{
			Vector3 pos = me.transform.position;
			
			pos.z = val;
			
			me.transform.position = pos;
		}

		/// <summary>
		/// Overwrites x and y and keeps the current z.
		/// </summary>
		public static void Set2D(this Transform me, float x, float y)
		{
			Vector3 pos = me.transform.position;
			
			pos.x = x;
			pos.y = y;
			
			me.transform.position = pos;
		}

		public static void Set2D(this Transform me, Vector2 pos)
		{
			Set2D(me, pos.x, pos.y);
		}

		//================
		//スケール
		//================
		public static void SetScaleX(this Transform me, float val)
		{
			// Works on localScale, which is relative to the parent, while the position methods use
			// world position.
			Vector3 scale = me.transform.localScale;
			
			scale.x = val;
			
			me.transform.localScale = scale;
		}
		public static void SetScaleY(this Transform me, float val)
		{
			Vector3 scale = me.transform.localScale;
			
			scale.y = val;
			
			me.transform.localScale = scale;
		}
		public static void SetScaleZ(this Transform me, float val)
		{
			Vector3 scale = me.transform.localScale;
			
			scale.z = val;
			
			me.transform.localScale = scale;
		}
		
		//================
		//拡大縮小
		//================
		public static void MultiScaleX(this Transform me, float val)
		{
			// Multiplies the current local scale, so 2 doubles that axis and -1 mirrors it.
			Vector3 scale = me.transform.localScale;
			
			scale.x *= val;
			
			me.transform.localScale = scale;
		}

		public static void MultiScaleY(this Transform me, float val)
		{
			Vector3 scale = me.transform.localScale;
			
			scale.y *= val;
			
			me.transform.localScale = scale;
		}
		public static void MultiScaleZ(this Transform me, float val)
		{
			Vector3 scale = me.transform.localScale;
			
			scale.z *= val;
			
			me.transform.localScale = scale;
		}
		//**********
		//２D
		//**********
		public static void Set2DSize(this Transform me, float val)
		{
			// Sets x and y to the same value and keeps z, giving a uniform size in the plane.
			Vector3 scale = me.transform.localScale;
			
			scale.x = val;
			scale.y = val;

			me.transform.localScale = scale;
		}

		//================
		//オイラー
		//================
		public static void SetEulerX(this Transform me, float val)
		{
			// The other axes are read back from the stored rotation, so they come back normalized,
			// for example -90 as 270.
			Vector3 eulerAngle = me.transform.localEulerAngles;
			
			eulerAngle.x = val;
			
			me.transform.localEulerAngles = eulerAngle;
		}
		public static void SetEulerY(this Transform me, float val)
		{
			Vector3 eulerAngle = me.transform.localEulerAngles;
			
			eulerAngle.y = val;
			
			me.transform.localEulerAngles = eulerAngle;
		}
		public static void SetEulerZ(this Transform me, float val)
		{
			Vector3 eulerAngle = me.transform.localEulerAngles;
			
			eulerAngle.z = val;
			
			me.transform.localEulerAngles = eulerAngle;
		}
		public static void SetRotX(this Transform me, float val)
		{
			// val is written as a raw quaternion component on the -1 to 1 scale, not as an angle
			// in degrees.
			Quaternion rot = me.transform.localRotation;
			
			rot.x = val;
			
			me.transform.localRotation = rot;
		}
		public static void SetRotY(this Transform me, float val)
		{
			Quaternion rot = me.transform.localRotation;
			
			rot.y = val;
			
			me.transform.localRotation = rot;
		}
		public static void SetRotZ(this Transform me, float val)
		{
			Quaternion rot = me.transform.localRotation;
			
			rot.z = val;
			
			me.transform.localRotation = rot;
		}

		//================
		//回転
		//================
		public static void AddEulerX(this Transform me, float val)
		{
			// Adds degrees to one local Euler axis, so calling it every frame gives a steady spin
			// on that axis.
			Vector3 eulerAngle = me.transform.localEulerAngles;
			
			eulerAngle.x += val;
			
			me.transform.localEulerAngles = eulerAngle;
		}
		public static void AddEulerY(this Transform me, float val)
		{
			Vector3 eulerAngle = me.transform.localEulerAngles;
			
			eulerAngle.y += val;
			
			me.transform.localEulerAngles = eulerAngle;
		}
		public static void AddEulerZ(this Transform me, float val)
		{
			Vector3 eulerAngle = me.transform.localEulerAngles;
			
			eulerAngle.z += val;
			
			me.transform.localEulerAngles = eulerAngle;
		}
		/// <summary>
		/// Adds to the raw quaternion component, not to an angle in degrees.
		/// </summary>
		public static void AddRotX(this Transform me, float val)
		{
			Quaternion rot = me.transform.localRotation;
			
			rot.x += val;
			
			me.transform.localRotation = rot;
		}
		public static void AddRotY(this Transform me, float val)
		{
			Quaternion rot = me.transform.localRotation;
			
			rot.y += val;
			
			me.transform.localRotation = rot;
		}
		public static void AddRotZ(this Transform me, float val)
		{
			Quaternion rot = me.transform.localRotation;
			
			rot.z += val;
			
			me.transform.localRotation = rot;
		}

	}
}
