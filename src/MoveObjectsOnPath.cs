/*
 * Moves a chaser along a looped waypoint path and reacts to the player's distance. Between 5 and
 * 15 units it loops a siren and keeps moving. Under 5 units it reports a caught event once and
 * reloads the episode's scene after 3 seconds. Otherwise it moves silently. The path is every
 * transform under the wayPoint object except that object itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoveObjectsOnPath : MonoBehaviour {
	
	public GameObject wayPoint;
	public AudioSource sieren;
	private GameObject manager;
	private int currentWaypoint;
	
	private float distance;
	
	List<Transform> transformArray = new List<Transform>();
	
	private bool isCaught;
	
	private bool isPlayed;
	

	void  Start()
	{

		isPlayed=false;
		manager = GameObject.Find("Manager");
		CopyTranformsPoints(wayPoint);
		currentWaypoint = 0;
		isCaught = false;	
	}

   
   void  Update()
   {
		if(calculateDistance()<15f && calculateDistance()>5f)
		{
			if(!isPlayed)
			{
				sieren.loop = true;
				if (UserPrefs.isSound) {
					sieren.Play ();
				}
				isPlayed=true;
			}
			if(!sieren.isPlaying) {
				if (UserPrefs.isSound) {
					sieren.Play ();
				}
			}
			MoveObject();
		}
		else if(calculateDistance()<5f && !isCaught)
		{
			isCaught= true;
			SingletonForScripts<ScoreEventManager>.Instance.DogCaughtEvent();
			Invoke("ResetScene", 3f);
		}
		else
		{
			// This branch also takes frames within 5 units once isCaught is set, so the chaser
			// keeps moving after the catch.
			if(isPlayed)
			{
				isPlayed=false;
				sieren.loop = false;
			}
			if(sieren.isPlaying)
			{
				sieren.Stop();
			}
			MoveObject();
		}
}

	
	/// <summary>
	/// Calls the manager's StopEverything and resets shared Variables, then loads the episode 1
	/// scene or, for any other episode, the outdoor dog scene.
	/// </summary>
	void ResetScene(){
		Resources.UnloadUnusedAssets();
		manager.GetComponent<EventHandler>().StopEverything();
		Variables.Reset();

		if(UserPrefs.currentEpisode == 1){
			Application.LoadLevel("Cat Sim_01");
		}
		else{
			Application.LoadLevel("Dog Sim_Outdoor");	
		}
	}
	
	float calculateDistance() 
	 {
	  float distance = 0.0f;
	  if(GameObject.FindGameObjectWithTag("Player") != null)
	  {
	   distance = Vector3.Distance(GameObject.FindGameObjectWithTag("Player").transform.position, transform.position);
	  }
	  return distance;
	 }
	
	void CopyTranformsPoints(GameObject obj)
	{
		Transform[] trans = obj.GetComponentsInChildren<Transform>();
		for (int i=0; i<trans.Length;i++)
		{
			// GetComponentsInChildren includes the parent's own transform, so it is skipped here.
			if(trans[i].transform !=	wayPoint.transform)
			{
			transformArray.Add(trans[i].transform);
			}
		}
	}

	void MoveObject(){
		Transform wp = transformArray [currentWaypoint];
		Vector3 relativePos =transform.InverseTransformPoint( new Vector3( wp.position.x, transform.position.y, wp.position.z ) );
		
		gameObject.transform.Translate(Vector3.forward  * Time.deltaTime);	
		// Torque around y is relativePos.x over its length, times 20. A waypoint straight ahead
		// gives 0 and one directly to the right gives +20.
		GetComponent<Rigidbody>().AddTorque( 0,relativePos.x / relativePos.magnitude * 20,0, ForceMode.VelocityChange );

		transform.LookAt (transformArray [currentWaypoint].transform);	
		Quaternion rotation = Quaternion.LookRotation(transformArray[currentWaypoint].transform.position - transform.position);	
		distance = Vector3.Distance(transformArray[currentWaypoint].transform.position, transform.position);
		// Within 5 units the next waypoint becomes the target, wrapping to the first after the
		// last.
		if(distance < 5)
		{
			currentWaypoint++;	
			if(currentWaypoint == transformArray.Count)
			{
				currentWaypoint=0;
			}
		}
	}

}
