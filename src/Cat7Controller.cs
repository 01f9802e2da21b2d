/*
 * Controls a player cat that moves through the inherited navigation and performs jump, attack,
 * sleep and eat under a shared isBusy lock. Invoke releases that lock by method name. A jump sets
 * isJump so that FixedUpdate keeps calling jumpNavigation until a landing contact schedules
 * disableJump. Touching a painting that the cat roughly faces takes the lock, aligns the cat's
 * yaw, turns on scratch effects on both hand bones and starts hangFromPainting. Leaving the
 * contact undoes this and restores gravity. Sleep and eat use coroutines toward tagged areas and
 * reset the camera afterwards.
 */
using UnityEngine;

public class Cat7Controller : Player 
{
    /// <summary>
    /// These are bone paths from the cat's root. FindChild follows them segment by segment and
    /// returns null if the rig's bone names differ, and the ClawController lookups then throw.
    /// </summary>
    private const string leftHand = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 L Clavicle/Bip01 L UpperArm/Bip01 L Forearm/Bip01 L Hand";
    private const string rightHand = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 R Clavicle/Bip01 R UpperArm/Bip01 R Forearm/Bip01 R Hand";

    private EventHandler eventHandler;

	private int jumpForce;
	private int attackForce;

    private float speed, backSpeed, rotateSpeed;
    private float attackDamage;

    private bool isBusy, isAttack, isJump, isSleep;

    private void Start()
    {
        eventHandler = GameObject.FindWithTag("Manager").GetComponent<EventHandler>();
        speed = 1.3f;
		// Backward speed is 1.3 × −0.5 = −0.65.
		backSpeed = speed * -(0.5f);
        rotateSpeed = 1.1f;

        jumpForce = 270;
		attackForce = 40;

		initializeJoystick();
		initializeObjectComponents(transform, GetComponent<Animator>(), transform.FindChild("EmptyBody").gameObject, GetComponent<Rigidbody>());
        initializeNavigationParameters(speed, backSpeed, rotateSpeed);

        setBaseCollision(true);
        
        isBusy = false;
        isAttack = false;
        isJump = false;
        isSleep = false;
    }

    private void FixedUpdate()
    {
		if (!isBusy) 
		{
            navigation();
		}

        // isJump is checked on its own, so jumpNavigation keeps running while isBusy suspends
        // navigation.
        if (isJump)
        {
            jumpNavigation();
        }
    }

    public override void jump()
    {
        if (!isBusy && !isJump)
        {
            isBusy = true;
            isJump = true;
            jumpAnimation();
            // The push follows the animation start by 0.22 s. Invoke resolves applyJumpForce by
            // name.
            Invoke("applyJumpForce", 0.22f);
        }
    }

    public override void attack()
    {
		if (!isBusy) 
		{
            isBusy = true;

            attackAnimation();

            float radius = 0.2f;
            // A sphere of radius 0.2 centred 0.1 ahead catches anything about 0.3 in front of the
            // cat.
            Collider[] hitColliders = Physics.OverlapSphere(playerTransform.position + (transform.forward * 0.1f), radius);
            for(int i = 0; i < hitColliders.Length; i++)
            {
                if (hitColliders[i].GetComponent<Rigidbody>())
                {
                    // Untagged, or otherwise tagged, Rigidbodies are pushed with attackForce 40. A
                    // Kitten retaliates, a Rat stops running, and Player, Puppy, Rabbit and
                    // Chicken are not pushed.
                    if (!hitColliders[i].CompareTag("Player") &&
                       !hitColliders[i].CompareTag("Puppy") &&
                       !hitColliders[i].CompareTag("Kitten") &&
                       !hitColliders[i].CompareTag("Rat") &&
                       !hitColliders[i].CompareTag("Rabbit") &&
                       !hitColliders[i].CompareTag("Chicken"))
                    {
                        hitColliders[i].GetComponent<Rigidbody>().AddForce(playerTransform.forward * attackForce);
                    }
                    else if (hitColliders[i].CompareTag("Kitten"))
                    {
                        hitColliders[i].GetComponent<KittenController>().retaliate();
                    }
                    else if (hitColliders[i].CompareTag("Rat"))
                    {
                        hitColliders[i].GetComponent<MouseController>().stopMouseRun();
                    }
                }

                // The parent body is pushed unless the collider is tagged Player, Puppy or Kitten.
                // This is independent of the branch above, so one collider can trigger both.
                if (hitColliders[i].transform.parent)
                {
                    if (hitColliders[i].transform.parent.GetComponent<Rigidbody>() &&
                       !hitColliders[i].CompareTag("Player") &&
                       !hitColliders[i].CompareTag("Puppy") &&
                       !hitColliders[i].CompareTag("Kitten"))
                    {
                        hitColliders[i].transform.parent.GetComponent<Rigidbody>().AddForce(playerTransform.forward * attackForce); 
                    }
                }
            }

            // The attack lock lasts 0.6 s.
            Invoke("setFree", 0.6f);
		}
    }

    public override void sleep()
    {
        if(!isBusy)
        {
            float sleepDuration = 5.0f;

            isBusy = true;
            // While isSleep is set, OnTriggerEnter does nothing, so only the 5 s timer frees the
            // cat.
            isSleep = true;

            StartCoroutine(sleepInPosition(GameObject.FindWithTag("SleepingArea").transform.position));
            Invoke("setFree", sleepDuration);
            Invoke("moveBackCamera", sleepDuration);
            Variables.isSleepArea = false;
        }
    }

    public override void eat()
    {
        if(!isBusy)
        {
            // The meal is shorter, 3.5 s, and the cat stops 0.19 from the bowl.
            float eatDuration = 3.5f;
            float eatDistance = 0.19f;

            isBusy = true;
            
            // Area 1 is chosen whenever its flag is set, and area 2 otherwise. The flag of the
            // branch taken is cleared.
            if (Variables.isEatArea1)
            {
                StartCoroutine(eatInPosition(GameObject.FindWithTag("EatingArea1").transform.position, eatDuration, eatDistance));
                Variables.isEatArea1 = false;
            }
            else
            {
                StartCoroutine(eatInPosition(GameObject.FindWithTag("EatingArea2").transform.position, eatDuration, eatDistance));
                Variables.isEatArea2 = false;
            }

            Invoke("setFree", eatDuration);
            Invoke("moveBackCamera", eatDuration);
        }
    }

    private void applyJumpForce()
    {
        // A single ForceMode.Force push of 270 upward.
        GetComponent<Rigidbody>().AddForce(Vector3.up * jumpForce);
    }

    private void disableJump()
    {
        Variables.canJump = true;
        isJump = false;
    }

    private void setFree()
    {
        isBusy = false;
        isSleep = false;
    }

    private void moveBackCamera()
    {
        GameObject.FindWithTag("Manager").GetComponent<CameraPositionManager>().resetCamera();
    }

    private void OnTriggerEnter(Collider obj)
    {
        // A non-trigger contact while the cat is awake counts as landing. It schedules jump
        // re-enabling and freeing 0.3 s later, which also cuts short any lock in progress.
        if (!obj.isTrigger && !isSleep)
        {
            if (animalAnim.GetBool("IsLocomotion"))
            {
                locomotionAnimation();
            }
            else
            {
                idleAnimation();
            }

            Invoke("disableJump", 0.3f);
            Invoke("setFree", 0.3f);
        }
    }

    private void OnCollisionEnter(Collision obj)
    {
        if (obj.gameObject.CompareTag("Painting"))
        {
            // The cat attaches only when the y component of UtilityFunctions.eulerAnglesBetween is
            // under 50 in magnitude. Other painting contacts do nothing here.
            if(Mathf.Abs(UtilityFunctions.eulerAnglesBetween(playerTransform.rotation, obj.transform.rotation).y) < 50.0f)
            {
                // Holding isBusy stops navigation and makes jump, attack, sleep and eat refuse
                // while the cat hangs.
                isBusy = true;
                // The yaw is snapped to the painting so the cat faces it flat. The cat keeps its
                // own pitch and roll.
                playerTransform.rotation = Quaternion.Euler(playerTransform.eulerAngles.x, obj.transform.localEulerAngles.y, playerTransform.eulerAngles.z);
                // Both claw components have to exist at these paths, or this line throws before
                // the coroutine starts.
                playerTransform.FindChild(leftHand).GetComponent<ClawController>().accessScratchEffect = true;
                playerTransform.FindChild(rightHand).GetComponent<ClawController>().accessScratchEffect = true;

                StartCoroutine(hangFromPainting());
            }
        }
    }

    private void OnCollisionExit(Collision obj)
    {
        if (obj.gameObject.CompareTag("Painting"))
        {
            // This runs for any painting contact, including one rejected by the angle test. It
            // clears isBusy and turns gravity on whatever state they were in.
            isBusy = false;
            playerTransform.FindChild(leftHand).GetComponent<ClawController>().accessScratchEffect = false;
            playerTransform.FindChild(rightHand).GetComponent<ClawController>().accessScratchEffect = false;
            playerRigidBody.useGravity = true;
            // The walk animation is restored on release, whatever the animator's IsLocomotion
            // value.
            locomotionAnimation();
        }
    }
}
