/*
 * Player controller for the Cat9 model. It sets its speeds and forces in Start and hands movement
 * to the Player base, which runs in FixedUpdate whenever the cat is not busy. jump, attack, sleep
 * and eat each refuse to start while isBusy is set. Each sets isBusy, starts an animation or
 * coroutine, and has Invoke timers clear the flag later. Landing is caught by OnTriggerEnter,
 * which ends the jump 0.3 s later. Touching a painting nearly face-on turns the cat to the
 * painting's yaw and starts a hang that keeps it busy until the collision ends.
 */
using UnityEngine;
using System;
// Cat Player Controller for Cat9 Model
public class Cat9Controller : Player 
{
	private EventHandler eventHandler;
	private int jumpForce,attackForce;
	private float speed,backSpeed,rotateSpeed,attackDamage;
	private bool isBusy,isAttack,isJump,isSleep;
	private const string leftHand = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand";
	private const string rightHand = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand";

	void Start() 
	{
		eventHandler = GameObject.FindWithTag ("Manager").GetComponent<EventHandler> ();
		speed = 1.3f;
		// Reverse speed is half the forward speed and negative: 1.3 × -0.5 = -0.65.
		backSpeed = speed * -0.5f;
		rotateSpeed = 1.1f;
		jumpForce = 290;
		attackForce = 50;
		initializeJoystick ();
		initializeObjectComponents (transform,GetComponent<Animator>           (),transform.FindChild("EmptyBody").gameObject,GetComponent<Rigidbody>                ());
		initializeNavigationParameters (speed,backSpeed,rotateSpeed);
		setBaseCollision (true);
		isBusy = isAttack = isJump = isSleep = false;
	}

	void FixedUpdate()
	{
		if (!isBusy)
			navigation ();
		if (isJump)
			jumpNavigation ();
	}

	#region PUBLIC METHODS

	public override void jump()
	{
		if (!isBusy && !isJump) 
		{
			isBusy = isJump = true;
			jumpAnimation ();
			// The upward force comes 0.22 s after the animation starts; isJump stays true until a
			// landing calls disableJump.
			Invoke ("applyJumpForce",0.22f);
		}
	}

	public override void attack()
	{
		if (!isBusy) 
		{
			isBusy = true;
			attackAnimation ();
			float attackRadius = 0.2f;
			// Finds everything within 0.2 units of a point 0.1 ahead of the cat. Untagged
			// rigidbodies are pushed forward, a kitten retaliates and a rat stops running; the
			// player and the other listed animals are not pushed here.
			Collider[] hits = Physics.OverlapSphere (playerTransform.position + (transform.forward * 0.1f),attackRadius);
			for (int i = 0; i < hits.Length; i++) 
			{
				if (hits [i].GetComponent<Rigidbody> ()) 
				{
					if (!hits[i].CompareTag ("Player") && !hits[i].CompareTag ("Puppy") && !hits[i].CompareTag ("Kitten") && !hits[i].CompareTag ("Rat") && !hits[i].CompareTag ("Rabbit") && !hits[i].CompareTag ("Chicken"))
						hits [i].GetComponent<Rigidbody> ().AddForce (playerTransform.forward * attackForce);    
					else if (hits [i].CompareTag ("Kitten"))
						hits [i].GetComponent<KittenController> ().retaliate ();
					else if (hits [i].CompareTag ("Rat"))
						hits [i].GetComponent<MouseController> ().stopMouseRun ();
				}

				// A collider whose parent has a rigidbody also pushes that parent unless it is
				// tagged player, puppy or kitten, so a compound object moves as one.
				if (hits [i].transform.parent && hits [i].transform.parent.GetComponent<Rigidbody> () && !hits[i].CompareTag ("Player") && !hits[i].CompareTag ("Puppy") && !hits[i].CompareTag ("Kitten"))
					hits [i].transform.parent.GetComponent<Rigidbody> ().AddForce (playerTransform.forward * attackForce);
			}
			// isBusy is cleared 0.6 s later, which sets the attack cooldown.
			Invoke ("setFree",0.6f);
		}
	}

	public override void sleep()
	{
		if (!isBusy) 
		{
			float sleepTime = 5.0f;
			isBusy = isSleep = true;
			// Coroutine to perform SLeep Animation with updateposition
			StartCoroutine (sleepInPosition (GameObject.FindWithTag ("SleepingArea").transform.position));
			// Both timers use the same 5 s, so control and the follow camera come back together.
			Invoke ("setFree",sleepTime);
			Invoke ("moveBackCamera",sleepTime);
			Variables.isSleepArea = false;
		}
	}

	public override void eat()
	{
		if (!isBusy) 
		{
			float eatTime = 3.5f;
			float eatDistance = 0.19f;
			isBusy = true;
			// Area 1 is used whenever its flag is set; otherwise area 2 is used without checking
			// its flag.
			if (Variables.isEatArea1) 
			{
				StartCoroutine(eatInPosition(GameObject.FindWithTag("EatingArea1").transform.position,eatTime,eatDistance));
				Variables.isEatArea1 = false;
			}
			else 
			{
				StartCoroutine(eatInPosition(GameObject.FindWithTag("EatingArea2").transform.position,eatTime,eatDistance));
				Variables.isEatArea2 = false;
			}
			Invoke ("setFree",eatTime);
			Invoke ("moveBackCamera",eatTime);
		}
	}
	#endregion
	#region PRIVATE METHODS

	private void applyJumpForce()
	{
		GetComponent<Rigidbody> ().AddForce (Vector3.up * jumpForce);
	}

	private void disableJump()
	{
		Variables.canJump = true;
		isJump = false;
	}

	private void setFree()
	{
		isBusy = isSleep = false;
	}

	private void moveBackCamera()
	{
		GameObject.FindWithTag ("Manager").GetComponent<CameraPositionManager> ().resetCamera ();
	}

	#endregion

	#region EVENT METHODS

	void OnTriggerEnter(Collider obj)
	{
		// Solid, non-trigger contacts count as a landing; they are ignored while sleeping so the
		// sleep pose stays.
		if (!obj.isTrigger && !isSleep) 
		{
			if (animalAnim.GetBool ("IsLocomotion"))
				locomotionAnimation ();
			else
				idleAnimation ();
			// These timers fire for any such contact, not only after a jump, and clear isBusy 0.3
			// s later.
			Invoke ("disableJump", 0.3f);
			Invoke ("setFree",0.3f);
		}
	}

	//cat to climb along walls
	void OnCollisionEnter(Collision obj)
	{
		if (obj.gameObject.CompareTag ("Painting")) 
		{
			// The cat hangs only if the yaw difference is under 50 degrees, meaning it meets the
			// painting nearly face-on.
			if (Mathf.Abs (UtilityFunctions.eulerAnglesBetween (playerTransform.rotation, obj.transform.rotation).y) < 50f)
			{
				isBusy = true;
				// Only the yaw is copied from the painting; the cat keeps its own pitch and
				// roll.
				playerTransform.rotation = Quaternion.Euler (playerTransform.eulerAngles.x, obj.transform.localEulerAngles.y, playerTransform.eulerAngles.z);
				playerTransform.FindChild (leftHand).GetComponent<ClawController> ().accessScratchEffect = true;
				playerTransform.FindChild (rightHand).GetComponent<ClawController> ().accessScratchEffect = true;
				StartCoroutine (hangFromPainting ());
			}
		}
	}

	//cat to climb along walls
	void OnCollisionExit(Collision obj)
	{
		if (obj.gameObject.CompareTag ("Painting")) 
		{
			// Undoes the hang: clears busy, turns the claw effects off, turns gravity back on and
			// restores locomotion.
			isBusy = false;
			playerTransform.FindChild (leftHand).GetComponent<ClawController> ().accessScratchEffect = false;
			playerTransform.FindChild (rightHand).GetComponent<ClawController> ().accessScratchEffect = false;
			playerRigidBody.useGravity = true;
			locomotionAnimation ();
		}
	}
	#endregion
}
