using UnityEngine;

namespace Common
{
	// The base of the three scene managers.
	public abstract class MyManager : Library.ManagerBase {

		// The JukeBox's clip numbers.
		public enum MusicList { opening }

		/// <summary>
		/// Looked up again on every use, never cached.
		/// </summary>
		public GlobalManager globalMan { get { return GlobalManager.GetInstance(); } }

		public virtual void Move(Enums.Shenes shene)
		{
			MoveSheneByStr(shene.ToString());
		}

		public int GetAreaNo()
		{
			return globalMan.localData.areaNo;
		}

		public int GetStageNo()
		{
			return globalMan.localData.stageNo;
		}

		public bool IsClear(int area, int stage)
		{
			return globalMan.IsClear(area, stage);
		}

		public bool IsSoundEnable()
		{
			return globalMan.IsSoundEnable();
		}

		public bool IsMusicPlaying()
		{
			return globalMan.jukeBox.IsPlaying();
		}

		public void FadePlayMusic(MusicList music)
		{
			// The enum value is the JukeBox clip index: opening, 0, is the opening clip, the only
			// one Title gives it.
			globalMan.jukeBox.FadePlay((int)music);
		}

		public void FadeStopMusic()
		{
			globalMan.jukeBox.FadeStop();
		}
	}
}
