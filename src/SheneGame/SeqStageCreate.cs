/*
 * Builds a stage. Init loads the room prefabs; on the first Update it links goal keys to cats,
 * moves the camera to the area's start room and enters Main.
 */
using UnityEngine;
using Library;

namespace SheneGame
{
	public class SeqStageCreate : SequenceBase
	{
		private const int START_ROOM = 2;
		private Manager _man;

		public override void Init ()
		{
			base.Init ();
			_man = Manager.GetManager ();
			_man.stageMan.CreateStage ();
		}

		public override void Update ()
		{
			base.Update ();
			// Runs a step after the rooms are created, so their tagged keys and door can be found.
			_man.goalMan.SetObjects ();
			int startRoom = _man.stageMan.GetAreaData ().startRoom;
			_man.roomCameraMan.MoveRoom (startRoom);
			_man.SeqChange (Manager.SeqType.Main);
		}


		public override void Exit ()
		{
			base.Exit ();
		}
	


	}
}
