namespace Common
{
	// The area and stage that the player chose, kept in memory for the run.
	public class LocalData {
		public int areaNo { get; private set; }
		public int stageNo { get; private set; }

		public void SetAreaNo(int no)
		{
			areaNo = no;
		}

		public void SetStageNo(int no)
		{
			stageNo = no;
		}
	}
}
