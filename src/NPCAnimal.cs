/*
 * Moves a non-player animal along a waypoint list with a Rigidbody, turning toward the current
 * waypoint and stepping forward each call. It switches to idle while onHold is set.
 * initializeParameters must run first, since navigation relies on the transform, waypoints,
 * animator and rigidbody it stores.
 */
using UnityEngine;

public class NPCAnimal : Animal {

	// Teacher's Pet Object and Components
	protected Transform animalTransform;
	protected Rigidbody animalRigidBody;
	
	GameObject[] wayPoints;
	int wayPointIndex=0;
	int totalWayPoints;
	float acceptableWayPointDistance;	
	
	//Movement
	protected float moveSpeed;
	protected bool onTheMove=false;
	protected bool onHold=false;

	public void initializeParameters(Transform animalTra,float acceptableDistance,GameObject[] checkPoints,float speed,Animator anim,Rigidbody rgBody)
	{
		animalTransform=animalTra;
		acceptableWayPointDistance=acceptableDistance;
		wayPoints=checkPoints;
		resetIndexPoints();
		totalWayPoints=checkPoints.Length;
		moveSpeed=speed;
		animalAnim=anim;
		animalRigidBody = rgBody;
	}

	public void resetIndexPoints()
	{
		wayPointIndex = 0;
	}

	public override void navigation()
	{
		if (!onHold) {
			if (Vector3.Distance (animalTransform.position, wayPoints [wayPointIndex].transform.position) < acceptableWayPointDistance) {
				// Past the last waypoint the index wraps to 0, or to 3 while onTheMove. For
				// example, with 6 waypoints a moving animal then cycles 3, 4, 5, so index 3 must
				// exist.
				if (wayPointIndex < totalWayPoints - 1) {
					wayPointIndex++;
				} else {
					if(onTheMove)
						wayPointIndex=3;
					else
						wayPointIndex=0;
				}
			} else {
				if (!animalAnim.GetBool ("IsLocomotion"))
					locomotionAnimation ();
				UtilityFunctions.lookAtTarget (animalTransform, wayPoints [wayPointIndex].transform, 4.0f);
				// Steps from animalTransform's position by moveSpeed × deltaTime along this
				// object's forward direction.
				animalRigidBody.MovePosition(animalTransform.position + this.transform.forward * Time.deltaTime * moveSpeed);
			}
		} else {
			if(!animalAnim.GetBool("IsIdle"))
				idleAnimation();
		}
	}

	public void setAnimator(bool toggle){
		animalAnim.enabled = toggle;
	}

	public virtual void giveChallenge(){	}

	public virtual void acceptChallenge(GameObject obj){}
}
