/*
 * Stage-select button that, after the base click handling, calls the stage-select Manager's
 * GameFeat_loadGF.
 */
using UnityEngine;

namespace SheneStageSelect
{
	public class BtnPlaymore : Common.MyButton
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
			_man.GameFeat_loadGF ();
		}
		#endregion
	}
}
