/*
 * Spawns the selected player character and drives a follow camera around it. Awake finds the cat
 * whose number matches the saved player ID, loads its prefab (or the first prefab if that cat is
 * locked), and shortly after shows the outfit items it wears. Start sets the base height and
 * distance. Each Update picks height and distance from the game state, and LateUpdate places the
 * camera behind the target at that distance and aims it at the LookHere object.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour {
	
	public Transform target;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	
	/// <summary>
	/// These are static and so shared by all instances. Every Update assigns distance, height and
	/// localHeight, so a value set elsewhere lasts only until the next Update.
	/// </summary>
	public static float distance = 0;
	public static float height = 0;
	public static float localHeight = 0;
	
	/// <summary>
	/// Sets the lower bound on height as a fraction of localHeight. With localHeight 8.5 and a
	/// factor of 10, the floor is 0.85, and a CameraRotation.y at or below that is raised to 8.5/9,
	/// about 0.94.
	/// </summary>
	public static int minFactor = 10;
	
	int lerpSpeed = 8;
	
	void Awake() {
		
		int i = 0;
		
		// If several entries share the number, the last one wins. i becomes catNo+1, so cat 0
		// loads Player/Dog1 and cat 2 loads Player/Dog3.
		foreach(Cat cat in UserPrefs.catData) {
			if(UserPrefs.playerID == cat.catNo)	{
				myCat = cat;
				i = cat.catNo+1;
			}	
		}
		
		string pName = "";
		// A locked cat falls back to the Dog1 prefab, so a saved ID cannot spawn a locked
		// character.
		if(myCat.catUnlocked) {
			pName = "Player/Dog" + i.ToString();
		} else {
			pName = "Player/Dog1";
		}
		
		myCatObj = (GameObject)Instantiate(Resources.Load(pName));
		// LookHere is the point LateUpdate aims at, and EmptyBody is the transform the camera
		// follows.
		player = GameObject.Find("LookHere");
		target = GameObject.Find("EmptyBody").transform;
		
		Invoke("SetRotation",1);
		Invoke("TurnOnCat",0.25f);
	}
	
	private void TurnOnCat() {
		// Each item is shown only if one is selected, meaning not -1, and that index is unlocked.
		if(myCat.currHat != -1 && myCat.unlockedHats[myCat.currHat]) {
			myCatObj.GetComponent<CuteCatOutfitController>().showHat();
		}
		if(myCat.currGlasses != -1 && myCat.unlockedGlasses[myCat.currGlasses]) {
			myCatObj.GetComponent<CuteCatOutfitController>().showGlasses();
		}
		if(myCat.currShoes != -1 && myCat.unlockedShoes[myCat.currShoes]) {
			myCatObj.GetComponent<CuteCatOutfitController>().showShoes();
		}
	}
	
	private void SetRotation() {
		target.rotation = Quaternion.Euler(new Vector3(0,0,0));	
		target.localRotation = Quaternion.Euler(new Vector3(0,0,0));
	}
	
	void Start() {
		Instantiate(Resources.Load("CameraCollider"));
		
		// The base height of 8.5 and distance of 0.7 are also written to Variables, which Update
		// reads back each gameplay frame.
		myHeight = 8.5f;
		myDistance = 0.7f;
		
		height = myHeight;
		localHeight = height;
		
		stopLookAt = false;
		
		UserPrefs.currentCameraControl = 0;
		
		Variables.cameraDistance = myDistance;
		Variables.cameraHeight = myHeight;
	}
	
	float myHeight;
	float myDistance;
	
	bool setting = false;
	
	void Update() {
		
		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY) {
		
			// Height eases toward CameraRotation.y by a factor of Time.deltaTime*8 each frame and
			// is clamped between localHeight/minFactor and localHeight. The tutorial branch below
			// repeats this.
			if(CameraRotation.y <= (localHeight/minFactor)) {
				CameraRotation.y = (localHeight/(minFactor-1));
			}
			height  = Mathf.Lerp(height, CameraRotation.y, Time.deltaTime * lerpSpeed);
			
			if(height < (localHeight/minFactor)) {
				height = (localHeight/minFactor);	
			}
			if(height > localHeight) {
				height = localHeight;
			}
			
			// Reading these from Variables each gameplay frame lets other code change myHeight and
			// myDistance by writing there.
			myDistance = Variables.cameraDistance;
			myHeight = Variables.cameraHeight;
			
		} else if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.TUTORIAL) {
			if(CameraRotation.y <= (localHeight/minFactor)) {
				CameraRotation.y = (localHeight/(minFactor-1));
			}
			height  = Mathf.Lerp(height, CameraRotation.y, Time.deltaTime * lerpSpeed);
			
			if(height < (localHeight/minFactor)) {
				height = (localHeight/minFactor);	
			}
			if(height > localHeight) {
				height = localHeight;
			}
		}
		
		// Control mode 2 enables the joystick once per component, tracked by checkJoyStick. Mode 1
		// looks the joystick up and disables it every frame.
		if(UserPrefs.accelerometerFactor == 2 && !checkJoyStick) {
			checkJoyStick = true;
			mobileJoyStick = GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>();
			mobileJoyStick.enableJoyStick = true;
		} else if(UserPrefs.accelerometerFactor == 1){
			mobileJoyStick = GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>();
			mobileJoyStick.enableJoyStick = false;
		}
		
		// The camera-rotation, level-complete, rate-us, crashed and time-over states all use a
		// fixed far view with height 6.6 and distance 30. Any other state uses myHeight and
		// myDistance.
		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.CAMERAROTATION) {
			height = 6.6f;
			localHeight = height;
			distance = 30;
		} else if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.LEVELCOMPLETE) {
			height = 6.6f;
			localHeight = height;
			distance = 30;
		} else if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.RATEUS) {
			height = 6.6f;
			localHeight = height;
			distance = 30;
		} else if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.CRASHED) {
			height = 6.6f;
			localHeight = height;
			distance = 30;
		} else	if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.TIMEOVER) {
			height = 6.6f;
			localHeight = height;
			distance = 30;
		} else {
			height = myHeight;
			localHeight = height;
			distance = myDistance;
		}
	}
	
	private bool stopLookAt;
	private Transform deer;
	private bool checkJoyStick = false;
	private EasyMobileJoystick mobileJoyStick;
	private GameObject player;
	private Cat myCat;
	private GameObject myCatObj;
	
	void LateUpdate () {
		if(!target) {
			return;
		}
		
		// The target's rotation is zeroed every frame, so the wanted angles below are all 0 and
		// the camera eases back toward an unrotated view.
		target.rotation = Quaternion.Euler(new Vector3(0,0,0));	
		target.localRotation = Quaternion.Euler(new Vector3(0,0,0));
		
		if(Variables.canMove) {
			float wantedRotationAngle = target.eulerAngles.y;
			float wantedHeight = target.position.y + height;

			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			
			float wantedRotationAngleX = target.eulerAngles.x;
			float currentRotationAngleX = transform.eulerAngles.x;
			
			float wantedRotationAngleZ = target.eulerAngles.z;
			float currentRotationAngleZ = transform.eulerAngles.z;

			// LerpAngle takes the short way around 360 degrees. A factor of
			// rotationDamping*deltaTime, such as 3*0.02 = 0.06, covers 6% of the remaining angle
			// per frame.
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			currentRotationAngleX = Mathf.LerpAngle (currentRotationAngleX, wantedRotationAngleX, rotationDamping * Time.deltaTime);
			currentRotationAngleZ = Mathf.LerpAngle (currentRotationAngleZ, wantedRotationAngleZ, rotationDamping * Time.deltaTime);

			Quaternion currentRotation = Quaternion.Euler (currentRotationAngleX,currentRotationAngle, currentRotationAngleZ);

			// Puts the camera distance units behind the target along the eased rotation. When
			// canMove is false, the camera sits on the target itself.
			transform.position = target.position;
			transform.position -= currentRotation * Vector3.forward * distance;
			
		} else {
			transform.position = target.position;
		}
		transform.LookAt(player.transform);
	}
	
	void SetCameraFOVForIphone() {	
	}
	
	/// <summary>
	/// Maps control codes 0 to 8 to fixed yaw views. Any other code is replaced by 1 without
	/// changing the view on this call.
	/// </summary>
	public void SetCameraAngle() {
		if(UserPrefs.currentCameraControl == 0) {
			SetInitialCameraView();
		} else if(UserPrefs.currentCameraControl == 1) {
			SetMainCameraView();
		} else if(UserPrefs.currentCameraControl == 6) {
			SetBottomLeftCameraView();
		} else if(UserPrefs.currentCameraControl == 4) {
			SetTopLeftCameraView();
		} else if(UserPrefs.currentCameraControl == 3) {
			SetTopCameraView();
		} else if(UserPrefs.currentCameraControl == 2) {
			SetTopRightCameraView();
		} else if(UserPrefs.currentCameraControl == 8) {
			SetBottomRightCameraView();
		} else if(UserPrefs.currentCameraControl == 5) {
			SetTopFrontCameraView();
		} else if(UserPrefs.currentCameraControl == 7) {
			SetBottomCameraView();
		} else {
			UserPrefs.currentCameraControl = 1;
		}
	}
	
	private void SetTopCameraView() {
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler(new Vector3(0,270,0));		
		// Each view method sets the target's local yaw and a matching CameraRotation.x offset by
		// CameraRotation.rotationFactor.
		CameraRotation.x = 270 + CameraRotation.rotationFactor ;
	}
	
	private void SetBottomCameraView() {
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler(new Vector3(0,90,0));		
		CameraRotation.x = 90 + CameraRotation.rotationFactor;
	}
	
	private void SetTopLeftCameraView() {
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler(new Vector3(0,226,0));		
		CameraRotation.x = 227 + CameraRotation.rotationFactor;
	}
	
	private void SetTopRightCameraView() {
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler(new Vector3(0,317,0));		
		CameraRotation.x = 330 + CameraRotation.rotationFactor;
	}
	
	private void SetBottomLeftCameraView() {
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler(new Vector3(0,137,0));		
		CameraRotation.x = 136 + CameraRotation.rotationFactor;
	}
	
	private void SetBottomRightCameraView() {
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler(new Vector3(0,42,0));		
		CameraRotation.x = 47 + CameraRotation.rotationFactor;
	}
	
	private void SetTopFrontCameraView() {
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler(new Vector3(0,180,0));		
		CameraRotation.x = 180 + CameraRotation.rotationFactor;
	}
	
	private void SetMainCameraView() {
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));		
		CameraRotation.x = 0 + CameraRotation.rotationFactor;
	}
	
	private void SetInitialCameraView() {
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler(new Vector3(0,0,0));		
		CameraRotation.x = 0 + CameraRotation.rotationFactor;
	}
	
	private void SetDefaultsPosition() {
	}
	
	
	#region Player Methods
	
	/// <summary>
	/// Both overloads spawn a prefab and then point the camera at the first object named EmptyBody
	/// found in the scene.
	/// </summary>
	private void InitiatePlayer() {
		Instantiate(Resources.Load("Player/Dog1"));
		target = GameObject.Find("EmptyBody").transform;
	}
	
	private void InitiatePlayer(string playerName) {
		Instantiate(Resources.Load(playerName));
		target = GameObject.Find("EmptyBody").transform;
	}
	
	#endregion
	
	#region Challenge 2 Setting
	
	public void SetEscapeCamera(GameObject obj) {
		stopLookAt = true;
		deer = obj.transform;
	}
	
	public void SetLionCamera() {
		distance = 160;
	}
	
	#endregion
}
