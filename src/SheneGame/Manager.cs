/*
 * Central hub of the game scene. Awake stores the instance in a static field, starts the sequence
 * manager at SeqInit and caches the sibling managers from its own GameObject, so other scripts
 * reach everything through GetManager. A sequence change is requested by setting the current
 * sequence's next sequence, built from a SeqType value. It also advances the stage number in local
 * data and records a clear through the global manager before saving.
 */
using UnityEngine;
using Library;
using Common;

namespace SheneGame
{
	public class Manager : MyManager
	{
		private const int ROOM_NUM = 4;
		private const int STAGE_NUM = 3;
		/// <summary>
		/// The order must match the type array in SeqChange, because the enum value indexes it.
		/// </summary>
		public enum SeqType
		{
			Init,
			Main,
			Exit,
			Pause,
			Clear,
			Result,
			StageCreate,
		}
	
		/// <summary>
		/// Assigned in Awake and null before then, which is why other scripts fetch it in Start.
		/// </summary>
		private static Manager _man;
		public RoomCameraManager roomCameraMan;
		[SerializeField]
		private
		bool
			_isDebugRoom;
		[SerializeField]
		private int _debugArea;
		[SerializeField]
		private int _debugStage;

		public static Manager GetManager ()
		{
			return _man;
		}

		public UIManager uiMan {
			get;
			private set;
		}

		public EventManager eventMan {
			get;
			private set;
		}

		public MusicManager musicMan {
			get;
			private set;
		}

		public GoalManager goalMan {
			get;
			private set;
		}

		public MenuManager menuMan {
			get;
			private set;
		}

		public StageManager stageMan {
			get;
			private set;
		}

		public ItemManager itemMan {
			get;
			private set;
		}

		public void SeqChange (SeqType seq)
		{
			System.Type[] seqTypes = new System.Type[] {
				typeof(SeqInit),
				typeof(SeqMain),
				typeof(SeqExit),
				typeof(SeqPause),
				typeof(SeqClear),
				typeof(SeqResult),
				typeof(SeqStageCreate),
			};

			// The new sequence is only queued as nextSeq; e.g. SeqType.Result is 5 and creates a
			// SeqResult.
			_seqMan.nowSeq.nextSeq = (SequenceBase)System.Activator.CreateInstance (seqTypes [(int)seq]);
		}

		/// <summary>
		/// Writes the next stage number to local data, then reloads the game scene so the new stage
		/// is built.
		/// </summary>
		public void MoveNextStage ()
		{
			LocalData data = globalMan.localData;
			int nextStageNo = (data.stageNo + 1);
			data.SetStageNo (nextStageNo);
			Move (Enums.Shenes.Game);
		}

		public override void  Move (Enums.Shenes shene)
		{
			base.Move (shene);
		}

		public int GetRoomNum ()
		{
			return ROOM_NUM;
		}

		public int GetStageNum ()
		{
			return STAGE_NUM;
		}

		public void Clear ()
		{
			globalMan.Clear (GetAreaNo (), GetStageNo ());
			globalMan.SaveGameFile ();
		}

		public bool IsInGame ()
		{
			bool isIngame = false;
			// True only while the current sequence is SeqMain; pause, clear and the other
			// sequences count as out of game.
			if (_seqMan.nowSeq is SeqMain) {
				isIngame = true;
			}
			return isIngame;
		}

		#region Unity側からの呼び出し

		// Unityから呼び出し
		protected override void Awake ()
		{
			base.Awake ();
			_seqMan = new SequenceManager (new SeqInit ());
			// Set before the sibling lookups, so the static accessor is ready once Awake finishes.
			_man = this;
			uiMan = GetComponent<UIManager> ();
			eventMan = GetComponent<EventManager> ();
			musicMan = GetComponent<MusicManager> ();
			goalMan = GetComponent<GoalManager> ();
			menuMan = GetComponent<MenuManager> ();
			stageMan = GetComponent<StageManager> ();
			itemMan = GetComponent<ItemManager> ();
		}


		// Unityから呼び出し
		protected override void Start ()
		{
			base.Start ();
		}


		// Unityから呼び出し
		protected override void Update ()
		{
			base.Update ();
		}
	
		#endregion

	}
}
