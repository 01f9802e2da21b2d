/*
 * Swings the object's rotation back and forth between y = 150 and y = 210 degrees, each leg a
 * 5-second linear iTween. It also plays a meow when a click ray hits a collider tagged Player.
 */
using UnityEngine;
using System.Collections;
public class CatRotateScript : MonoBehaviour {

	private Vector3 lowerAngle;
	private Vector3 higherAngle;

	private Hashtable argsLtoH;
	private Hashtable argsHtoL;

    private bool lowToHigh = true;
    private float time = 5f;

	// Use this for initialization
	void Start () {

		lowerAngle = new Vector3 (0.0f, 150.0f, 0.0f);
		higherAngle = new Vector3 (0.0f, 210.0f, 0.0f);

		argsLtoH = new Hashtable ();
		argsLtoH.Add ("time", time);
		argsLtoH.Add ("rotation", higherAngle);
		argsLtoH.Add ("easetype", iTween.EaseType.linear);
		// iTween sends this method name to the tweened object when the leg ends, so renaming
		// CatRotationComplete breaks the loop.
		argsLtoH.Add ("oncomplete", "CatRotationComplete");

		argsHtoL = new Hashtable ();
		argsHtoL.Add ("time", time);
		argsHtoL.Add ("rotation", lowerAngle);
		argsHtoL.Add ("easetype", iTween.EaseType.linear);
		argsHtoL.Add ("oncomplete", "CatRotationComplete");

        iTween.RotateTo(this.gameObject, argsLtoH);
    }

	void CatRotationComplete ()
	{
		// lowToHigh records the direction of the leg just finished; flipping it and starting the
		// opposite tween keeps the swing going indefinitely.
		if (lowToHigh)
		{
			lowToHigh = false;
			iTween.RotateTo (this.gameObject, argsHtoL);
		}
		else
		{
			lowToHigh = true;
			iTween.RotateTo (this.gameObject, argsLtoH);
		}
	}


	// Update is called once per frame
	void  Update (){
		if ( Input.GetMouseButtonDown(0)){
			Ray ray =Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hitInfo;
			if (Physics.Raycast (ray,out hitInfo)){
				GameObject gO=hitInfo.collider.gameObject;
				if (gO.CompareTag("Player")) {
					SingeltonBase<SoundManager>.Instance.playCatSound((int)CatSoundEffects.MEOW);
				}
			}
		}
	}
}
