/*
 * Stage-select button that carries a stage number from the inspector and an area number set from
 * code; a click asks the stage-select Manager to start that area and stage. If SetAreaNo is never
 * called, area 0 is used.
 */
using UnityEngine;
using Library;
using Common;


namespace SheneStageSelect
{
	public class BtnStage : Common.MyButton
	{
		[SerializeField]
		private
		int stageNo;
		private Manager _man;

		public int _areaNo { get; private set; }

		public void SetAreaNo (int no)
		{
			_areaNo = no;
		}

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
			_man.MoveGame (_areaNo, stageNo);
		}
		#endregion
	}
}
