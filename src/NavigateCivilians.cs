using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Script that controls the NPC NavigateCivilians by setting
/// multiple waypoints and automatically navigates through them.
/// </summary>
public class NavigateCivilians : MonoBehaviour {

	//We need a List here to store children's Transforms that exist inside our Path GameObject.
	private List<Transform> transformArray = new List<Transform>();
	//Our NPC's target waypoint, must be public.
	public GameObject wayPoint;
    //Keeps track of our index number.
    private int currentWaypoint = 0;
    //Distance.
    private float distance = 0.0f;
    private bool chkAttack;

    #region MonoBehavior Functions
    //Use this for initialization.
    void Start () 
	{
        chkAttack = false;
        //Copy all the Transforms of the waypoints to our transformArray List.
        CopyTranformsPoints (wayPoint);
        //Set our current waypoint index to 0.
		currentWaypoint = 0;
	}
	
	//Update is called once per frame.
	void Update ()
	{
        
        if (gameObject.GetComponentInChildren<Animator>()) 
		{
			// Walks only during gameplay while the player is within 15 units, and idles otherwise.
			if ((SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)&&(calculateDistance()<15.0f)) 
			{
                // The walk bools are written only when walking starts, not on every frame.
                if (!GetComponent<Animator>().GetBool("IsWalk")) 
				{
					GetComponent<Animator>().SetBool("IsWalk",true);
					GetComponent<Animator>().SetBool("IsIdle",false);	
					GetComponent<Animator>().SetBool("IsRun",false);
					GetComponent<Animator>().SetBool("IsShout",false);
					GetComponent<Animator>().SetBool("IsTired",false);
					GetComponent<Animator>().SetBool("IsDeath",false);
				} 
			
				//Call the NPC movePawnToWaypoint method to handle our NPC's movement.
								MoveCivilian ();
			} 
			else if(SingeltonBase<GameManager>.Instance.GetCurrentGameState() == GameManager.GameState.GAMEPLAY)
            {
                GetComponent<Animator> ().SetBool ("IsIdle",true);	
				GetComponent<Animator>().SetBool("IsRun",false);
				GetComponent<Animator>().SetBool("IsWalk",false);
				GetComponent<Animator>().SetBool("IsShout",false);
				GetComponent<Animator>().SetBool("IsTired",false);
				GetComponent<Animator>().SetBool("IsDeath",false);
			}
		}
	}
    #endregion

    /// <summary>
    /// Returns 0 when no object is tagged Player, which counts as in range, so the civilian keeps
    /// walking.
    /// </summary>
    private float calculateDistance()
	{
		float distance = 0.0f;
		if (GameObject.FindGameObjectWithTag ("Player") != null) 
		{
			distance = Vector3.Distance (GameObject.FindGameObjectWithTag ("Player").transform.position, transform.position);
		} 

		return distance;
	}

	/// <summary>
	/// Method to Copy waypoints
	/// </summary>
	void CopyTranformsPoints( GameObject obj )
    {
		// GetComponentsInChildren includes the root and returns the hierarchy depth first. The
		// root is skipped below, so hierarchy order sets the patrol order, grandchildren included.
		Transform[] temp = obj.GetComponentsInChildren <Transform>();

		for (int i = 0; i < temp.Length; i++) 
		{
			if(temp[i].transform != wayPoint.transform)
			{
				transformArray.Add (temp[i].transform);
			}
		}
	}

	/// <summary>
	/// Pushes the civilian forward with a constant relative force of 110 each frame and steers
	/// toward the current waypoint.
	/// </summary>
	void MoveCivilian(){
		
		//Make a variable and store our the waypoints position inside of it.
		Transform local = transformArray [currentWaypoint];
		//Convert our global y position to a local y position.
		Vector3 localPos = transform.InverseTransformPoint (new Vector3 (local.position.x, transform.position.y, local.position.z));
		//Add a force to our NPC so it moves forward, and add a torque to so it will rotate to the exact position of our waypoint.
		GetComponent<Rigidbody>().AddRelativeForce (Vector3.forward * 110);  
		// localPos.x / magnitude is the sine of the heading error, from -1 to 1. A waypoint dead
		// ahead gives no torque, and one straight to the right gives +20.
		GetComponent<Rigidbody>().AddTorque (0, (localPos.x / localPos.magnitude) * 20, 0, ForceMode.VelocityChange);
		transform.LookAt (transformArray[currentWaypoint].transform);

		//Quaternion to store our wayPoint's rotation.
		Quaternion toRotation = Quaternion.LookRotation (transformArray[currentWaypoint].transform.position - transform.position);
		//Calulate the distance between our current position and our waypoint position.
		distance = Vector3.Distance (transformArray [currentWaypoint].transform.position, transform.position);

		//If we are near the waypoint, and there are more waypoints then move to the next one, otherwise reset back to 0.
		//This keeps the AI on an infinite loop through all the waypoints.
		if (distance < 5.0f) {
			// Within 5 units the next waypoint is taken. After the last one it wraps to 0, so the
			// patrol loops forever.
			currentWaypoint++;
			if (currentWaypoint == transformArray.Count) {
				currentWaypoint = 0;
			}
		}


	}

}
