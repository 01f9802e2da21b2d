/*
 * Base class for the player's animal. navigation reads the on-screen joystick and moves and turns
 * the rigidbody, and coroutines walk the animal to a spot to sleep, eat or hang before reporting a
 * challenge. initializeJoystick and initializeObjectComponents must run before navigation, since
 * they fill the joystick, transform, animator and rigidbody fields, and
 * initializeNavigationParameters supplies the speeds. The five animation helpers at the end each
 * leave exactly one of eleven Is flags set in the animator.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using SampleClassLibrary;

public class Player : Animal
{
    /* Player object */
    protected EasyMobileJoystick playerJoyStick;
    private GameObject emptyBody;

    /* Player object components */
    protected Transform playerTransform;
    protected Rigidbody playerRigidBody;

    /* Player movement coefficients */
    private float joystickForwardAxis;
    private float joystickBackwardAxis;
    private float moveForwardSpeed;
    private float moveBackwardSpeed;
    private float turnSpeed;
    /// <summary>
    /// Reused for each turn; only its y component is set, from the joystick x.
    /// </summary>
    private Vector3 rotationY;

    /// <summary>
    /// Virtual and empty in this class.
    /// </summary>
    public virtual void attack() {}

    public virtual void jump() {}

    void Start () {}
    
    public void initializeJoystick() {
        playerJoyStick = GameObject.FindWithTag("Joystick").GetComponent<EasyMobileJoystick>();
    }

    /// <summary>
    /// setCamera runs last and uses body, so body must not be null.
    /// </summary>
    public void initializeObjectComponents(Transform tra, Animator anim, GameObject body, Rigidbody rigidBody) {
        playerTransform = tra;
        animalAnim = anim;
        emptyBody = body;
        playerRigidBody = rigidBody;

        setCamera();
    }

    public void setCamera() {
        // Rotate takes Euler degrees relative to the current orientation. The x, y, z read here
        // are quaternion components, each within -1 to 1, so the y turn comes to between 186 and
        // 188 degrees.
        emptyBody.transform.Rotate(emptyBody.transform.rotation.x, emptyBody.transform.rotation.y + 187, emptyBody.transform.rotation.z);
    }

    public void initializeNavigationParameters(float fSpeed, float bSpeed, float tSpeed) {
        moveForwardSpeed = fSpeed;
        moveBackwardSpeed = bSpeed;
        turnSpeed = tSpeed;
    }

    public void setBaseCollision(bool toggle) {
        GameObject[] paintings = GameObject.FindGameObjectsWithTag("Painting");
        BoxCollider[] colliders = playerTransform.GetComponents<BoxCollider>();
        for (int i = 0; i < colliders.Length; i++) {
            if(colliders[i].isTrigger) {

            }
        }
    }

    /// <summary>
    /// Each call handles one step, and its translations scale with Time.deltaTime and the joystick
    /// magnitude. The dead zone is x between -0.1 and 0.1 and y between -0.1 and 0.05; inside it
    /// only the idle animation is set.
    /// </summary>
    public override void navigation() {
        if (playerJoyStick.position.y > -0.1 && playerJoyStick.position.y < 0.05 && playerJoyStick.position.x > -0.1 && playerJoyStick.position.x < 0.1) {
			if (!animalAnim.GetBool("IsIdle")) idleAnimation();
		}
		else if (playerJoyStick.position.y > 0.05) {
			if (!animalAnim.GetBool("IsLocomotion")) locomotionAnimation();
            // Forward: both blend floats come from UtilityFunctions.scale of y, and the step is
            // moveForwardSpeed times |y| per second. With a speed of 2, y of 0.5 and a 0.02 s
            // step, the body moves 0.02 units.
            animalAnim.SetFloat("DirectionY", UtilityFunctions.scale(0.1f, 1, 0.6f, 1, playerJoyStick.position.y));
			animalAnim.SetFloat("Speed", UtilityFunctions.scale(0.1f, 1, 0f, 1, playerJoyStick.position.y));
            playerRigidBody.MovePosition(playerTransform.position + transform.forward * Time.deltaTime * moveForwardSpeed * Mathf.Abs(playerJoyStick.position.y));
		} else if (playerJoyStick.position.y < -0.1) {
			if (!animalAnim.GetBool("IsLocomotion")) locomotionAnimation();
			animalAnim.SetFloat("DirectionY", UtilityFunctions.scale(-1, -0.1f, 0, 0.4f, playerJoyStick.position.y));
            // moveBackwardSpeed is negative (each cat passes a negative backSpeed), so this moves
            // the body backward along transform.forward.
            playerRigidBody.MovePosition(playerTransform.position + transform.forward * Time.deltaTime * moveBackwardSpeed * Mathf.Abs(playerJoyStick.position.y));
		}

		// Straight forward, with x in the dead zone, issues the same forward MovePosition as
		// above.
		if (playerJoyStick.position.x < 0.1 && playerJoyStick.position.x > -0.1 && playerJoyStick.position.y > 0.05) {
            playerRigidBody.MovePosition(playerTransform.position + transform.forward * Time.deltaTime * moveForwardSpeed * Mathf.Abs(playerJoyStick.position.y));
        } else if (playerJoyStick.position.x > 0.1 || playerJoyStick.position.x < -0.1) {
			if (!animalAnim.GetBool("IsLocomotion")) locomotionAnimation();
			if (playerJoyStick.position.x > 0.1 || playerJoyStick.position.x < -0.1) {
				rotationY.Set(0, playerJoyStick.position.x, 0);
			}
            playerRigidBody.MoveRotation(playerTransform.rotation * Quaternion.Euler(rotationY.normalized * turnSpeed * UtilityFunctions.scale(0.1f, 1f, 0.6f, 1f, Mathf.Abs(playerJoyStick.position.x))));
        }
    }

    /// <summary>
    /// Steering used while jumping: forward at |y| units per second with no speed factor, and a
    /// turn of a full turnSpeed degrees per call with no scaling by x.
    /// </summary>
    public void jumpNavigation() {
		if (playerJoyStick.position.y > 0.05) {
            playerRigidBody.MovePosition(playerTransform.position + transform.forward * Time.deltaTime * Mathf.Abs(playerJoyStick.position.y));
		}
		
		if (playerJoyStick.position.x > 0.1 || playerJoyStick.position.x < -0.1) {
				rotationY.Set(0, playerJoyStick.position.x, 0);
                playerRigidBody.MoveRotation(playerTransform.rotation * Quaternion.Euler(rotationY.normalized * turnSpeed));
		} 
    }

    /// <summary>
    /// Coroutine. It faces the target, walks at 1 unit per second each physics step until within
    /// 0.2, then idles for 0.3 s and starts sleeping. After 1.5 s it registers the sleeping area if
    /// the sleep challenge is active.
    /// </summary>
    public IEnumerator sleepInPosition(Vector3 newPosition) {
        locomotionAnimation();
        animalAnim.SetFloat("Speed", 0);
        playerTransform.LookAt(newPosition);
        // Keeps only the yaw from LookAt, so a target above or below does not tilt the body.
        playerTransform.rotation = Quaternion.Euler(0, playerTransform.eulerAngles.y, 0);
        while (Vector3.Distance(playerTransform.position, newPosition) > 0.2f) {
            playerRigidBody.MovePosition(playerTransform.position + transform.forward * Time.deltaTime);
            yield return new WaitForFixedUpdate();
        }

        idleAnimation();
        yield return new WaitForSeconds(0.3f);
        sleepAnimation();

        yield return new WaitForSeconds(1.5f);

        if (UserPrefs.currentChallenge1 == ((int)Challenges.SLEEP) && Variables.isChallenge1On) {
            SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(GameObject.FindWithTag("SleepingArea"));
        }
    }

    /// <summary>
    /// Same walk as sleepInPosition at half speed until within eatDistance, then the drink
    /// animation and eat sound for eatTime minus 2 s. With an eatTime of 5 that is 3 s before
    /// idling and the challenge check.
    /// </summary>
    public IEnumerator eatInPosition(Vector3 newPosition, float eatTime, float eatDistance) {
        locomotionAnimation();
        animalAnim.SetFloat("Speed", 0);
        playerTransform.LookAt(newPosition);
        playerTransform.rotation = Quaternion.Euler(0, playerTransform.eulerAngles.y, 0);
        while (Vector3.Distance(playerTransform.position, newPosition) > eatDistance) {
            playerRigidBody.MovePosition(playerTransform.position + transform.forward * Time.deltaTime * 0.5f);
            yield return new WaitForFixedUpdate();
        }
        
        idleAnimation();
        yield return new WaitForSeconds(0.3f);
		drinkAnimation();
		SingeltonBase<SoundManager>.Instance.playCatSound((int)CatSoundEffects.EAT);
        yield return new WaitForSeconds(eatTime - 2f);
		idleAnimation();

        if (UserPrefs.currentChallenge1 == ((int)Challenges.EAT) && Variables.isChallenge1On) {
            SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(GameObject.FindWithTag("EatingArea1"));
        }
    }
	
	/// <summary>
	/// Integer Random.Range excludes the maximum, so the meow sound is requested on one call in
	/// fifteen.
	/// </summary>
	public void meow() {
		if (Random.Range(0, 15) == 0) SingeltonBase<SoundManager>.Instance.playCatSound((int)CatSoundEffects.MEOW);
	}

    /// <summary>
    /// Turns gravity off and slides the body down at 0.5 units per second until other code sets
    /// useGravity back to true, which is the only exit from the loop. After a further 0.3 s it
    /// restores the CameraCollider child's saved local position.
    /// </summary>
    public IEnumerator hangFromPainting() {
        Vector3 cameraColliderPosition = playerTransform.FindChild("CameraCollider").localPosition;
        float hangTime = 0.5f;
        hangAnimation();
        playerRigidBody.useGravity = false;
        while (!playerRigidBody.useGravity) {
            playerRigidBody.MovePosition(playerTransform.position - transform.up * Time.deltaTime * hangTime);
            yield return new WaitForFixedUpdate();
        }
        
        yield return new WaitForSeconds(0.3f);

        playerTransform.FindChild("CameraCollider").localPosition = cameraColliderPosition;
        locomotionAnimation();
    }

    /// <summary>
    /// Each of the five animation helpers sets its own flag and clears the other ten of the same
    /// eleven Is flags.
    /// </summary>
    public void attackAnimation() {
        animalAnim.SetBool("IsIdle", false);
        animalAnim.SetBool("IsLocomotion", false);
        animalAnim.SetBool("IsAttack", true);
        animalAnim.SetBool("IsJump", false);
        animalAnim.SetBool("IsWriggle", false);
        animalAnim.SetBool("IsPlay", false);
        animalAnim.SetBool("IsEat", false);
        animalAnim.SetBool("IsDrink", false);
        animalAnim.SetBool("IsSleep", false);
        animalAnim.SetBool("IsMassage", false);
        animalAnim.SetBool("IsHang", false); 
    }

    public void jumpAnimation() {
        animalAnim.SetBool("IsIdle", false);
        animalAnim.SetBool("IsLocomotion", false);
        animalAnim.SetBool("IsAttack", false);
        animalAnim.SetBool("IsJump", true);
        animalAnim.SetBool("IsWriggle", false);
        animalAnim.SetBool("IsPlay", false);
        animalAnim.SetBool("IsEat", false);
        animalAnim.SetBool("IsDrink", false);
        animalAnim.SetBool("IsSleep", false);
        animalAnim.SetBool("IsMassage", false);
        animalAnim.SetBool("IsHang", false);        
    }

    public void wriggleAnimation() {
        animalAnim.SetBool("IsIdle", false);
        animalAnim.SetBool("IsLocomotion", false);
        animalAnim.SetBool("IsAttack", false);
        animalAnim.SetBool("IsJump", false);
        animalAnim.SetBool("IsWriggle", true);
        animalAnim.SetBool("IsPlay", false);
        animalAnim.SetBool("IsEat", false);
        animalAnim.SetBool("IsDrink", false);
        animalAnim.SetBool("IsSleep", false);
        animalAnim.SetBool("IsMassage", false);
        animalAnim.SetBool("IsHang", false);
    }

    public void massageAnimation() {
        animalAnim.SetBool("IsIdle", false);
        animalAnim.SetBool("IsLocomotion", false);
        animalAnim.SetBool("IsAttack", false);
        animalAnim.SetBool("IsJump", false);
        animalAnim.SetBool("IsWriggle", false);
        animalAnim.SetBool("IsPlay", false);
        animalAnim.SetBool("IsEat", false);
        animalAnim.SetBool("IsDrink", false);
        animalAnim.SetBool("IsSleep", false);
        animalAnim.SetBool("IsMassage", true);
        animalAnim.SetBool("IsHang", false);        
    }

    public void hangAnimation() {
        animalAnim.SetBool("IsIdle", false);
        animalAnim.SetBool("IsLocomotion", false);
        animalAnim.SetBool("IsAttack", false);
        animalAnim.SetBool("IsJump", false);
        animalAnim.SetBool("IsWriggle", false);
        animalAnim.SetBool("IsPlay", false);
        animalAnim.SetBool("IsEat", false);
        animalAnim.SetBool("IsDrink", false);
        animalAnim.SetBool("IsSleep", false);
        animalAnim.SetBool("IsMassage", false);
        animalAnim.SetBool("IsHang", true);          
    }
}
