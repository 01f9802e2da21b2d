/*
 * While the Player stays in a seat trigger, sets RotateObject's local rotation to a fixed X angle
 * picked by the seat's name, keeping DefaultRotation's Y and Z. Any other name changes nothing.
 */
using UnityEngine;
using System;

public class SeeSawSittingController : MonoBehaviour {

	public Vector3 DefaultRotation;
	public GameObject RotateObject;

	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}

	void OnTriggerStay ( Collider other  ){
		if(other.gameObject.tag.Equals("Player")){
			if(name.Equals("Seat_SeaSaw01")){
				RotateObject.transform.localRotation = Quaternion.Euler(389.4508f, DefaultRotation.y, DefaultRotation.z);
			}else if(name.Equals("Seat_SeaSaw02")){
				RotateObject.transform.localRotation = Quaternion.Euler(340.4358f, DefaultRotation.y, DefaultRotation.z);
			}
		}
	}
}
