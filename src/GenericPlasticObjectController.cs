/*
 * Sets shouldCollide two seconds after the object wakes, through a delayed Invoke of
 * allowCollision.
 */
using UnityEngine;

public class GenericPlasticObjectController : MonoBehaviour {

    private bool shouldCollide;

    void Awake() {
        shouldCollide = false;
        Invoke( "allowCollision" , 2.0f );
    }

    void allowCollision() {
        shouldCollide = true;
    }

    void  OnCollisionEnter(Collision obj) {
    }

}
