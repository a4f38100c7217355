/// <summary>
/// Static state shared by scripts and kept across scene loads: the chosen level and car, checkpoint
/// progress, zone flags, driving inputs and the camera view index. reset clears the values for a
/// single run at level start. It leaves LevelCounter, CarId, MaxLevels, soundsEnabled and addcount
/// untouched, so the player's selections survive restarts.
/// </summary>
public class StaticVariables {
	/// <summary>
	/// Gameplay sets one when its timed zone completes and clears each flag on exiting the matching
	/// tag; all four true means a win.
	/// </summary>
	public static bool one;
	public static bool two;
	public static bool three;
	public static bool four;
	public static bool soundsEnabled = true;

		public static int LevelCounter; // 1-10
		/// <summary>
		/// This is the index of the active marker in ParkingActivation.Parkings. Gameplay
		/// increments it on each "Park" pickup.
		/// </summary>
		public static int ParkingCounter;
		public static float HandBrake;
		public static bool GameSuccess;
		public static bool LevelEnd;
		public static float Reverse;
		public static float Speed;
		public static float LeftRight;
		public static bool ExitNow;
		public static int Count;
		public static int Target;
		public static int MaxLevels = 10;
		public static int CarId = 1;
		public static int camviewcount;
	public static int addcount;
	public static void reset()
		{
			StaticVariables.GameSuccess = false;
			StaticVariables.HandBrake = 0;
			StaticVariables.Speed = 0;
			StaticVariables.LevelEnd = false;
			StaticVariables.Reverse = 0;
			StaticVariables.LeftRight = 0;
			StaticVariables.ExitNow = false;
			ParkingCounter = 0;
			Count = 0;
			Target = 0;
			one = false;
			two = false;
			three = false;
			four = false;
			camviewcount = 0;
			
		}
}
