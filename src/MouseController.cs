/*
 * Runs the rat chase. The rat stays hidden and inert until startMouseRun shows it, and then the
 * inherited move steps it along its waypoints each frame. Reaching the last waypoint counts as an
 * escape, which resets the rat and raises a lose event. stopMouseRun is the catch: it scores,
 * pushes the rat and plays the death effect, then resets the rat after 4 s. Collision with the
 * player is ignored for the first 1.5 s of a run.
 */
using UnityEngine;

public class MouseController : MovableObjectClass {
    private const string meshObject = "Rat_";
    public GameObject[] mouseWayPoints;
    private GameObject ratDeathEffect;
    private Animator mouseAnim;
    private BoxCollider mouseCollider;
    private Rigidbody mouseRigidBody;
    private SkinnedMeshRenderer mouseMesh;
    
    private Vector3 originalPos;

    private bool isOut;


    private void Awake() {
        // Loaded once here and instantiated at each catch.
        ratDeathEffect = (GameObject)Resources.Load("Effects/RatDeathEffect");
		
        initializeParameters(transform, 0.6f, mouseWayPoints);
		
        mouseAnim = GetComponent<Animator>();
        mouseCollider = GetComponent<BoxCollider>();
        mouseRigidBody = GetComponent<Rigidbody>();
        mouseMesh = objectTransform.FindChild(meshObject).GetComponent<SkinnedMeshRenderer>();

        // resetMouse returns the rat here.
        originalPos = objectTransform.position;

        mouseRigidBody.isKinematic = true;
        mouseAnim.enabled = false;
        mouseCollider.enabled = false;
        mouseMesh.enabled = false;
        isOut = false;
    }

    void Update () {
		// In episode 2 the rat moves even while isOut is false.
		if(isOut || UserPrefs.currentEpisode == 2) {
			move(0.8f);

			// Reaching the final waypoint (within the distance Awake accepts) counts as an escape:
			// the chase ends and the rat is lost.
			if (wayPointIndex == wayPointCount - 1 && Vector3.Distance(objectTransform.position, mouseWayPoints[wayPointIndex].transform.position) < acceptWayPointDistance) {
				Variables.mouseChaseStarted = false;
				resetMouse();
                SingletonForScripts<ScoreEventManager>.Instance.loseRatEvent();
			}
		}
	}

    private void moveBackCamera() {
        GameObject.FindWithTag("Manager").GetComponent<CameraPositionManager>().resetCamera();
    }

    /// <summary>
    /// Undoes startMouseRun and sets wayPointIndex to 0, so the next run starts from the first
    /// waypoint.
    /// </summary>
    private void resetMouse() {
        isOut = false;
        mouseRigidBody.isKinematic = true;
        mouseAnim.enabled = false;
        mouseCollider.enabled = false;
        mouseMesh.enabled = false;
        objectTransform.position = originalPos;
        wayPointIndex = 0;
    }

    public void stopMouseRun() {
        Variables.mouseChaseStarted = false;
        isOut = false;
        SingletonForScripts<ScoreEventManager>.Instance.catchRatEvent();
		// The push needs a body that physics moves; resetMouse makes it kinematic again.
		mouseRigidBody.isKinematic = false;
		// Pushes the rat with a force of 30 along the player's facing.
		GetComponent<Rigidbody>().AddForce(GameObject.FindWithTag("Player").transform.forward * 30f);
        dissolveMouse(4f);
		
		// The catch challenge goes through the kitten, whose acceptChallenge also requires
		// challenge 6 to be on.
		if (UserPrefs.currentChallenge6 == ((int)Challenges.CATCH) && Variables.isChallenge6On) {
			GameObject obj = new GameObject();
			obj.name = "14";
			GameObject.FindWithTag("Kitten").GetComponent<KittenController>().acceptChallenge(obj);
		}
		
        mouseAnim.SetBool("IsRun", false);
        mouseAnim.SetBool("IsDead", true);
    }

    /// <summary>
    /// Adds the score, spawns the effect at the rat with the prefab's own rotation, and schedules
    /// the reset.
    /// </summary>
    private void dissolveMouse(float dissolveTime) {
        ScoreManager.AddScore(base.gameObject);
        Instantiate(ratDeathEffect, objectTransform.position, ratDeathEffect.transform.rotation);
        Invoke("resetMouse", dissolveTime);
    }

    /// <summary>
    /// Both collision helpers enable both box colliders; they differ only in the IgnoreCollision
    /// flag between the rat and the player.
    /// </summary>
    private void enableCollision()
    {
        gameObject.GetComponent<BoxCollider>().enabled = true;
        GameObject.FindWithTag("Player").GetComponent<BoxCollider>().enabled = true;
        Physics.IgnoreCollision(mouseCollider, GameObject.FindWithTag("Player").GetComponent<BoxCollider>(), false);
    }

    private void disableCollision()
    {
        gameObject.GetComponent<BoxCollider>().enabled = true;
        GameObject.FindWithTag("Player").GetComponent<BoxCollider>().enabled = true;
        Physics.IgnoreCollision(mouseCollider, GameObject.FindWithTag("Player").GetComponent<BoxCollider>());
    }

    public void startMouseRun() {
        // A new run drops the reset still pending from the last catch, and the body that catch
        // pushed is kinematic again, as resetMouse would leave it.
        CancelInvoke("resetMouse");
        mouseRigidBody.isKinematic = true;
        mouseAnim.enabled = true;
        mouseMesh.enabled = true;
        gameObject.GetComponent<BoxCollider>().enabled = true;
        mouseRigidBody.useGravity = false;
        // The player passes through the rat until enableCollision runs 1.5 s later, together with
        // the camera reset.
        disableCollision();
        mouseAnim.SetBool("IsRun", true);
        mouseAnim.SetBool("IsDead", false);
		SingletonForScripts<ScoreEventManager>.Instance.ratRunEvent();
		if (UserPrefs.isSound) GetComponent<AudioSource>().Play();
        float movementWaitTime = 1.5f;
        isOut = true;
        Invoke("moveBackCamera", movementWaitTime);
        Invoke("enableCollision", movementWaitTime);
        Variables.isMouseHoleArea = false;
    }
}
