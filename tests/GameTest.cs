using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts a fresh world with fresh saved data, and builds the objects a scene would hold
/// with the engine stand-in. Time runs through the frame loop; a script's exception fails the test.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		PlayerPrefs.UseFile(Path.Combine(Path.GetTempPath(), "petsim-tests-playerprefs.json"));
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		UserPrefs.Load();
		Variables.Reset();
		Variables.rateCount = 0;
		Variables.neverRateUs = false;
		UnityEngine.Random.InitState(7);
	}

	protected static void Run(float seconds)
	{
		Engine.Run(seconds);
		if (Engine.Errors.Count > 0) throw new Exception("a script threw", Engine.Errors[0]);
	}

	protected static void Frame() { Run(1f / 60); }

	protected static bool Printed(string text) { return Engine.Output.Any(line => line.Contains(text)); }

	protected static GameObject Make(string name, string tag = "Untagged", params Type[] components)
	{
		GameObject go = new GameObject(name) { tag = tag };
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>An object whose fields are set before it wakes, as a scene's are.</summary>
	protected static GameObject Inactive(string name, string tag, params Type[] components)
	{
		GameObject go = Make(name, tag);
		go.SetActive(false);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>A child at the given path below the parent, made with the objects on the way.</summary>
	protected static GameObject Child(GameObject parent, string path, string tag = "Untagged", params Type[] components)
	{
		int slash = path.LastIndexOf('/');
		if (slash >= 0)
		{
			Transform existing = parent.transform.Find(path.Substring(0, slash));
			parent = existing ? existing.gameObject : Child(parent, path.Substring(0, slash));
		}
		GameObject go = new GameObject(path.Substring(slash + 1)) { tag = tag };
		go.transform.SetParent(parent.transform, false);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>An object kept for Resources.Load, as a prefab in the project is.</summary>
	protected static GameObject Prefab(string path, string tag = "Untagged", params Type[] components)
	{
		GameObject go = new GameObject(path.Substring(path.LastIndexOf('/') + 1)) { tag = tag };
		Resources.Register(path, go);
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	protected static Text Label(string tag) { return Make(tag, tag, typeof(Text)).GetComponent<Text>(); }

	protected static T Get<T>(string tag) { return GameObject.FindWithTag(tag).GetComponent<T>(); }

	protected static string Banner { get { return Get<Text>("lbl_EventDescription").text; } }

	/// <summary>Whether the backdrop behind the pop-ups shows.</summary>
	protected static bool Backdrop { get { return SubMenuManager.Instance.transform.Find("SubMenuBackground(Clone)").gameObject.activeSelf; } }

	protected static bool Shown(string tag) { return Get<CanvasGroup>(tag).alpha == 1; }

	protected static void Enter(GameObject trigger, GameObject other) { Engine.TriggerEnter(trigger, other); }
	protected static void Exit(GameObject trigger, GameObject other) { Engine.TriggerExit(trigger, other); }
	protected static void Hit(GameObject a, GameObject b) { Engine.Collide(a, b); }

	protected GameObject manager, pet;

	/// <summary>
	/// A level as the game's scenes hold one: the sound system, the HUD, the camera that brings in
	/// the chosen pet ("Player/DogN" prefab, tagged Player) and the Manager object with the level
	/// scripts. The game is in GAMEPLAY, as after the loading screen.
	/// </summary>
	protected void Level(Type petController = null, string petName = "Player/Dog1", Action<ObjectsResetManager> resets = null, Action<GameObject> petSetup = null)
	{
		Host.BuildSoundManager();
		foreach (string tag in new[] { "lbl_CoinsHUD", "lbl_GemsHUD", "lbl_PointsHUD", "lbl_HintCount", "lbl_TimeHUD", "lbl_EventDescription" })
			Label(tag);
		Make("bg_Time", "bg_Time", typeof(CanvasGroup));
		Make("btn_Hint", "btn_Hint", typeof(CanvasGroup), typeof(HintBtnScript));
		Make("btn_Trigger", "TriggerSensitive", typeof(CanvasGroup), typeof(Image), typeof(Button));
		Child(Child(Make("Hud", "Hud"), "TopCenter"), "bg_Event", "bg_Event", typeof(CanvasGroup));
		Make("Referrer", "Referrer", typeof(ReferenceScript)).GetComponent<ReferenceScript>().sprites =
			new[] { new Sprite("sleep-up"), new Sprite("sleep-p"), new Sprite("eat-up") };
		Make("Joystick", "Joystick", typeof(EasyMobileJoystick));
		Child(Make("AlignedArrow", "AlignedArrow"), "ArrowMesh", "Untagged", typeof(MeshRenderer));
		Make("ChallengeAreas", "ChallengeAreas");
		GameObject positions = Make("CameraPositions", "CameraPositions");
		for (int i = 1; i <= 5; i++) Child(positions, "CameraPosition" + i).transform.position = new Vector3(i, 2, 0);

		GameObject prefab = Prefab(petName, "Player", typeof(Animator), typeof(Rigidbody), typeof(BoxCollider), petController ?? typeof(Cat1Controller));
		Child(prefab, "EmptyBody");
		Child(prefab, "LookHere");
		if (petSetup != null) petSetup(prefab);
		Make("Main Camera", "MainCamera", typeof(Camera), typeof(SmoothFollow));
		pet = GameObject.FindWithTag("Player");

		QuestPrefabs();
		manager = Make("Manager", "Manager");
		manager.SetActive(false);
		ObjectsResetManager reset = manager.AddComponent<ObjectsResetManager>();
		foreach (System.Reflection.FieldInfo f in typeof(ObjectsResetManager).GetFields()) f.SetValue(reset, new Transform[0]);
		if (resets != null) resets(reset);
		foreach (Type t in new[] { typeof(EventHandler), typeof(CameraPositionManager), typeof(PauseResume), typeof(ArrowController),
			typeof(ChallengeManager), typeof(ChallengeManagerInterface), typeof(ScoreEventManager), typeof(AnimatorManager) })
			manager.AddComponent(t);
		manager.SetActive(true);
		GameManager.Instance.ChangeState(GameManager.GameState.GAMEPLAY);
		Frame();
	}

	/// <summary>The quest panel, the countdown and the quest-complete pop-up.</summary>
	static void QuestPrefabs()
	{
		GameObject panel = Prefab("uGUIMenus/QuestPickPanel", "QuestPickPanel", typeof(QuestPanelCalloutController));
		GameObject box = Child(panel, "Container");
		Child(box, "btn_No", "Untagged", typeof(CanvasGroup), typeof(QuestPanelCalloutController));
		Child(box, "btn_Yes", "Untagged", typeof(CanvasGroup), typeof(QuestPanelCalloutController));
		Child(box, "lbl_QuestHeading", "Untagged", typeof(Text));
		Child(box, "lbl_QuestDescription", "lbl_QuestDescription", typeof(Text));
		Child(panel, "Camera").SetActive(false);

		GameObject counter = Prefab("uGUIMenus/ChallengeStartCounter", "ChallengeStartCounter", typeof(ChallengeStartCounterScript));
		for (int i = 3; i >= 0; i--) Child(counter, "Count" + i, "Untagged", typeof(Animator), typeof(CanvasGroup));

		GameObject complete = Prefab("uGUIMenus/QuestComplete", "QuestComplete");
		GameObject content = Child(complete, "Panel");
		Child(content, "lbl_Score", "Untagged", typeof(Text));
		Child(Child(content, "coins"), "Amount", "Untagged", typeof(Text));
		Child(Child(content, "gems"), "Amount", "Untagged", typeof(Text));
		Child(content, "img_Share", "Untagged", typeof(CanvasGroup));
		foreach (string button in new[] { "btn_Next", "btn_Restart", "btn_Home", "btn_Facebook", "btn_Everyplay" })
			Child(content, button, "Untagged", typeof(CanvasGroup), typeof(QuestCompleteListener));
	}

	/// <summary>Starts the quest of an area at the given objective, as the countdown does.</summary>
	protected static void StartQuest(int area, int objective)
	{
		typeof(UserPrefs).GetField("currentChallenge" + (area + 1)).SetValue(null, objective);
		Variables.areaID = area;
		SingletonForScripts<ChallengeManager>.Instance.hideChallenges();
		SingletonForScripts<ChallengeManager>.Instance.startLocationChallenge(area);
	}

	/// <summary>The quest ended well: the timer stopped and the completion was reported.</summary>
	protected static void AssertCompleted(int area, int objective)
	{
		Assert.False(Variables.isChallengeOn);
		Assert.True(Variables.questSuccessful);
		Assert.Equal(0, Get<CanvasGroup>("bg_Time").alpha);
		Assert.True(Printed("GAProgressionStatusComplete Indoor/" + (area + 1) + "/" + (objective + 1)) || Printed("GAProgressionStatusComplete Outdoor/" + (area + 1) + "/" + (objective + 1)));
	}

	/// <summary>A rat in its hole, with three waypoints to run along.</summary>
	protected static GameObject Rat()
	{
		GameObject rat = Inactive("Rat", "Rat", typeof(BoxCollider), typeof(Rigidbody), typeof(Animator), typeof(AudioSource), typeof(MouseController));
		Child(rat, "Rat_", "Untagged", typeof(SkinnedMeshRenderer));
		GameObject[] path = { Make("RatPoint1"), Make("RatPoint2"), Make("RatPoint3") };
		for (int i = 0; i < path.Length; i++) path[i].transform.position = new Vector3(5 * (i + 1), 0, 0);
		rat.GetComponent<MouseController>().mouseWayPoints = path;
		rat.SetActive(true);
		return rat;
	}
}
