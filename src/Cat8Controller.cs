/*
 * Controls a player cat that walks through the inherited navigation and performs jump, attack,
 * sleep and eat, all gated by one isBusy flag. Delayed Invoke calls by name, such as setFree,
 * disableJump and moveBackCamera, end each action. Landing contacts in OnTriggerEnter free the cat
 * after 0.3 s. isJump keeps jumpNavigation running in FixedUpdate while the cat is airborne. A
 * contact with a painting the cat nearly faces locks the cat, aligns its yaw, switches on claw
 * scratch effects and starts hangFromPainting. Ending that contact reverses these steps and
 * enables gravity.
 */
using UnityEngine;

public class Cat8Controller : Player 
{
    /// <summary>
    /// Paths from the root to each hand bone. FindChild walks them one name at a time, so a renamed
    /// bone makes it return null and the claw lookups fail.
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
		// Backward speed works out to 1.3 × −0.5 = −0.65, negative so the cat reverses.
		backSpeed = speed * -(0.5f);
        rotateSpeed = 1.1f;

        jumpForce = 280;
		attackForce = 45;
        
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

        // jumpNavigation depends only on isJump, so it still runs while isBusy blocks navigation.
        if (isJump)
        {
            jumpNavigation();
        }
    }

    public override void jump()
    {
        // Both flags must be clear. isJump stays set until disableJump runs after landing, which
        // blocks double jumps.
        if (!isBusy && !isJump)
        {
            isBusy = true;
            isJump = true;
            jumpAnimation();
            // After 0.22 s the force is applied through the method named by this string.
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
            // Sphere of radius 0.2 whose centre is 0.1 in front of the cat.
            Collider[] hitColliders = Physics.OverlapSphere(playerTransform.position + (transform.forward * 0.1f), radius);
            for(int i = 0; i < hitColliders.Length; i++)
            {
                if(hitColliders[i].GetComponent<Rigidbody>())
                {
                    // Any Rigidbody without these tags is pushed forward with attackForce 45.
                    // Kitten and Rat get their own reactions, and the remaining tags are left
                    // alone.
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

                if(hitColliders[i].transform.parent)
                {
                    // Here the parent's Rigidbody is pushed unless the collider carries one of
                    // these five tags. Chicken is not among them, so a Chicken collider with a
                    // parent body still pushes the parent.
                    if (hitColliders[i].transform.parent.GetComponent<Rigidbody>() &&
                       !hitColliders[i].CompareTag("Player") &&
                       !hitColliders[i].CompareTag("Puppy") &&
                       !hitColliders[i].CompareTag("Kitten") &&
                        !hitColliders[i].CompareTag("Rat") &&
                       !hitColliders[i].CompareTag("Rabbit"))
                    {
                        hitColliders[i].transform.parent.GetComponent<Rigidbody>().AddForce(playerTransform.forward * attackForce); 
                    }
                }
            }

            // The cat stays locked for 0.6 s after an attack.
            Invoke("setFree", 0.6f);
		}
    }

    public override void sleep()
    {
        if(!isBusy)
        {
            float sleepDuration = 5.0f;

            isBusy = true;
            // While isSleep is set, OnTriggerEnter exits early, so nothing frees the cat before
            // the 5 s timer.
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
            // The meal takes 3.5 s, and the cat stops 0.19 from the bowl.
            float eatDuration = 3.5f;
            float eatDistance = 0.19f;

            isBusy = true;

            // The cat eats at area 1 while its flag is set, otherwise at area 2. Either way, the
            // flag in that branch is cleared.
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
        // AddForce defaults to ForceMode.Force, so this is one upward push of 280.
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
        // Contacts count only if the other collider is solid and the cat is awake. Such a contact
        // frees the cat after 0.3 s, even in the middle of an attack or a meal.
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
            // Attaching requires the y component returned by UtilityFunctions.eulerAnglesBetween
            // to be under 50 in magnitude. Other painting contacts are ignored.
            if(Mathf.Abs(UtilityFunctions.eulerAnglesBetween(playerTransform.rotation, obj.transform.rotation).y) < 50.0f)
            {
                // With isBusy set, navigation stops and every action request is refused until the
                // contact ends.
                isBusy = true;
                // The cat keeps its own pitch and roll, while y takes the painting's local yaw.
                playerTransform.rotation = Quaternion.Euler(playerTransform.eulerAngles.x, obj.transform.localEulerAngles.y, playerTransform.eulerAngles.z);
                // Both ClawController lookups rely on the bone paths above and throw if either
                // path is missing.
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
            // This runs for every painting contact that ends, whether or not the cat attached. It
            // clears isBusy and switches gravity on regardless of their previous state.
            isBusy = false;
            playerTransform.FindChild(leftHand).GetComponent<ClawController>().accessScratchEffect = false;
            playerTransform.FindChild(rightHand).GetComponent<ClawController>().accessScratchEffect = false;
            playerRigidBody.useGravity = true;
            // The walk animation replaces the hanging pose, without checking IsLocomotion.
            locomotionAnimation();
        }
    }
}
