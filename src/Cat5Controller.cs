/*
 * Drives a player cat that walks through the inherited navigation while it is free, and performs
 * jump, attack, sleep and eat on request. All four actions share the isBusy lock. Each one sets
 * it, and setFree clears it later: Invoke calls setFree by name after a fixed delay, or 0.3 s
 * after a landing contact in OnTriggerEnter. Jumping also raises isJump, which keeps
 * jumpNavigation running in FixedUpdate until disableJump clears it. Sleep and eat move the cat to
 * tagged scene areas through coroutines, and they reset the camera when their lock ends.
 */
using UnityEngine;

public class Cat5Controller : Player 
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
		// The backward speed is negative so that navigation reverses the cat: 1.3 × −0.4 = −0.52.
		backSpeed = speed * -(0.4f);
        rotateSpeed = 1.1f;

        jumpForce = 250;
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
		// During a jump both isBusy and isJump are true, so only jumpNavigation runs until the
		// landing timers clear both flags.
		if (!isBusy) 
		{
            navigation();
		}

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
            // The upward force arrives 0.4 s after the animation starts. Invoke finds the method
            // by its string name, so renaming applyJumpForce silently stops the lift without any
            // compile error.
            Invoke("applyJumpForce", 0.4f);
        }
    }

    public override void attack()
    {
		if (!isBusy) 
		{
            isBusy = true;

            attackAnimation();

            // The hit test is a sphere of radius 0.2 centred 0.1 ahead of the cat, so it reaches
            // about 0.3 in front.
            float radius = 0.2f;
            Collider[] hitColliders = Physics.OverlapSphere(playerTransform.position + (transform.forward * 0.1f), radius);
            for(int i = 0; i < hitColliders.Length; i++)
            {
                if (hitColliders[i].GetComponent<Rigidbody>())
                {
                    // Rigidbodies with none of these tags are pushed forward by attackForce. A
                    // Kitten retaliates, a Rat stops running, and Player, Puppy, Rabbit and
                    // Chicken are left untouched here.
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

                // This check is independent of the one above. A collider whose parent has a
                // Rigidbody pushes that parent unless the collider is tagged Player, Puppy or
                // Kitten, so one hit can move both bodies.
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

            Invoke("setFree", 1.0f);
		}
    }

    public override void sleep()
    {
        if(!isBusy)
        {
            float sleepDuration = 5.0f;

            isBusy = true;
            // OnTriggerEnter ignores contacts while isSleep is set, so a contact cannot end the 5
            // s lock early.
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
            
            // Area 1 is used whenever its flag is set; otherwise the cat goes to area 2. The flag
            // named in the branch taken is then cleared.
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
        // AddForce defaults to ForceMode.Force and runs once, so the cat gets a single upward push
        // of 250.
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

    /// <summary>
    /// Any non-trigger collider that enters the cat's trigger counts as a landing, unless the cat
    /// is asleep. After 0.3 s jumping is re-enabled and the cat is freed. A contact during an
    /// attack or a meal therefore shortens that lock to 0.3 s.
    /// </summary>
    private void OnTriggerEnter(Collider obj)
    {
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
}
