/*
 * Switches the main camera between SmoothFollow tracking and five fixed viewpoints. Each set
 * method turns SmoothFollow off before copying a viewpoint's position and rotation, so following
 * cannot pull the camera away; resetCamera turns it back on. Start must have run first to fill the
 * viewpoint fields.
 */
using UnityEngine;

public class CameraPositionManager : MonoBehaviour 
{
	private SmoothFollow smoothFollow;
	private Quaternion camOriginalRotation;
	private Transform camPos1,camPos2,camPos3,camPos4,camPos5,mainCamera;

	void Start ()
	{
		mainCamera = Camera.main.transform;
		smoothFollow = Camera.main.GetComponent<SmoothFollow> ();
		// Viewpoints are children named CameraPosition1 to 5 under the object tagged
		// CameraPositions. Each line repeats the tag search.
		camPos1 = GameObject.FindWithTag ("CameraPositions").transform.FindChild ("CameraPosition1");
		camPos2 = GameObject.FindWithTag ("CameraPositions").transform.FindChild ("CameraPosition2");
		camPos3 = GameObject.FindWithTag ("CameraPositions").transform.FindChild ("CameraPosition3");
		camPos4 = GameObject.FindWithTag ("CameraPositions").transform.FindChild ("CameraPosition4");
		camPos5 = GameObject.FindWithTag ("CameraPositions").transform.FindChild ("CameraPosition5");
	}

	// Set camera to Sleep Mode
	public void setSleepCamera()
	{
		smoothFollow.enabled = false;
		mainCamera.position = camPos1.position;
		mainCamera.rotation = camPos1.rotation;
	}

	// Set camera to Eat Mode 1
	public void setEatCamera1()
	{
		smoothFollow.enabled = false;
		mainCamera.position = camPos2.position;
		mainCamera.rotation = camPos2.rotation;
	}

	// Set camera to Eat Mode 2
	public void setEatCamera2()
	{
		smoothFollow.enabled = false;
		mainCamera.position = camPos3.position;
		mainCamera.rotation = camPos3.rotation;
	}

	// Set camera towards level 3 active obstcles
	public void setLawnMowerCamera()
	{
		smoothFollow.enabled = false;
		mainCamera.position = camPos4.position;
		mainCamera.rotation = camPos4.rotation;
	}

	// Set camera towards level 3 active obstcles
	public void setMouseHoleCamera()
	{
		smoothFollow.enabled = false;
		mainCamera.position = camPos5.position;
		mainCamera.rotation = camPos5.rotation;
	}

	/// <summary>
	/// Only re-enables following; the camera holds the fixed pose until SmoothFollow next moves it.
	/// </summary>
	public void resetCamera()
	{
		smoothFollow.enabled = true;
	}
}
