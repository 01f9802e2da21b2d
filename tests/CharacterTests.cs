/*
 * Tests the characters that react to the pet, and the outfit the pet wears. Each test builds a
 * level with the GameTest helpers and places characters and waypoint objects. It then advances
 * time with Run and Frame and fires trigger and collision events. The checks cover animator flags,
 * banner text, saved data and quest completion. A character whose waypoints must be in place
 * before its scripts wake is made inactive, given its path, then activated.
 */
using UnityEngine;
using Xunit;

/// <summary>The people and animals reacting to the pet, and the outfit the pet wears.</summary>
public class CharacterTests : GameTest
{
	/// <summary>
	/// Makes one empty object per point, named with the prefix and its index, and places it there.
	/// For example, Path("Door", (0,0,2)) gives a single object "Door0" at z 2. The array keeps the
	/// order of the points, so it can serve directly as a character's waypoint list.
	/// </summary>
	static GameObject[] Path(string name, params Vector3[] points)
	{
		GameObject[] path = new GameObject[points.Length];
		for (int i = 0; i < points.Length; i++)
		{
			path[i] = Make(name + i);
			path[i].transform.position = points[i];
		}
		return path;
	}

	[Fact]
	public void PeopleReactToThePet()
	{
		Level();
		GameObject man = Make("Man", "Man", typeof(Animator), typeof(Rigidbody), typeof(ManController));
		// The girl is created inactive so her walk path is set before her scripts wake; the man
		// needs no path and starts active.
		GameObject girl = Inactive("Girl", "Girl", typeof(Animator), typeof(Rigidbody), typeof(GirlController));
		girl.GetComponent<GirlController>().walkPathWays = Path("Door", new Vector3(0, 0, 2));
		girl.SetActive(true);
		// Before any contact both rest in their idle poses: the man sitting, the girl dancing.
		Assert.True(man.GetComponent<Animator>().GetBool("IsSit") && girl.GetComponent<Animator>().GetBool("IsDance"));

		// The pet entering the man's trigger makes him panic and shows a banner; 2.1 seconds later
		// he is sitting again.
		Enter(man, pet);
		Assert.True(man.GetComponent<Animator>().GetBool("IsPanic"));
		Assert.Contains("SHOO DOG", Banner);
		Run(2.1f);
		Assert.True(man.GetComponent<Animator>().GetBool("IsSit"));

		// A collision with the pet excites the girl and plays her sound. She is walking 4 seconds
		// later and idle 8 seconds after that.
		Hit(girl, pet);
		Assert.True(girl.GetComponent<Animator>().GetBool("IsExcited"));
		Assert.Contains("NEW DANCER", Banner);
		Assert.True(Printed("sound: girl"));
		Run(4);
		Assert.True(girl.GetComponent<Animator>().GetBool("IsLocomotion"));
		Run(8);
		Assert.True(girl.GetComponent<Animator>().GetBool("IsIdle"));
		// She stops between 1.85 and 2.1 on z, which is at the single door waypoint at z 2.
		Assert.InRange(girl.transform.position.z, 1.85f, 2.1f);
	}

	[Fact]
	public void PuppyWandersTakesTheMeatAndFetchesTheBall()
	{
		Level();
		// The puppy is woken with Variables.isOutside set. After 10.5 seconds it is walking and
		// has moved toward positive x, where both its waypoints lie.
		Variables.isOutside = true;
		GameObject dog = Inactive("Puppy", "Puppy", typeof(Animator), typeof(Rigidbody), typeof(AudioSource), typeof(DogController));
		dog.GetComponent<DogController>().dogWayPoints = Path("DogPoint", new Vector3(5, 0, 0), new Vector3(5, 0, 5));
		dog.SetActive(true);
		Run(10.5f);
		Assert.True(dog.GetComponent<Animator>().GetBool("IsLocomotion"));
		Assert.True(dog.transform.position.x > 0);

		GameObject meat = Make("9", "Meat", typeof(BoxCollider), typeof(MeatController));
		// Child builds each missing bone on the way down the head chain and ends with a Mouth
		// object under the pet.
		Child(pet, "cu_puppy_spine/cu_puppy_spine1/cu_puppy_spine2/cu_puppy_neck0/cu_puppy_neck1/cu_puppy_head/cu_puppy_jaw/Mouth");
		Frame();
		StartQuest(4, 0);
		// With objective 0 of area 4 running, the meat enters the pet's trigger and then the puppy
		// reaches the pet. This completes the objective and destroys the meat, which Unity's
		// implicit bool then reports as false.
		Enter(meat, pet);
		Enter(dog, pet);
		Frame();
		AssertCompleted(4, 0);
		Assert.False(meat);
		Exit(dog, pet);

		StartQuest(4, 1);
		// The ball is a child named Ball, tagged Ball, under an object named "10"; the puppy
		// touching it completes objective 1.
		GameObject ball = Child(Make("10"), "Ball", "Ball");
		Enter(dog, ball);
		AssertCompleted(4, 1);
	}

	[Fact]
	public void PuppyRacesThePetAlongTheCheckpoints()
	{
		Level();
		// The 21 points lie along x, 3 apart: track[0] at 0 and track[20] at 60.
		Vector3[] points = new Vector3[21];
		for (int i = 0; i < points.Length; i++) points[i] = new Vector3(i * 3, 0, 0);
		GameObject[] track = Path("Track", points);
		// From index 4 on, each point gets a marker with a MeshRenderer, and index 20 gets the
		// finish marker instead of a checkpoint; indices 0 to 3 carry none.
		for (int i = 4; i < track.Length; i++)
			Child(track[i], i == track.Length - 1 ? "RaceFinishPoint" : "RaceCheckPoint", "Untagged", typeof(MeshRenderer));
		GameObject dog = Inactive("Puppy", "Puppy", typeof(Animator), typeof(Rigidbody), typeof(AudioSource), typeof(DogController));
		dog.GetComponent<DogController>().dogWayPoints = track;
		dog.SetActive(true);
		Frame();

		StartQuest(4, 2);
		Frame();
		// Starting objective 2 of area 4 adds a LookAtCameraBehaviour to the markers, checked here
		// on track[5].
		Assert.True(track[5].transform.Find("RaceCheckPoint").GetComponent<LookAtCameraBehaviour>());
		// After 3.1 seconds the READY banner is up and the pet has been placed at track[19]; one
		// more second brings GO.
		Run(3.1f);
		Assert.Contains("READY", Banner);
		Assert.Equal(track[19].transform.position, pet.transform.position);
		Run(1);
		Assert.Contains("GO", Banner);
		// The pet is moved through points 3 to 20, spending 0.05 seconds at each, so it touches
		// every checkpoint and then the finish in order.
		for (int i = 3; i < track.Length; i++)
		{
			pet.transform.position = track[i].transform.position;
			Run(0.05f);
		}
		Assert.True(Variables.isRacePlayerWin);
		Assert.Contains("YOU WON", Banner);
		AssertCompleted(4, 2);
		// One frame after the win the markers are hidden and their LookAtCameraBehaviour is
		// removed.
		Frame();
		Assert.False(track[5].transform.Find("RaceCheckPoint").GetComponent<MeshRenderer>().enabled);
		Assert.Null(track[5].transform.Find("RaceCheckPoint").GetComponent<LookAtCameraBehaviour>());
	}

	[Fact]
	public void KittenOffersItsQuestAndCountsTheBallsHit()
	{
		Level();
		GameObject kitten = Make("Kitten", "Kitten", typeof(Animator), typeof(AudioSource), typeof(KittenController));
		Child(kitten, "Canvas", "Untagged", typeof(UnityEngine.CanvasGroup));
		Frame();
		// The pet stands at x 3, so the kitten at the origin, turning toward it, faces exactly +x.
		pet.transform.position = new Vector3(3, 1, 0);
		Enter(kitten, pet);
		Frame();
		Assert.Equal(new Vector3(1, 0, 0), kitten.transform.forward);
		// Meeting the kitten sets area 5 and fills the quest panel's description; leaving its
		// trigger closes the panel.
		Assert.Equal(5, Variables.areaID);
		Assert.Equal("Hit two balls for the kitten.", Get<UnityEngine.UI.Text>("lbl_QuestDescription").text);
		Exit(kitten, pet);
		Frame();
		Assert.Null(GameObject.FindWithTag("QuestPickPanel"));

		StartQuest(5, 0);
		GameObject floor = Make("Floor", "Floor");
		GameObject[] balls = new GameObject[2];
		for (int i = 0; i < 2; i++)
		{
			// The two balls sit at x 1 and x 2, and each gets a forward velocity before it hits
			// the floor twice.
			balls[i] = Make("12", "Untagged", typeof(Rigidbody), typeof(BallController));
			balls[i].transform.position = new Vector3(i + 1, 0, 0);
		}
		// With a hint on, the arrow steps from one ball to the next; the last ball leaves none.
		manager.GetComponent<EventHandler>().OnHintClick();
		foreach (GameObject ball in balls)
		{
			ball.GetComponent<Rigidbody>().velocity = Vector3.forward;
			Hit(ball, floor);
			Hit(ball, floor);
		}
		// Engine.Errors is checked directly because Hit goes straight to Engine.Collide, without
		// the error check that Run makes.
		Assert.Empty(Engine.Errors);
		AssertCompleted(5, 0);
	}

	[Fact]
	public void RabbitLeavesItsBushOnceAndStaysOutAfterARestart()
	{
		Level();
		// The rabbit's path has two points: the bush at (3,0,0) and the open spot at (3,0,1).
		GameObject[] walk = Path("RabbitPoint", new Vector3(3, 0, 0), new Vector3(3, 0, 1));
		GameObject rabbit = Inactive("Rabbit", "Rabbit", typeof(Animator), typeof(Rigidbody), typeof(RabbitController));
		rabbit.GetComponent<RabbitController>().rabbitWalkPath = walk;
		rabbit.SetActive(true);
		Assert.Equal(walk[0].transform.position, rabbit.transform.position);

		// With objective 1 of area 3 on, the pet's touch makes the rabbit hop. After 3 seconds it
		// is idle within 0.5 of the second point, and hiddenRabbit is saved as 0.
		StartQuest(3, 1);
		Enter(rabbit, pet);
		Frame();
		Assert.True(rabbit.GetComponent<Animator>().GetBool("IsHop"));
		Run(3);
		Assert.True(rabbit.GetComponent<Animator>().GetBool("IsIdle"));
		Assert.InRange(Vector3.Distance(walk[1].transform.position, rabbit.transform.position), 0, 0.5f);
		Assert.Equal(0, PlayerPrefs.GetInt("hiddenRabbit"));

		// A second rabbit, made as after a restart, starts at the second point instead of the
		// bush, following the saved value.
		GameObject again = Inactive("Rabbit", "Rabbit", typeof(Animator), typeof(Rigidbody), typeof(RabbitController));
		again.GetComponent<RabbitController>().rabbitWalkPath = walk;
		again.SetActive(true);
		Assert.Equal(walk[1].transform.position, again.transform.position);
	}

	[Fact]
	public void RatEscapesAtTheEndOfItsRun()
	{
		Level();
		GameObject rat = Rat();
		// The rat's waypoints are pulled in to x 0.5, 1 and 2 so its run ends within 3 seconds.
		rat.GetComponent<MouseController>().mouseWayPoints[0].transform.position = new Vector3(0.5f, 0, 0);
		rat.GetComponent<MouseController>().mouseWayPoints[1].transform.position = new Vector3(1, 0, 0);
		rat.GetComponent<MouseController>().mouseWayPoints[2].transform.position = new Vector3(2, 0, 0);
		Frame();
		// home is where the rat stands after its first frame. When the mouse wins, no score is
		// paid, no death effect shows, and the rat is back at home with its animator off.
		Vector3 home = rat.transform.position;
		rat.GetComponent<MouseController>().startMouseRun();
		Run(3);
		Assert.Contains("MOUSE WON", Banner);
		Assert.Equal(0, UserPrefs.totalScore);
		Assert.False(Printed("RatDeathEffect"));
		Assert.Equal(home, rat.transform.position);
		Assert.False(rat.GetComponent<Animator>().enabled);
	}

	[Fact]
	public void PetWearsTheOutfitSavedInCatData()
	{
		// The chosen outfit is hat 2, glasses 1 and shoes 3, each unlocked and saved before the
		// level is built.
		Cat cat = UserPrefs.catData[0];
		cat.currHat = 2; cat.unlockedHats[2] = true;
		cat.currGlasses = 1; cat.unlockedGlasses[1] = true;
		cat.currShoes = 3; cat.unlockedShoes[3] = true;
		UserPrefs.Save();
		// The expected pieces, PCap and HeartGlasses, are at indices 2 and 1 of these arrays,
		// matching currHat and currGlasses; each foot has one shoe mesh.
		string[] hats = { "DegreeCap", "Helmet", "PCap" }, glasses = { "CircleGlasses", "HeartGlasses" };
		string[] feet = { "RL", "RR", "FL", "FR" };
		// Creates each named piece at path under root with its renderer disabled, so only the
		// pieces an outfit script enables show.
		System.Action<GameObject, string, string[]> pieces = (root, path, names) =>
		{
			foreach (string name in names) Child(root, path + name, "Untagged", typeof(MeshRenderer)).GetComponent<MeshRenderer>().enabled = false;
		};

		// The cute cat's controller and containers go on the prefab before the level instantiates
		// it, so the spawned pet carries them.
		Level(petSetup: prefab =>
		{
			CuteCatOutfitController outfit = prefab.AddComponent<CuteCatOutfitController>();
			pieces(prefab, "Hats/", hats);
			pieces(prefab, "Glasses/", glasses);
			foreach (string foot in feet) pieces(prefab, "Shoes" + foot + "/", new[] { "Moza" + foot });
			outfit.hatContainer = prefab.transform.Find("Hats");
			outfit.glassesContainer = prefab.transform.Find("Glasses");
			outfit.rearLeftShoeContainer = prefab.transform.Find("ShoesRL");
			outfit.rearRightShoeContainer = prefab.transform.Find("ShoesRR");
			outfit.frontLeftShoeContainer = prefab.transform.Find("ShoesFL");
			outfit.frontRightShoeContainer = prefab.transform.Find("ShoesFR");
		});
		GameObject cute = pet;

		// The fluffy cat's hats and glasses sit under its head bone, the rear shoes under its
		// feet, and the front shoes under its hands.
		GameObject fluffy = Make("FluffyCat", "Untagged", typeof(FlufflyCatOutfitController));
		string head = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/";
		pieces(fluffy, head + "Bip01 Head/Hats/", hats);
		pieces(fluffy, head + "Bip01 Head/Glasses/", glasses);
		pieces(fluffy, "Bip01/Bip01 Pelvis/Bip01 L Thigh/Bip01 L Calf/Bip01 L HorseLink/Bip01 L Foot/ShoesRL/", new[] { "MozaRL" });
		pieces(fluffy, "Bip01/Bip01 Pelvis/Bip01 R Thigh/Bip01 R Calf/Bip01 R HorseLink/Bip01 R Foot/ShoesRR/", new[] { "MozaRR" });
		pieces(fluffy, head + "Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand/ShoesFL/", new[] { "MozaFL" });
		pieces(fluffy, head + "Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand/ShoesFR/", new[] { "MozaFR" });

		// The normal cat has only hats and glasses, so it should wear just those two.
		GameObject normal = Make("NormalCat", "Untagged", typeof(NormalCatOutfitController));
		string normalHead = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 Neck1/Bip001 Head/";
		pieces(normal, normalHead + "Hats/", hats);
		pieces(normal, normalHead + "Glasses/", glasses);
		// 0.3 seconds gives all three outfit scripts time to apply the saved choices.
		Run(0.3f);

		string[] outfit = { "HeartGlasses", "MozaFL", "MozaFR", "MozaRL", "MozaRR", "PCap" };
		// The names of enabled renderers are sorted and compared with the alphabetical expected
		// list.
		foreach (GameObject wearer in new[] { cute, fluffy, normal })
		{
			System.Collections.Generic.List<string> worn = new System.Collections.Generic.List<string>();
			foreach (MeshRenderer r in wearer.GetComponentsInChildren<MeshRenderer>()) if (r.enabled) worn.Add(r.name);
			worn.Sort();
			Assert.Equal(wearer == normal ? new[] { "HeartGlasses", "PCap" } : outfit, worn);
		}
		// After hideOutfit no renderer under the cute cat is enabled.
		cute.GetComponent<CuteCatOutfitController>().hideOutfit();
		Assert.All(cute.GetComponentsInChildren<MeshRenderer>(), r => Assert.False(r.enabled));
	}
}
