/*
 * Positions a rabbit on its checkpoint path when it loads, using the saved hiddenRabbit flag. When
 * the player enters its trigger while challenge 4 is on and at step 1, a coroutine turns and moves
 * the rabbit through each checkpoint in order. It then registers a short-lived object with the
 * challenge manager and saves hiddenRabbit as false.
 */
using UnityEngine;
using System.Collections;

public class RabbitController : NPCAnimal {
    //private variables
	bool isHidden;
    public GameObject[] rabbitWalkPath;//checkpoints for walking

	void Awake()
	{
		UserPrefs.Load();

		animalAnim = GetComponent<Animator>();
		animalRigidBody = GetComponent<Rigidbody>();
		animalTransform = transform;

		isHidden = false;

	    //animator disabling
		if(!Variables.isOutside || UserPrefs.currentEpisode == 2)
		{
			setAnimator(false);
		}

		//Unhide or Hide Rabbit
		if(UserPrefs.hiddenRabbit)
		{
			animalTransform.position = rabbitWalkPath[0].transform.position;
			animalTransform.rotation = rabbitWalkPath[0].transform.rotation;
		}
		else
		{
			animalTransform.position = rabbitWalkPath[rabbitWalkPath.Length - 1].transform.position;
			animalTransform.rotation = rabbitWalkPath[rabbitWalkPath.Length - 1].transform.rotation;
		}
	}

    //rabbit should be coming out of hiding and walk around by itself
    IEnumerator unHide()
    {
        int pathIndex = 0; //index for array rabbitWalkPath
        float speed = 1f;
        float acceptableCheckpointDistance = 0.5f;

        hopAnimation();

        // The index only advances once the rabbit is within 0.5 units of the current checkpoint.
        // Each fixed step moves it speed * deltaTime forward, so a 0.02 s step moves it 0.02
        // units.
        while(pathIndex < rabbitWalkPath.Length)
        {       
            UtilityFunctions.lookAtTarget(animalTransform, rabbitWalkPath[pathIndex].transform, 4f);
            animalRigidBody.MovePosition(animalTransform.position + transform.forward * Time.deltaTime * speed);
            if (Vector3.Distance(animalTransform.position, rabbitWalkPath[pathIndex].transform.position) < acceptableCheckpointDistance)
                pathIndex++; // checkpoint matches move to next one
            yield return new WaitForFixedUpdate();// wait for next fixed update
        	
        }

        yield return new WaitForSeconds(0.3f);
		stillAnimation();
        yield return new WaitForSeconds(1f);
        // The object is destroyed 3 seconds after being handed to registerForChallenge.
        GameObject challengeObject = new GameObject();
        challengeObject.name = "16";
        Destroy(challengeObject, 3);
        SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(challengeObject);
        // Saving false makes the next Awake place the rabbit at the end of the path.
        UserPrefs.hiddenRabbit = false;
        UserPrefs.Save();

    }

    //detect player colliding with rabbitbush
	void OnTriggerEnter(Collider obj)
	{
		if (obj.CompareTag("Player") && !isHidden && UserPrefs.currentChallenge4 == 1 && Variables.isChallenge4On)
        {
            // This is set before the coroutine starts, so entering the trigger again cannot start
            // a second walk.
            isHidden = true;
            StartCoroutine("unHide");
        }
	}

	#region animation
	void stillAnimation()
	{
		animalAnim.SetBool("IsIdle", true);
		animalAnim.SetBool("IsHop", false);
	}

	void hopAnimation()
	{
		animalAnim.SetBool("IsIdle", false);
		animalAnim.SetBool("IsHop", true);
	}
	#endregion
}
