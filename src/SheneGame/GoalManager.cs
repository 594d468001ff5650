/*
 * Runs the goal phase of a stage. It collects objects tagged as goal keys and the single goal
 * door, and pairs each registered Cat with a key by index. Once every key's EventObjectChanger
 * reports max, it turns on the door's switch. At clear time it spawns the goal cats one after
 * another and counts their arrivals. Cats must be registered through AddCat before SetObjects
 * runs; until SetObjects runs, _keys is null and Update finds nothing collected.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Common;

namespace SheneGame
{
	public class GoalManager : MonoBehaviour
	{
		[SerializeField]
		private GoalCat[] _goalCats;
		[SerializeField]
		private float _createInterval;
		[SerializeField]
		private string _pathName = "CatWalk";
		private List<GameObject> _keys;
		private List<Cat> _cats;
		private GameObject _door;
		private bool _isReadyGoal;
		private int _goalCount;

		public bool _isGoalEventStarted { get; private set; }

		public void AddCat (Cat cat)
		{
			_cats.Add (cat);
		}

		public bool IsAllCatsGet ()
		{
			// Before SetObjects has run, the keys are unknown and the answer is false.
			if (_keys == null)
				return false;

			// True only when every key is at max; a found but empty key list gives true.
			foreach (GameObject key in _keys) {
				EventObjectChanger eoc = key.GetComponent<EventObjectChanger> ();
				if (!eoc.IsMax ())
					return false;
			}
			return true;
		}

		public bool IsAllGoaled ()
		{
			// Arrivals are compared with the number of goal cat prefabs; each GoalCat calls
			// AddGoal when it finishes its path.
			if (_goalCount == _goalCats.Length)
				return true;

			return false;
		}

		public void AddGoal ()
		{
			_goalCount++;
		}

		public void StartGoalEvent ()
		{
			// Each cat gets its own coroutine, delayed by interval times index; e.g. interval 1.5
			// spawns cats at 0, 1.5 and 3 seconds.
			for (int i = 0; i < _goalCats.Length; i++) {
				StartCoroutine (CroutineCreateCat (i));
			}

			_isGoalEventStarted = true;
		}

		public void SetObjects ()
		{
			SetKeys ();
			SetGoal ();
			RelationKeyAndKittens ();

		}

		#region Unity側からの呼び出し
		// Unityが呼び出します
		void Awake ()
		{
			_cats = new List<Cat> ();
		}
		

		// Use this for initialization
		void Start ()
		{
			_isReadyGoal = false;
			_isGoalEventStarted = false;
		}
	
		// Update is called once per frame
		void Update ()
		{
			// The door switch is turned on once; _isReadyGoal latches afterwards.
			if (_isReadyGoal)
				return;

			if (IsAllCatsGet ()) {
				_door.GetComponent<ExEventStarter> ().SwitchOn ();
				_isReadyGoal = true;
			}
		}

		#endregion

		private void SetKeys ()
		{
			GameObject[] keys = GameObject.FindGameObjectsWithTag (Enums.TagNames.GoalKey.ToString ());
			_keys = new List<GameObject> ();
			foreach (GameObject key in keys) {
				_keys.Add (key);
			}
		}

		private void SetGoal ()
		{
			GameObject[] doors = GameObject.FindGameObjectsWithTag (Enums.TagNames.Goal.ToString ());
			// More than one goal-tagged object is rejected with an exception.
			if (doors.Length > 1) {
				throw new UnityException ("Goal Num Error");
			}

			_door = GameObject.FindGameObjectWithTag (Enums.TagNames.Goal.ToString ());
		}

		private void RelationKeyAndKittens ()
		{
			int num = _cats.Count;
			// Cats and keys must match in count; pairing follows list order, which depends on
			// registration order and on the order FindGameObjectsWithTag returns.
			if (num != _keys.Count) {
				throw new UnityException ();
			}

			for (int i = 0; i < num; i++) {
				_cats [i].SetKey (_keys [i].GetComponent<ExEventStarter> ());
			}
		}

		private IEnumerator CroutineCreateCat (int catNo)
		{
			yield return new WaitForSeconds (_createInterval * catNo);
			GoalCat cat = (GoalCat)Instantiate (_goalCats [catNo]);
			// The spawned cat is placed at the path's first point, shifted by its own offsetZ.
			Vector3[] path = iTweenPath.GetPath (_pathName);
			if (path != null && cat != null) {
				Vector3 newPos = path [0];
				newPos.z += cat.offsetZ;
				cat.transform.position = newPos;
			}

			yield return 0;
		}
	}
}
