/*
 * Moves the camera over a grid of rooms: x picks a room in the row, and a non-zero y picks an
 * extra view. The position is the offset plus grid size times the grid cell, and it is applied
 * only while the game is in SeqMain. In the main row the side buttons follow whether the room is
 * the first, the last or a middle one. Room moves raise a reserve flag, which Update turns into
 * isMovingRoom for exactly one frame for other scripts to poll.
 */
using UnityEngine;
using Library;

namespace SheneGame
{
	public class RoomCameraManager : MonoBehaviour
	{
		[SerializeField]
		private Vector2 _offset;
		[SerializeField]
		private Vector2 _gridSize;
		private Vector2 _nowGrid;
		private int _roomNum;
		private Manager _man;
		private bool _movingReserve;
		private StageManager _stageMan;


		public bool isMovingRoom { get; private set; }

		public void MoveHere ()
		{
			SetPosition (_nowGrid);
		}

		public void MoveBack ()
		{
			// Returns to the main row of the current room by resetting y to 0.
			MoveRoom ((int)_nowGrid.x);
		}

		public void MoveRight ()
		{
			AddRoom (1);
			SetPosition (_nowGrid);
			SetMovingReserve (true);
		}

		public void MoveLeft ()
		{
			AddRoom (-1);
			SetPosition (_nowGrid);
			SetMovingReserve (true);
		}

		public void MoveRoom (int roomNo)
		{
			_nowGrid.x = roomNo;
			_nowGrid.y = 0;
			SetPosition (_nowGrid);
			SetMovingReserve (true);
		}

		/// <summary>
		/// Only y changes, so the room is kept; no move flag is raised, and the back-button style
		/// is set even if SetPosition skipped the move.
		/// </summary>
		public void MoveExtra (int exNo)
		{
			_nowGrid.y = exNo;
			SetPosition (_nowGrid);
			_man.uiMan.SetStyle (UIManager.Style.extra);
		}

		public void SetRoomNum (int size)
		{
			_roomNum = size;
		}

		private void AddRoom (int num)
		{
			// Clamped to 0 through roomNum-1; e.g. with 4 rooms, +1 from room 3 stays at 3.
			_nowGrid.x += num;
			if (_nowGrid.x >= _roomNum)
				_nowGrid.x = (_roomNum - 1);
			if (_nowGrid.x < 0)
				_nowGrid.x = 0;
		}

		private void SetPosition (Vector2 grid)
		{
			// ゲーム中以外はマップを動かさない
			if (!_man.IsInGame ())
				return;

			Vector2 newPos = _offset;
			newPos.x += (_gridSize.x * grid.x);
			newPos.y += (_gridSize.y * grid.y);
			transform.Set2D (newPos);
			// Extra views keep the button style set by their caller.
			if (grid.y != 0)
				return;

			// 部屋の位置に合わせて左右のボタンの配置を切り替える
			UIManager uiMan = _man.uiMan;
			// With a single room, x 0 matches first, so the left style is used.
			if (grid.x == 0) {
				uiMan.SetStyle (UIManager.Style.left);
			} else if (grid.x == (_roomNum - 1)) {
				uiMan.SetStyle (UIManager.Style.right);
			} else {
				uiMan.SetStyle (UIManager.Style.center);
			}
		}

		private void SetMovingReserve (bool val)
		{
			_movingReserve = val;
		}

		private void SetMoving (bool val)
		{
			isMovingRoom = val;
		}

		#region Unity側からの読み出し
		// Use this for initialization
		void Start ()
		{
			_man = Manager.GetManager ();
			_stageMan = _man.stageMan;
			// The room count comes from the current area data, not from Manager's constant.
			StageManager.AreaData data = _stageMan.GetAreaData ();
			SetRoomNum (data.roomNum);
		}

		// Update is called once per frame
		void Update ()
		{
			// Clearing first and then raising the reserved flag makes isMovingRoom true for only
			// the frame after a reservation.
			if (isMovingRoom) {
				SetMoving (false);
			}

			if (_movingReserve) {
				SetMoving (true);
				SetMovingReserve (false);
			}
		}

		#endregion

	}
}
