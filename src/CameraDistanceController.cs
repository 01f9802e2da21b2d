/*
 * Eases Variables.cameraDistance at one unit per second toward 7 while the Animator's IsLocomotion
 * is set, and toward 6 otherwise.
 */
using UnityEngine;

public class CameraDistanceController : MonoBehaviour {

	private Animator playerAnim;

	void Start () {
        playerAnim = GetComponent<Animator> ();
		Variables.cameraDistance = 7f;

	}
	
	void Update ()
	{
		if (playerAnim.GetBool ("IsLocomotion"))
		{
			if (Variables.cameraDistance < 7f)
				Variables.cameraDistance += Time.deltaTime;
		}
		else
		{
			if (Variables.cameraDistance > 6f)
				Variables.cameraDistance -= Time.deltaTime;
		}
	}
}
