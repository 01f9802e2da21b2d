/*
 * Controls a player cat through the inherited navigation and exposes jump, attack, sleep and eat,
 * which all gate on one isBusy flag. Each action raises isBusy and schedules setFree by name with
 * Invoke. Landing contacts in OnTriggerEnter schedule setFree and disableJump 0.3 s later. While
 * isJump stays set, FixedUpdate keeps calling jumpNavigation. Sleep and eat run positioning
 * coroutines toward tagged scene objects, then reset the camera through the manager's
 * CameraPositionManager when the lock expires.
 */
using UnityEngine;

public class Cat6Controller : Player 
{
    private const string leftHand = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand/Bip001 L Finger0";
    private const string rightHand = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand/Bip001 R Finger0";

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
		// The negative factor makes backward motion: 1.3 × −0.4 = −0.52.
		backSpeed = speed * -(0.4f);
        rotateSpeed = 1.1f;

        jumpForce = 260;
		attackForce = 36;        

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
		// Navigation is suspended for as long as any action holds isBusy.
		if (!isBusy) 
		{
            navigation();
		}

        if (isJump)
        {
            // jumpNavigation runs even while isBusy blocks navigation, so airborne steering
            // depends only on isJump.
            jumpNavigation();
        }
    }

    public override void jump()
    {
        // The isJump check blocks a second jump until disableJump runs after landing.
        if (!isBusy && !isJump)
        {
            isBusy = true;
            isJump = true;
            jumpAnimation();
            // The push is delayed 0.4 s so that it lines up with the animation. The string has to
            // match applyJumpForce exactly.
            Invoke("applyJumpForce", 0.4f);
        }
    }

    public override void attack()
    {
		if (!isBusy) 
		{
            isBusy = true;

            attackAnimation();

            float radius = 0.2f;
            // A sphere of radius 0.2 with its centre 0.1 in front of the cat.
            Collider[] hitColliders = Physics.OverlapSphere(playerTransform.position + (transform.forward * 0.1f), radius);
            for(int i = 0; i < hitColliders.Length; i++)
            {
                if (hitColliders[i].GetComponent<Rigidbody>())
                {
                    // Bodies without any listed tag take a forward push of attackForce, 36 here.
                    // Kitten and Rat receive their own calls instead, and the other listed tags
                    // are skipped.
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

                // A parent Rigidbody is pushed separately, unless the hit collider is tagged
                // Player, Puppy or Kitten.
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

            // The attack keeps the cat locked for 1 s.
            Invoke("setFree", 1.0f);
		}
    }

    public override void sleep()
    {
        if(!isBusy)
        {
            float sleepDuration = 5.0f;

            isBusy = true;
            // Setting isSleep keeps OnTriggerEnter from scheduling an early setFree during the 5 s
            // sleep.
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
            float eatDuration = 4.0f;
            float eatDistance = 0.25f;

            isBusy = true;

            // The meal goes to area 1 while its flag is set, or to area 2 otherwise. The flag in
            // the chosen branch is cleared afterwards.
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

            // Freeing and the camera reset share eatDuration, so they fire together after 4 s.
            Invoke("setFree", eatDuration);
            Invoke("moveBackCamera", eatDuration);
        }
    }

    private void applyJumpForce()
    {
        // One ForceMode.Force push of 260 upward.
        GetComponent<Rigidbody>().AddForce(Vector3.up * jumpForce);
    }

    /// <summary>
    /// In this cat, isSleep is cleared on landing as well as in setFree.
    /// </summary>
    private void disableJump()
    {
        Variables.canJump = true;
        isJump = false;
        isSleep = false;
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
        // Trigger colliders are ignored, and so is every contact while the cat sleeps.
        if (!obj.isTrigger && !isSleep)
        {
            // The animator's IsLocomotion value decides whether the cat comes down into its walk
            // or into idle.
            if (animalAnim.GetBool("IsLocomotion"))
            {
                locomotionAnimation();
            }
            else
            {
                idleAnimation();
            }

            // Both timers fire after 0.3 s. setFree also ends any attack or meal lock that is
            // still running.
            Invoke("disableJump", 0.3f);
            Invoke("setFree", 0.3f);
        }
    }
}
