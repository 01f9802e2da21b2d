/// <summary>
/// The quest tables, indexed [area][objective] in the order of ChallengeManager.loadChallenge, and
/// the loading screen's tips. Area 7 has no objectives.
/// </summary>
public static class Constants {

	/// <summary>
	/// Eight areas, rows 0 to 7. Every quest table here has the same row lengths (6, 4, 4, 4, 3, 3,
	/// 12, 0), so one [area][objective] pair indexes them all: area 4, objective 2 is the puppy
	/// race, with 120 seconds, 150 coins, 3 gems and 300 points. The arrow targets are object names
	/// used as they stand.
	/// </summary>
	public static readonly string[][] CHALLENGE_DESCRIPTION = {
		new string[] { "Find today's newspaper.", "Turn on the tap.", "Find the car keys.", "Play the piano.",
			"Take a nap in your basket.", "Eat from your bowl." },
		new string[] { "Sniff the coffee jar.", "Switch on the heater.", "Knock the TV to the floor.", "Knock the green robot over." },
		new string[] { "Take a shower.", "Start the washing machine.", "Break four vases.", "Jump off the speaker three times." },
		new string[] { "Water the plants.", "Switch on the lamp.", "Dig in the dustbin.", "Tease the boy twice." },
		new string[] { "Bring the meat to the puppy.", "Fetch the ball for the puppy.", "Race the puppy to the finish." },
		new string[] { "Hit two balls for the kitten.", "Find the kitten's toy.", "Catch the rat." },
		new string[] { "Dig in the dustbin.", "Water the plants.", "Switch on the lamp.", "Start the fountain.",
			"Run to the garden gate.", "Run to the fire hydrant.", "Run to the letterbox.", "Run to the big dustbin.",
			"Run to the bench.", "Run to the swings.", "Run to the see-saw.", "Run to the merry-go-round." },
		new string[] { }
	};

	/// <summary>The name of the object the hint arrow points at.</summary>
	public static readonly string[][] ARROW_TARGETS = {
		new string[] { "NewsPaper", "Tap", "CarKeys", "Piano", "SleepingBasket", "FoodBowl" },
		new string[] { "CoffeeJar", "Heater", "TV", "17" },
		new string[] { "Shower", "WashingMachine", "6", "18" },
		new string[] { "WaterPlants", "Lamp", "Dustbin", "Boy" },
		new string[] { "9", "10", "Puppy" },
		new string[] { "12", "13", "Rat" },
		new string[] { "Dustbin", "WaterPlants", "Lamp", "Fountain", "801", "802", "803", "804", "805", "806", "807", "808" },
		new string[] { }
	};

	/// <summary>Seconds to complete each objective.</summary>
	public static readonly int[][] CHALLENGE_TIMER = {
		new int[] { 60, 60, 90, 60, 60, 60 },
		new int[] { 60, 60, 90, 90 },
		new int[] { 60, 60, 120, 90 },
		new int[] { 60, 60, 60, 90 },
		new int[] { 120, 90, 120 },
		new int[] { 90, 90, 120 },
		new int[] { 60, 60, 60, 60, 45, 45, 45, 45, 45, 45, 45, 45 },
		new int[] { }
	};

	/// <summary>
	/// Coin rewards, with the same row lengths. Row 7 is empty here as well, so no objective index
	/// is valid in area 7.
	/// </summary>
	public static readonly int[][] CHALLENGE_COINS = {
		new int[] { 50, 50, 75, 50, 50, 50 },
		new int[] { 50, 50, 75, 75 },
		new int[] { 50, 50, 100, 75 },
		new int[] { 50, 50, 50, 75 },
		new int[] { 100, 75, 150 },
		new int[] { 75, 75, 100 },
		new int[] { 50, 50, 50, 50, 40, 40, 40, 40, 40, 40, 40, 40 },
		new int[] { }
	};

	/// <summary>
	/// Gems from 1 to 3 per objective; only [4][2], the puppy race, and [5][2], the rat, give 3.
	/// </summary>
	public static readonly int[][] CHALLENGE_GEMS = {
		new int[] { 1, 1, 2, 1, 1, 1 },
		new int[] { 1, 1, 2, 2 },
		new int[] { 1, 1, 2, 2 },
		new int[] { 1, 1, 1, 2 },
		new int[] { 2, 2, 3 },
		new int[] { 2, 2, 3 },
		new int[] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 },
		new int[] { }
	};

	/// <summary>
	/// In every cell the score is twice the coins in CHALLENGE_COINS at the same index, for example
	/// 75 coins and 150 points. An edit to one table should keep that ratio.
	/// </summary>
	public static readonly int[][] CHALLENGE_SCORES = {
		new int[] { 100, 100, 150, 100, 100, 100 },
		new int[] { 100, 100, 150, 150 },
		new int[] { 100, 100, 200, 150 },
		new int[] { 100, 100, 100, 150 },
		new int[] { 200, 150, 300 },
		new int[] { 150, 150, 200 },
		new int[] { 100, 100, 100, 100, 80, 80, 80, 80, 80, 80, 80, 80 },
		new int[] { }
	};

	/// <summary>
	/// A flat list of six tips, indexes 0 to 5, not indexed by area.
	/// </summary>
	public static readonly string[] TIPS = {
		"Tip: Walk into a glowing area to pick up a quest.",
		"Tip: Stuck on a quest? A hint shows an arrow to what you need.",
		"Tip: Coins and gems are hidden all over the house and the garden.",
		"Tip: Swat things off the shelves for bonus points.",
		"Tip: Press the action button near the tap, the lamp or your basket.",
		"Tip: Trade two gems for three hints in the hint menu."
	};
}
