/*
 * Drives a follow camera. Update picks a height and follow distance from the GameManager state and
 * keeps the mobile joystick in line with the control setting. LateUpdate then places the camera
 * behind the EmptyBody target and aims it at the LookHere object. height, localHeight and distance
 * are static, so any other instance or class shares the last value written. The object's own
 * trigger collider blocks player movement through Variables.canMove while it overlaps anything
 * outside a challenge area.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraCollisionController : MonoBehaviour 
{
	public Transform target;
	public static float distance;
	public static float height;
	public static float localHeight;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	private List<GameObject> ignoreList;
	/// <summary>
	/// Divisor for the lowest allowed height: with localHeight 8.5 the floor is 8.5 / 10 = 0.85.
	/// Update also divides by minFactor - 1, so keep it above 1.
	/// </summary>
	public static int minFactor = 10;
	private float myHeight,myDistance;
	private bool setting,stopLookAt;
	private Transform deer;
	/// <summary>
	/// Multiplies Time.deltaTime in the height lerp: at 60 fps about 8/60 ≈ 0.13 of the gap is
	/// closed each frame.
	/// </summary>
	private int lerpSpeed = 8;
	private bool checkJoyStick;
	private EasyMobileJoystick mobileJoyStick;
	private GameObject player;
	private Cat myCat;
	private GameObject myCatObj;
	void Start ()
	{
		ignoreList = new List<GameObject>();
		myHeight = 8.5f;
		myDistance = 0.7f;
		height = myHeight;
		localHeight = height;
		stopLookAt = false;
		UserPrefs.currentCameraControl = 0;
		player = GameObject.Find ("LookHere");
		target = GameObject.Find ("EmptyBody").transform;
	}

	//get all the game objects that must be ignored from collision
	private void GetIgnoreObjects()
	{
		ignoreList.Clear();
		GameObject GO = GameObject.Find("9214");
		if (GO != null)
		{
			ignoreList.Add(GO);
		}
		GO = GameObject.Find("9218");
		if (GO != null)
		{
			ignoreList.Add(GO);
		}
		GameObject[] bottles = GameObject.FindGameObjectsWithTag("Bottle");
		GameObject[] plates = GameObject.FindGameObjectsWithTag("Plate");
		GameObject[] glasses = GameObject.FindGameObjectsWithTag("Glass");
		GameObject[] wineBottles = GameObject.FindGameObjectsWithTag("WineBottle");
		GameObject[] bowls = GameObject.FindGameObjectsWithTag("Bowl");
		if(bottles != null && bottles.Length > 0)
		{
			foreach (GameObject item in bottles)
			{
				ignoreList.Add(item);
			}
		}
		if(plates != null && plates.Length > 0)
		{
			foreach (GameObject item in plates)
			{
				ignoreList.Add(item);
			}
		}
		if(glasses != null && glasses.Length > 0)
		{
			foreach (GameObject item in glasses)
			{
				ignoreList.Add(item);
			}
		}
		if(wineBottles != null && wineBottles.Length > 0)
		{
			foreach (GameObject item in wineBottles)
			{
				ignoreList.Add(item);
			}
		}
		if(bowls != null && bowls.Length > 0)
		{
			foreach (GameObject item in bowls)
			{
				ignoreList.Add(item);
			}
		}

	}

	void OnTriggerEnter(Collider obj)
	{
		// With overlapping colliders, leaving any one of them sets canMove back to true, even
		// while another is still touched.
		if (obj != null && !obj.name.Contains("ChallengeArea")) 
		{
			Variables.canMove = false;
		}
	}


	void OnTriggerExit(Collider obj)
	{
		if (obj != null && !obj.name.Contains("ChallengeArea")) 
		{
			Variables.canMove = true;
		}
	}

	private bool Ignore(GameObject colGO)
	{
		if (colGO != null)
		{
			foreach (GameObject GO in ignoreList)
			{
				if(GO == colGO)
				{
					return true;
				}
			}
		}

		return false;
	}

	void Update()
	{
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.GAMEPLAY) 
		{
			// With localHeight 8.5, a CameraRotation.y at or below 0.85 is pushed to 8.5 / 9 ≈
			// 0.94, just above the floor.
			if (CameraRotation.y <= (localHeight / minFactor))
				CameraRotation.y = (localHeight / (minFactor-1));		
			height = Mathf.Lerp (height,CameraRotation.y,Time.deltaTime * lerpSpeed);
			// Clamps the eased height into [localHeight / minFactor, localHeight], e.g. [0.85,
			// 8.5].
			if (height < localHeight / minFactor)
				height = localHeight / minFactor;
			if (height > localHeight)
				height = localHeight;		
			// Only the gameplay state pulls the shared camera settings, so during the tutorial
			// myHeight keeps its last value.
			myDistance = Variables.cameraDistance;
			myHeight = Variables.cameraHeight;
		} 
		else if (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.TUTORIAL) 
		{
			if (CameraRotation.y <= (localHeight / minFactor))
				CameraRotation.y = (localHeight / (minFactor-1));		
			height = Mathf.Lerp (height,CameraRotation.y,Time.deltaTime * lerpSpeed);
			if (height < localHeight / minFactor)
				height = localHeight / minFactor;
			if (height > localHeight)
				height = localHeight;
		}
		// checkJoyStick makes the enable run once; the mode 1 branch has no latch and repeats its
		// lookup every frame.
		if (UserPrefs.accelerometerFactor == 2 && !checkJoyStick) 
		{
			checkJoyStick = true;
			mobileJoyStick = GameObject.FindWithTag ("Joystick").GetComponent<EasyMobileJoystick> ();
			mobileJoyStick.enableJoyStick = true;
		} 
		else if(UserPrefs.accelerometerFactor == 1)
		{
			mobileJoyStick = GameObject.FindWithTag ("Joystick").GetComponent<EasyMobileJoystick> ();
			mobileJoyStick.enableJoyStick = false;
		}
		// Runs after the lerp above and sets height outright: 6.6 with distance 5.0 in these
		// states, otherwise myHeight with distance 0.6. localHeight follows height, so the next
		// frame's clamps use it.
		if (SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.CAMERAROTATION || SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.LEVELCOMPLETE
			|| SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.RATEUS || SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.CRASHED
			|| SingeltonBase<GameManager>.Instance.GetCurrentGameState () == GameManager.GameState.TIMEOVER) 
		{
			height = 6.6f;
			localHeight = height;
			distance = 5.0f;
		} 
		else 
		{
			height = myHeight;
			localHeight = height;
			distance = 0.6f;
		}
	}

	void LateUpdate() 
	{
		if (!target)
			return;
		// With the target reset to identity, all three wanted Euler angles are 0, so the camera's
		// own angles ease back toward zero.
		target.rotation = Quaternion.Euler (new Vector3 (0, 0, 0));
		target.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
		var wantedRotationAngle = target.eulerAngles.y;
		var wantedHeight = target.position.y + height;		
		var currentRotationAngle = transform.eulerAngles.y;
		var currentHeight = transform.position.y;
		var xWantedRotationAngle = target.eulerAngles.x;
		var xCurrentRotationAngle = transform.eulerAngles.x;
		var zWantedRotationAngle = target.eulerAngles.z;
		var zCurrentRotationAngle = transform.eulerAngles.z;
		// With rotationDamping 3 at 60 fps, each axis closes about 5% of the remaining angle per
		// frame, taking the short way round 360.
		currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		xCurrentRotationAngle = Mathf.LerpAngle (xCurrentRotationAngle, xWantedRotationAngle, rotationDamping * Time.deltaTime);
		zCurrentRotationAngle = Mathf.LerpAngle (zCurrentRotationAngle, zWantedRotationAngle, rotationDamping * Time.deltaTime);
		Quaternion currentRotation = Quaternion.Euler (xCurrentRotationAngle, currentRotationAngle,zCurrentRotationAngle);
		// Puts the camera distance units back along the eased forward vector. With zero rotation
		// that is straight back along world -Z.
		transform.position = target.position;
		transform.position -= currentRotation * Vector3.forward * distance;
		transform.LookAt (player.transform);
	}
}
