/*
 * Button that loads the game scene when clicked. Manager resolves to the stage-select namespace's
 * own class, which C# lookup finds before the SheneGame import.
 */
using UnityEngine;
using Common;
using SheneGame;

namespace SheneStageSelect
{
	public class BtnStart : Common.MyButton
	{
		private Manager _man;

		#region Unity
		// Use this for initialization
		protected override void Start ()
		{
			base.Start ();
			_man = Manager.GetManager ();
		}
		#endregion

		#region タッチ時の判定をオーバーライド
		protected override void OnMouseDown ()
		{
			base.OnMouseDown ();
			_man.Move (Enums.Shenes.Game);
		}
		#endregion
	}
}
