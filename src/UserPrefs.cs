/*
 * Keeps the saved settings and progress in static fields that the game reads and changes directly;
 * nothing is written until Save runs. The static constructor calls Load, so the first use of any
 * member fills each field except isAmazonBuild from PlayerPrefs, with first-start defaults where a
 * key is missing. Save writes those same fields back and flushes, so a caller changing several
 * values can save once. Flags are stored as 0 or 1, flag arrays as strings of 0s and 1s, and the
 * pet list as XML.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// The player's saved settings and progress. Load reads them from PlayerPrefs, with the defaults
/// of a first start, and Save writes them all back; catData is stored as XML.
/// </summary>
public static class UserPrefs {

	/// <summary>One pet for each player prefab, "Player/Dog1" to "Player/Dog9".</summary>
	private const int totalPets = 9;

	/// <summary>
	/// Neither loaded nor saved, so it keeps this initial value every run.
	/// </summary>
	public static bool isAmazonBuild = false;

	public static bool isSound;
	public static bool isMusic;
	/// <summary>The settings toggle for gameplay recording.</summary>
	public static bool recordEnabled;
	/// <summary>
	/// Defaults to 2 on a first start.
	/// </summary>
	public static int accelerometerFactor;
	public static int currentCameraControl;

	public static int totalCoins;
	public static int totalGems;
	public static int totalScore;
	/// <summary>
	/// A first start grants 3 hints.
	/// </summary>
	public static int hints;

	public static int playerID;
	/// <summary>
	/// Both currentPlayer and currentEpisode default to 1 rather than 0.
	/// </summary>
	public static int currentPlayer;
	public static int currentEpisode;
	/// <summary>
	/// Nine entries, one per pet. Load forces entry 0 to true, so the first pet is unlocked even if
	/// it was saved as locked.
	/// </summary>
	public static bool[] playerUnlockArray;
	public static List<Cat> catData;

	public static int currentChallenge1;
	public static int currentChallenge2;
	public static int currentChallenge3;
	public static int currentChallenge4;
	public static int currentChallenge5;
	public static int currentChallenge6;
	public static int currentChallenge7;
	public static int currentChallenge8;
	/// <summary>
	/// Eight flags, all false on a first start.
	/// </summary>
	public static bool[] randomizeLocationChallenge;

	public static int tutorialLevel;
	public static bool tutorialDone;

	public static bool gemAwardedOnTwitterShare;
	public static bool isFbFan;
	public static bool isTwitterAnnouncer;
	public static bool isGoogleSignedIn;
	public static bool isRatesUS;
	public static bool isIgnoreAds;
	/// <summary>
	/// Defaults to true, unlike the other flags.
	/// </summary>
	public static bool hiddenRabbit;

	/// <summary>The recording paths read this; it is the settings toggle.</summary>
	public static bool canRecord {
		get { return recordEnabled; }
	}

	/// <summary>
	/// Runs once, before the first use of any member, so readers never see the fields unset.
	/// </summary>
	static UserPrefs() {
		Load();
	}

	/// <summary>
	/// Can be called again to drop unsaved changes and reread every saved value.
	/// </summary>
	public static void Load() {
		isSound = GetBool("isSound", true);
		isMusic = GetBool("isMusic", true);
		recordEnabled = GetBool("recordEnabled", false);
		accelerometerFactor = PlayerPrefs.GetInt("accelerometerFactor", 2);
		currentCameraControl = PlayerPrefs.GetInt("currentCameraControl", 0);

		totalCoins = PlayerPrefs.GetInt("totalCoins", 0);
		totalGems = PlayerPrefs.GetInt("totalGems", 0);
		totalScore = PlayerPrefs.GetInt("totalScore", 0);
		hints = PlayerPrefs.GetInt("hints", 3);

		playerID = PlayerPrefs.GetInt("playerID", 0);
		currentPlayer = PlayerPrefs.GetInt("currentPlayer", 1);
		currentEpisode = PlayerPrefs.GetInt("currentEpisode", 1);
		playerUnlockArray = GetBools("playerUnlockArray", totalPets);
		playerUnlockArray[0] = true;
		catData = LoadCats();

		currentChallenge1 = PlayerPrefs.GetInt("currentChallenge1", 0);
		currentChallenge2 = PlayerPrefs.GetInt("currentChallenge2", 0);
		currentChallenge3 = PlayerPrefs.GetInt("currentChallenge3", 0);
		currentChallenge4 = PlayerPrefs.GetInt("currentChallenge4", 0);
		currentChallenge5 = PlayerPrefs.GetInt("currentChallenge5", 0);
		currentChallenge6 = PlayerPrefs.GetInt("currentChallenge6", 0);
		currentChallenge7 = PlayerPrefs.GetInt("currentChallenge7", 0);
		currentChallenge8 = PlayerPrefs.GetInt("currentChallenge8", 0);
		randomizeLocationChallenge = GetBools("randomizeLocationChallenge", 8);

		tutorialLevel = PlayerPrefs.GetInt("tutorialLevel", 0);
		tutorialDone = GetBool("tutorialDone", false);

		gemAwardedOnTwitterShare = GetBool("gemAwardedOnTwitterShare", false);
		isFbFan = GetBool("isFbFan", false);
		isTwitterAnnouncer = GetBool("isTwitterAnnouncer", false);
		isGoogleSignedIn = GetBool("isGoogleSignedIn", false);
		isRatesUS = GetBool("isRatesUS", false);
		isIgnoreAds = GetBool("isIgnoreAds", false);
		hiddenRabbit = GetBool("hiddenRabbit", true);
	}

	public static void Save() {
		SetBool("isSound", isSound);
		SetBool("isMusic", isMusic);
		SetBool("recordEnabled", recordEnabled);
		PlayerPrefs.SetInt("accelerometerFactor", accelerometerFactor);
		PlayerPrefs.SetInt("currentCameraControl", currentCameraControl);

		PlayerPrefs.SetInt("totalCoins", totalCoins);
		PlayerPrefs.SetInt("totalGems", totalGems);
		PlayerPrefs.SetInt("totalScore", totalScore);
		PlayerPrefs.SetInt("hints", hints);

		PlayerPrefs.SetInt("playerID", playerID);
		PlayerPrefs.SetInt("currentPlayer", currentPlayer);
		PlayerPrefs.SetInt("currentEpisode", currentEpisode);
		SetBools("playerUnlockArray", playerUnlockArray);
		StringWriter xml = new StringWriter();
		// The pets are wrapped in CatSerializer, stored as one XML string under catData, and read
		// back by LoadCats.
		new XmlSerializer(typeof(CatSerializer)).Serialize(xml, new CatSerializer(catData));
		PlayerPrefs.SetString("catData", xml.ToString());

		PlayerPrefs.SetInt("currentChallenge1", currentChallenge1);
		PlayerPrefs.SetInt("currentChallenge2", currentChallenge2);
		PlayerPrefs.SetInt("currentChallenge3", currentChallenge3);
		PlayerPrefs.SetInt("currentChallenge4", currentChallenge4);
		PlayerPrefs.SetInt("currentChallenge5", currentChallenge5);
		PlayerPrefs.SetInt("currentChallenge6", currentChallenge6);
		PlayerPrefs.SetInt("currentChallenge7", currentChallenge7);
		PlayerPrefs.SetInt("currentChallenge8", currentChallenge8);
		SetBools("randomizeLocationChallenge", randomizeLocationChallenge);

		PlayerPrefs.SetInt("tutorialLevel", tutorialLevel);
		SetBool("tutorialDone", tutorialDone);

		SetBool("gemAwardedOnTwitterShare", gemAwardedOnTwitterShare);
		SetBool("isFbFan", isFbFan);
		SetBool("isTwitterAnnouncer", isTwitterAnnouncer);
		SetBool("isGoogleSignedIn", isGoogleSignedIn);
		SetBool("isRatesUS", isRatesUS);
		SetBool("isIgnoreAds", isIgnoreAds);
		SetBool("hiddenRabbit", hiddenRabbit);
		// The Set calls above only change PlayerPrefs in memory; this call writes them out.
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The saved pets, or on a first start one pet per prefab with the first one unlocked.
	/// </summary>
	static List<Cat> LoadCats() {
		string xml = PlayerPrefs.GetString("catData", "");
		// A missing key yields the empty default, which leads to the fresh pet list below.
		if (xml.Length > 0) {
			return ((CatSerializer)new XmlSerializer(typeof(CatSerializer)).Deserialize(new StringReader(xml))).catData;
		}
		List<Cat> cats = new List<Cat>();
		// Nine pets numbered 0 to 8, with only pet 0 unlocked.
		for (int i = 0; i < totalPets; i++) {
			Cat cat = new Cat();
			cat.catNo = i;
			cat.catUnlocked = i == 0;
			cats.Add(cat);
		}
		return cats;
	}

	static bool GetBool(string key, bool defaultValue) {
		// Any stored int other than 1 reads as false; a stored 2 is false.
		return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) == 1;
	}

	static void SetBool(string key, bool value) {
		PlayerPrefs.SetInt(key, value ? 1 : 0);
	}

	/// <summary>Flags are stored as a string of 0s and 1s.</summary>
	static bool[] GetBools(string key, int length) {
		string saved = PlayerPrefs.GetString(key, "");
		bool[] flags = new bool[length];
		// A shorter saved string leaves the rest false, and a longer one is cut. Any character but
		// '1' reads as false, so "101" with length 5 gives true, false, true, false, false.
		for (int i = 0; i < length && i < saved.Length; i++) {
			flags[i] = saved[i] == '1';
		}
		return flags;
	}

	static void SetBools(string key, bool[] flags) {
		string saved = "";
		// One character per flag, in order, so GetBools reads the same flags back.
		foreach (bool flag in flags) {
			saved += flag ? "1" : "0";
		}
		PlayerPrefs.SetString(key, saved);
	}
}
