/*
 * Spawns the selected player prefab and makes this camera follow the object named EmptyBody.
 * Update picks height and distance from the current GameManager state and switches the joystick by
 * input mode. LateUpdate then places the camera behind the target along a damped copy of the
 * target's rotation. distance, height and localHeight are public statics, so other code can read
 * them. Preset view angles come from UserPrefs.currentCameraControl through SetCameraAngle.
 */
using UnityEngine;

public class SmoothFollowOld : MonoBehaviour {
	
    public Transform target;
    public float heightDamping = 2.0f;
    public float rotationDamping = 3.0f;
	
	
	public static float distance;
	public static float height;
	public static float localHeight;
	private bool setting;
	private bool stopLookAt;
	/// <summary>
	/// The height floor is localHeight/minFactor. With 8.5 that gives 0.85.
	/// </summary>
	public static int minFactor = 10;
	private Transform deer;
	private int lerpSpeed=8;

	private bool checkJoyStick;
	private EasyMobileJoystick mobileJoyStick;


	private Cat myCat;
	private GameObject myCatObj;
	
	private string playerName;

	private float myHeight=8.5f;
	private float myDistance=0.7f;

	/// <summary>
	/// num is catNo+1, so catNo 0 loads "Player/Dog1". A locked cat falls back to Dog1.
	/// </summary>
	void Awake() {
		int num=1;
		foreach(Cat c in UserPrefs.catData) {
			if(UserPrefs.playerID == c.catNo) {
				myCat = c;
				num = c.catNo+1;
			}
		}
		
		if(myCat.catUnlocked) {
			playerName = "Player/Dog"+num;
		} else {
			playerName = "Player/Dog1";
		}
		// This runs in Awake, so target is set before Start calls SetCameraAngle, which rotates
		// target.
		InitiatePlayer();
	}

	void SetRotation() {
		target.rotation = Quaternion.Euler (  new Vector3(0, 0, 0 ) );
		target.localRotation = Quaternion.Euler (  new Vector3(0, 0, 0 ) );
	}

	void Start () {
	
		// Code 0 selects the initial view. These values are also written to Variables, which
		// gameplay reads back in Update.
		myHeight = 8.5f;
		myDistance = 0.7f;
		height = myHeight;
		localHeight = height;
		stopLookAt = false;
		UserPrefs.currentCameraControl = 0;
		SetCameraAngle();
		Variables.cameraDistance = myDistance;
		Variables.cameraHeight = myHeight;


	}

	void Update() {

		// In gameplay and tutorial, height eases toward CameraRotation.y and is clamped to
		// [localHeight/minFactor, localHeight]. Only gameplay also reloads myDistance and myHeight
		// from Variables.
		if(SingeltonBase<GameManager>.Instance.GetCurrentGameState()==GameManager.GameState.GAMEPLAY) {
			
			if(CameraRotation.y <= localHeight/minFactor)
			{
				// At or below the floor, CameraRotation.y is moved just above it: 8.5/9 ≈ 0.944,
				// against a floor of 0.85.
				CameraRotation.y = localHeight /(minFactor-1);
			}
			
			// At 60 fps the lerp factor is 8/60 ≈ 0.13, so each frame covers about 13% of the
			// remaining gap.
			height = Mathf.Lerp (height, CameraRotation.y, Time.deltaTime*lerpSpeed);
			
			if(height < localHeight/minFactor)
			{
				height = localHeight/minFactor;
			}

			if(height > localHeight)
			{
				height = localHeight;
			}

			myDistance = Variables.cameraDistance;
			myHeight = Variables.cameraHeight;
		}else if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.TUTORIAL) {
			if(CameraRotation.y <= localHeight/minFactor)
			{
				CameraRotation.y = localHeight /(minFactor-1);
			}
			
			height = Mathf.Lerp (height, CameraRotation.y, Time.deltaTime*lerpSpeed);
			
			if(height < localHeight/minFactor)
			{
				height = localHeight/minFactor;
			}
			
			if(height > localHeight)
			{
				height = localHeight;
			}
		}

		// Mode 2 enables the joystick once, latched by checkJoyStick. Mode 1 looks the joystick up
		// and disables it every frame.
		if( UserPrefs.accelerometerFactor == 2 && !checkJoyStick ) {
			checkJoyStick=true;
			mobileJoyStick = GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>();
			mobileJoyStick.enableJoyStick=true;
		} else if( UserPrefs.accelerometerFactor == 1 ) {
			mobileJoyStick = GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>();
			mobileJoyStick.enableJoyStick=false;
		}
		/**********************
		 * if cutscene change height and distance
		 * ***********************/
		if((SingeltonBase<GameManager>.Instance.GetCurrentGameState()==GameManager.GameState.CAMERAROTATION)
		   ||(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.LEVELCOMPLETE)
		   || (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.RATEUS) 
		   || (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.CRASHED) 
		   || (SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.TIMEOVER)) {
			// These states use a fixed height of 6.6 and a distance of 30.
			height = 6.6f;
			localHeight = height;
			distance = 30.0f;
			
		}else{
			// This branch runs after the blocks above, so in all other states the Update ends with
			// height and localHeight at myHeight and distance at myDistance.
			height=myHeight;
			localHeight=height;
			distance=myDistance;
		}

	}
	
	void LateUpdate () {

        // Without a target the camera stays where it is.
        if (!target) return;
				
        float wantedRotationAngle = target.eulerAngles.y;
        float wantedHeight = target.position.y + height;
		float currentRotationAngle = transform.eulerAngles.y;
        float currentHeight = transform.position.y;

		float wantedRotationAngleX = target.eulerAngles.x;
		float currentRotationAngleX = transform.eulerAngles.x;
		
		float wantedRotationAngleZ = target.eulerAngles.z;
		float currentRotationAngleZ = transform.eulerAngles.z;
		
        // LerpAngle takes the shortest way around 360°, so 350° to 10° moves through 0°. With
        // rotationDamping 3 at 60 fps, each step covers 5% of the gap.
        currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping* Time.deltaTime);
		currentRotationAngleX = Mathf.LerpAngle (currentRotationAngleX, wantedRotationAngleX, rotationDamping* Time.deltaTime);
		currentRotationAngleZ = Mathf.LerpAngle (currentRotationAngleZ, wantedRotationAngleZ, rotationDamping* Time.deltaTime);

        var rotation = Quaternion.Euler (currentRotationAngleX, currentRotationAngle, currentRotationAngleZ);	
		// Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        transform.position = target.position;
        // The camera sits `distance` units behind the target along the damped facing. With
        // distance 30 it is 30 units back.
        transform.position -= rotation * Vector3.forward*distance;
		
		// LookAt aims the camera at the target after placing it.
		transform.LookAt(target);
    }

	void SetCameraFOVForIphone() {

	 }
	/// <summary>
	/// Each known code rotates the target's local yaw to a preset angle and sets CameraRotation.x
	/// near it plus rotationFactor. An unknown code only resets the setting to 1 and applies no
	/// view.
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
	private void SetTopCameraView()
	{
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler ( new Vector3(0,270,0) );
		CameraRotation.x = 270+ CameraRotation.rotationFactor;
	}
	
	private void SetBottomCameraView()
	{
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler ( new Vector3(0,90,0) );
		CameraRotation.x = 90+ CameraRotation.rotationFactor;
	}
	
	private void SetTopLeftCameraView()
	{
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler ( new Vector3(0,226,0) );
		CameraRotation.x = 227+ CameraRotation.rotationFactor;
	}
	
	private void SetTopRightCameraView()
	{
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler ( new Vector3(0,317,0) );
		CameraRotation.x = 330+ CameraRotation.rotationFactor;
	}
	
	
	private void SetBottomLeftCameraView()
	{
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler ( new Vector3(0,137,0) );
		CameraRotation.x = 136+ CameraRotation.rotationFactor;
	}
	
	private void SetBottomRightCameraView()
	{
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler ( new Vector3(0,42,0) );
		CameraRotation.x = 47+ CameraRotation.rotationFactor;
	}
	
	private void SetTopFrontCameraView()
	{
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler ( new Vector3(0,180,0) );
		CameraRotation.x = 180+ CameraRotation.rotationFactor;
	}
	
	private void SetMainCameraView()
	{
		SetDefaultsPosition();
		target.transform.localRotation = Quaternion.Euler ( new Vector3(0,0,0) );
		CameraRotation.x = 0+ CameraRotation.rotationFactor;
	}
	
	private void SetInitialCameraView()
	{
		SetDefaultsPosition();
		// Code 0 faces the target to 180° but starts CameraRotation.x from 0.
		target.transform.localRotation = Quaternion.Euler ( new Vector3(0,180,0) );
		CameraRotation.x = 0+ CameraRotation.rotationFactor;
	}
	private void SetDefaultsPosition() {

	}
	
	private void InitiatePlayer(){
		
		// Invoke defers both calls to later frames. The spawned prefab has been through Awake and
		// Start by then.
		myCatObj = (GameObject)Instantiate(Resources.Load(playerName));
		Invoke("SetRotation",1);
		Invoke("TurnOnCat",0.25f);
		target = GameObject.Find("EmptyBody").transform;
	}

    //to set the current player
    private void setcurrentPlayers()
    {

        // Episodes 1–3 map to players 1–3. Any other episode leaves currentPlayer unchanged.
        if (UserPrefs.currentEpisode == 1)
        {
            UserPrefs.currentPlayer = 1;
        }
        else if (UserPrefs.currentEpisode == 2)
        {
            UserPrefs.currentPlayer = 2;
        }
        else if (UserPrefs.currentEpisode == 3)
        {
            UserPrefs.currentPlayer = 3;
        }

    }

    //Defining the camera height and distance in the episode scene
    private void setCameraDistanceHeight()
    {

        // The distance is 13 for every player. Only player 1 gets a height of -1.
        if (UserPrefs.currentPlayer == 1)
        {
            distance = 13.0f;
            height = -1.0f;

        }
        else if (UserPrefs.currentPlayer == 2)
        {
            distance = 13.0f;
            height = 0.0f;

        }
        else if (UserPrefs.currentPlayer == 3)
        {
            distance = 13.0f;
            height = 0.0f;

        }
    }
	
	public void SetEscapeCamera(GameObject obj) {
		stopLookAt = true;
		deer = obj.transform;
	}

	public void SetLionCamera() {
		distance=160;
	}

	/// <summary>
	/// A slot index of -1 means nothing is worn. An item is shown only when its index is marked
	/// unlocked.
	/// </summary>
	void TurnOnCat() {
		if(myCat.currHat!=-1) {
			if(myCat.unlockedHats[myCat.currHat]) {
				myCatObj.GetComponent<CuteCatOutfitController>().showHat();
			}
		}
		if(myCat.currGlasses!=-1) {
			if(myCat.unlockedGlasses[myCat.currGlasses]) {
				myCatObj.GetComponent<CuteCatOutfitController>().showGlasses();
			}
		}
		if(myCat.currShoes!=-1) {
			if(myCat.unlockedShoes[myCat.currShoes]) {
				myCatObj.GetComponent<CuteCatOutfitController>().showShoes();
			}
		}
	}
}
