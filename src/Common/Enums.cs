namespace Common
{
	public class Enums {
		// The names are the scene names that Move loads.
		public enum Shenes { Title, StageSelect, Game }
		// Tags of the goal keys and the door in the game scene.
		public enum TagNames { GoalKey, Goal }
	}
}
