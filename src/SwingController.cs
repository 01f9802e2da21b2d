/*
 * Marks a big or small swing area, by whether the object is named "Main Stand", and shows or hides
 * the EventHandler trigger button on Player enter and exit. rotateSwing fires the swing score
 * event and runs rotateRoutine, and the isSwinging latch ignores calls until the routine finishes.
 */
using UnityEngine;
using System.Collections;

public class SwingController : MonoBehaviour {

	private EventHandler eventHandler;

	private bool isSwinging;

	// Use this for initialization
	void Start () {
		eventHandler = GameObject.FindWithTag("Manager").GetComponent<EventHandler>();
		isSwinging = false;
	}

	IEnumerator rotateRoutine(){

		float speed = 2.0f;
		float maxRotation = 1.0f;
		float swingTime = 6f;
		float timeStamp = Time.time;

		Transform swingSeatTransform;
		if(name.Equals("Main Stand")){
			// For the big swing only its HangingStand child moves; a blade rotates itself.
			swingSeatTransform = transform.FindChild("HangingStand");
		}else{
			swingSeatTransform = transform;
		}
		while(swingTime > 0){
			// Each fixed step rotates by maxRotation times cos(2t) degrees. maxRotation drops 0.2
			// per second, from 1.0 to about -0.2 after six seconds.
			swingSeatTransform.Rotate(maxRotation * Mathf.Cos(Time.time * speed), 0, 0);
			maxRotation -= Time.deltaTime * 0.2f;
			swingTime -= Time.deltaTime;
			yield return new WaitForFixedUpdate();
		}
		// localEulerAngles.x lies in 0 to 360, so this loop keeps turning only while the angle is
		// between 0 and 0.5, then leaves and snaps to zero.
		while(swingSeatTransform.localEulerAngles.x <= 0.5f && swingSeatTransform.localEulerAngles.x >= -0.5f){
			swingSeatTransform.Rotate(maxRotation * Mathf.Cos(Time.time * speed), 0, 0);
			yield return new WaitForFixedUpdate();
		}
		swingSeatTransform.localEulerAngles = Vector3.zero;
		// The latch is cleared only after the snap, so rotateSwing can start a new swing once the
		// swing is back at rest.
		isSwinging = false;
	}

	public void rotateSwing(){
		if(!isSwinging){
			SingletonForScripts<ScoreEventManager>.Instance.swingEvent();
			isSwinging = true;
			StartCoroutine (rotateRoutine ());
		}
	}

	void OnTriggerEnter(Collider obj){
		if(obj.CompareTag ("Player")){
			if(name.Equals("Main Stand")){
				Variables.isBigSwingArea = true;
			}else{
				Variables.isSmallSwingArea = true;
			}
			// Flags are set before showTriggerButton, since its sprite choice reads them.
			eventHandler.showTriggerButton();
		}
	}
	
	void OnTriggerExit(Collider obj){
		if(obj.CompareTag ("Player"))
		{
			if(name.Equals("Main Stand")){
				Variables.isBigSwingArea = false;
			}else{
				Variables.isSmallSwingArea = false;
			}
			eventHandler.hideTriggerButton();
		}
	}
}
