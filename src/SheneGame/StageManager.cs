/*
 * Holds the room count and start room for each area, and loads the room prefabs for the current
 * area and stage.
 */
using UnityEngine;

namespace SheneGame
{
	public class StageManager : MonoBehaviour
	{

		[System.Serializable]
		public class AreaData
		{
			public int roomNum;
			public int startRoom;
		}

		[SerializeField]
		private bool _isDebug;
		[SerializeField]
		private AreaData[] _areaData;
		private Manager _man;

		public AreaData GetAreaData ()
		{
			// Indexed by the current area number, so _areaData needs one entry per area.
			return _areaData [_man.GetAreaNo ()];
		}


		/// <summary>
		/// Loads one Resources path per room, e.g. area 1, stage 0, room 2 gives
		/// StageData/Area1/Stage0/Room2; the loop count is Manager's fixed room number, not
		/// AreaData.roomNum. Debug mode loads nothing.
		/// </summary>
		public void CreateStage ()
		{
			int areaNo = _man.GetAreaNo ();
			int stageNo = _man.GetStageNo ();
			int roomNum = _man.GetRoomNum ();

			if (_isDebug)
				return;

			for (int i = 0; i < roomNum; i++) {
				string path = string.Format ("StageData/Area{0}/Stage{1}/Room{2}", areaNo, stageNo, i);
				GameObject res = (GameObject)Resources.Load (path);
				Instantiate (res);
			}
		}

		#region Unity側からの読み出し
		// Use this for initialization
		void Start ()
		{
			_man = Manager.GetManager ();
		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}

		#endregion


	}
}
