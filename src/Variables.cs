using UnityEngine;

/// <summary>
/// The run-time flags and counters of a play session. Reset restores their defaults before a scene
/// reloads; the rate prompt's count and choice last for the whole session.
/// </summary>
public static class Variables {

	// Outfit slots, one per entry of Cat's unlocked arrays.
	public static int totalHats, totalGlasses, totalShoes;
	public static bool isHatOn, isGlassesOn, isShoesOn;

	// Movement and camera.
	public static bool canJump, canMove, isPaused;
	public static float cameraDistance, cameraHeight;

	// Where the pet stands: the context button's areas and the appliance it would run.
	public static GameObject currTap;
	public static bool isSleepArea, isEatArea1, isEatArea2, isTapOn, isWashingMacOn, isFountainOn, isBathOn, isPianoPlay,
		isWaterPlants, isCarStart, isHeaterOn, isLightOn, isSpawnPos1, isSpawnPos2, envSwitch, isMerryGoRoundArea,
		isBigSwingArea, isSmallSwingArea, isLawnMowerArea, isMouseHoleArea, isDogArea, isKittenArea, isOutside, inLawn;

	// Quests.
	public static int areaID, currentChallengeArea, selectedChallengeID, currSelectionIndex;
	public static bool isChallengeOn, isChallenge1On, isChallenge2On, isChallenge3On, isChallenge4On, isChallenge5On,
		isChallenge6On, isChallenge7On, isChallenge8On, questSuccessful, hintActive;
	public static int totalBallsHit, totalFallenBooks, totalVaseBroken, totalJumpsOnSpeaker, totalSeeSawJumpedinOrder,
		totalTimesDistrubedBoy;
	public static bool isMeatPicked, isReachedFootball, mouseChaseStarted, isRacePlayerWin, isRaceDogWin;

	// Collectibles picked up in this level, and the last package bought.
	public static int bronzeCoinsCollected, goldCoinsCollected, platinumCoinsCollected, gemsCollected;
	public static int currentPackageCoins, currentPackageGems;

	// ScoreEventManager's banner counters and once-only flags.
	public static int eventBooksDropped, eventGlassesBroke, eventBallsHit, eventPlatesDropped, eventVaseBroken,
		eventTimesMGRSpun, eventTimesScareChicken, eventTimesSteakSmelled;
	public static bool eventInterruptDance, eventCatchRat, eventLoseRat, eventGetAwayCat, eventHiddentCat, eventSpinMGR,
		eventSwing, eventLawnMower, eventDogHouseSneak, eventSandInFeet;

	// The rate prompt: returns to the menu from the pause menu, and the player's choice.
	public static int rateCount;
	public static bool neverRateUs;

	static Variables() {
		Reset();
	}

	public static void Reset() {
		totalHats = 6; totalGlasses = 5; totalShoes = 5;
		isHatOn = isGlassesOn = isShoesOn = true;

		canJump = canMove = true;
		isPaused = false;
		cameraDistance = 0.7f;
		cameraHeight = 8.5f;

		currTap = null;
		isSleepArea = isEatArea1 = isEatArea2 = isTapOn = isWashingMacOn = isFountainOn = isBathOn = isPianoPlay = false;
		isWaterPlants = isCarStart = isHeaterOn = isLightOn = isSpawnPos1 = isSpawnPos2 = envSwitch = isMerryGoRoundArea = false;
		isBigSwingArea = isSmallSwingArea = isLawnMowerArea = isMouseHoleArea = isDogArea = isKittenArea = isOutside = inLawn = false;

		areaID = currentChallengeArea = selectedChallengeID = currSelectionIndex = 0;
		isChallengeOn = isChallenge1On = isChallenge2On = isChallenge3On = isChallenge4On = isChallenge5On = false;
		isChallenge6On = isChallenge7On = isChallenge8On = hintActive = false;
		questSuccessful = true;
		totalBallsHit = totalFallenBooks = totalVaseBroken = totalJumpsOnSpeaker = totalSeeSawJumpedinOrder = totalTimesDistrubedBoy = 0;
		isMeatPicked = isReachedFootball = mouseChaseStarted = isRacePlayerWin = isRaceDogWin = false;

		bronzeCoinsCollected = goldCoinsCollected = platinumCoinsCollected = gemsCollected = 0;
		currentPackageCoins = currentPackageGems = 0;

		eventBooksDropped = eventGlassesBroke = eventBallsHit = eventPlatesDropped = eventVaseBroken = 0;
		eventTimesMGRSpun = eventTimesScareChicken = eventTimesSteakSmelled = 0;
		eventInterruptDance = eventCatchRat = eventLoseRat = eventGetAwayCat = eventHiddentCat = eventSpinMGR = false;
		eventSwing = eventLawnMower = eventDogHouseSneak = eventSandInFeet = false;
	}
}
