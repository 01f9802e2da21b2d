using UnityEngine;

/// <summary>
/// Player cat with the lowest stats of the four; every action sets isBusy until a delayed setFree
/// clears it.
/// </summary>
public class Cat1Controller : Player 
{
	private const string leftHand = "cu_cat_spine/cu_cat_spine1/cu_cat_spine2/cu_cat_L_shoulder/"+
		"cu_cat_L_arm/cu_cat_L_forearm/cu_cat_L_hand/cu_cat_L_finger";
	private const string rightHand = "cu_cat_spine/cu_cat_spine1/cu_cat_spine2/cu_cat_R_shoulder/"+
		"cu_cat_R_arm/cu_cat_R_forearm/cu_cat_R_hand/cu_cat_R_finger";
    private EventHandler eventHandler;

    private int jumpForce;          //predefined jump force
    private int attackForce;        //predefined attack force
    private float speed;            //predefined running speed
    private float backSpeed;        //predefined backward speed
    private float rotateSpeed;      //predefinde turn speed

    private bool isBusy;            //defines if cat is busy with an action
    private bool isAttack;          //defines if cat is attacking
    private bool isJump;            //defines if cat is jumping
    private bool isSleep;           //defines if cat is sleeping
	
	void Start()
    {
        eventHandler = GameObject.FindWithTag("Manager").GetComponent<EventHandler>();

        //predefined stats values
        speed = 1.1f;
        // Backward speed is half the forward speed, in reverse: 1.1 * -0.5 = -0.55.
        backSpeed = speed * -0.5f;
        rotateSpeed = 1.1f;
        jumpForce = 200;
        attackForce = 25;

        initializeJoystick();

        initializeObjectComponents(transform, GetComponent<Animator>(), transform.FindChild("EmptyBody").gameObject, GetComponent<Rigidbody>());

        initializeNavigationParameters(speed, backSpeed, rotateSpeed);

        setBaseCollision(true);

        isBusy = false;
        isAttack = false;
        isJump = false;
        isSleep = false;
	}

    /*Predefined method from MonoBehavior*/
    void FixedUpdate()
    {
        // Free movement is blocked for as long as an action runs.
        if(!isBusy)
            navigation();

        // While airborne, jumpNavigation runs even though isBusy has stopped normal navigation.
        if(isJump)
            jumpNavigation();
    }
	
    public override void jump()
    {
        if (!isBusy && !isJump)
        {
            isBusy = true;
            isJump = true;

            jumpAnimation();
			// The force is delayed 0.3 s so the lift-off matches the jump animation.
			Invoke("applyJumpForce", 0.3f);
        }
    }

    public override void attack()
    {
        if(!isBusy)
        {
            isBusy = true;
            attackAnimation();

            float radius = 0.2f; //defines area that can be hit

            //defines array of collider items that can be affected
            Collider[] targets = Physics.OverlapSphere(playerTransform.position + transform.forward*0.1f, 
                radius);

            //apply attack force/damage to items within range
            for (int i = 0; i < targets.Length; i++)
            {
                //collider has a rigidbody
                if (targets[i].GetComponent<Rigidbody>())
                {
                    //collider is not cat or baby agent
                    if (!targets[i].CompareTag("Player") && !targets[i].CompareTag("Puppy") 
                        && !targets[i].CompareTag("Kitten") && !targets[i].CompareTag("Rat") 
                        && !targets[i].CompareTag("Rabbit") && !targets[i].CompareTag("Chicken"))
                    {
                        // Only props are pushed; animals are left out here and the kitten and rat
                        // get their own reactions below.
                        targets[i].GetComponent<Rigidbody>().AddForce(playerTransform.forward 
                            * attackForce);
                    }

                    //collider is kitten, retaliation occurs
                    else if (targets[i].CompareTag("Kitten"))
                        targets[i].GetComponent<KittenController>().retaliate();

                    //collider is rat, should run away
                    else if (targets[i].CompareTag("Rat"))
                        targets[i].GetComponent<MouseController>().stopMouseRun();
                }

                //collider's parent has a rigidbody
                if (targets[i].transform.parent 
                    && targets[i].transform.parent.GetComponent<Rigidbody>() && !targets[i].CompareTag("Player") 
                    && !targets[i].CompareTag("Puppy") && !targets[i].CompareTag("Kitten"))
                {
                    // This also pushes objects whose rigidbody sits on the parent, so compound
                    // props move as one.
                    targets[i].transform.parent.GetComponent<Rigidbody>().AddForce(playerTransform.forward 
                        * attackForce);
                }
            }

			// The attack locks the cat for 2.2 s, longer than the other cats' attacks.
			Invoke("setFree", 2.2f);
        }
    }

    public override void sleep()
    {
        if (!isBusy)
        {
            float sleepTimer = 5;
            isBusy = true;
            isSleep = true;

            StartCoroutine(sleepInPosition(GameObject.FindWithTag("SleepingArea").transform.position));

            // The sleeping-area flag is cleared so the same entry cannot start sleep again.
            Variables.isSleepArea = false;

            // Sleep and camera reset share one timer, so control and camera come back together.
            Invoke("setFree", sleepTimer);
            Invoke("moveBackCamera", sleepTimer);
        }
    }

    public override void eat()
    {
        if (!isBusy)
        {
            float timer = 6;
            float eatDistance = 0.33f;
            isBusy = true;

            // Area 1 takes priority; otherwise area 2 is assumed and its flag cleared.
            if (Variables.isEatArea1)
            {
                StartCoroutine(eatInPosition(GameObject.FindWithTag("EatingArea1").transform.position, timer, eatDistance));
                Variables.isEatArea1 = false;
            }
            else
            {
                StartCoroutine(eatInPosition(GameObject.FindWithTag("EatingArea2").transform.position, timer, eatDistance));
                Variables.isEatArea2 = false;
            }

            Invoke("setFree", timer);
            Invoke("moveBackCamera", timer);

        }
    }

    #region jump
    //calls cat jump method and finishes jump
    
    private void applyJumpForce()
    {
       
                GetComponent<Rigidbody>().AddForce(Vector3.up * jumpForce);
    }

    //disables cat jumping flag
    private void disableJump()
    {
        isJump = false;
        Variables.canJump = true;
    }
    #endregion

    //enables next action
    private void setFree()
    {
        isBusy = false;
        isSleep = false;
    }

    private void moveBackCamera()
    {
        GameObject.FindWithTag("Manager").GetComponent<CameraPositionManager>().resetCamera();
    }

    /*Automatic detection of colliding with terrain object*/
    void OnTriggerEnter(Collider obj)
    {
        if (!obj.isTrigger && !isSleep)
        {
            // On landing, the joystick's vertical input chooses between the run and idle
            // animation.
            if (playerJoyStick.position.y > 0)
                locomotionAnimation();
            else
                idleAnimation();

            // Jump and busy are cleared 0.3 s after landing, so a new jump cannot start at once.
            Invoke("disableJump", 0.3f);
            Invoke("setFree", 0.3f);
        }
    }
}
