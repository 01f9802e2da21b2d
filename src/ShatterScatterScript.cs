/*
 * Breaks a piece apart and adds to the score when the player, floor or wall hits it with at least
 * the minimum relative speed. startScatter gives the piece a random push for 0.1 seconds, then
 * stopScatter clears the force and removes the object 5 seconds later.
 */
using UnityEngine;

public class ShatterScatterScript : MonoBehaviour {
	
	private ConstantForce cf;
	float requiredForce = 0.01f;
	
	// Use this for initialization
	void Start () {
		cf = GetComponent<ConstantForce>();
	}
		
	public void OnCollisionEnter(Collision collision) {
		if(collision.gameObject.CompareTag("Player") || collision.gameObject.CompareTag("Floor") ||collision.gameObject.CompareTag("Wall")) {		
			if(collision.relativeVelocity.magnitude >= requiredForce) {
				foreach(ContactPoint contact in collision.contacts) {
			    // The loop breaks on the first contact that belongs to the colliding object, so
			    // one hit scores and shatters only once.
			    if(contact.otherCollider == collision.collider) {
			    			ScoreManager.AddScore(this.gameObject);
							GetComponent<ShatterTool>().Shatter(contact.point);
							break;
			    }
			  }
			}
		}
	}
	
	public void startScatter() {			
		float x_move = Random.Range(-0.5f, 0.5f);
		float y_move = Random.Range(0.0f, 0.5f);
		float z_move = Random.Range(-0.5f, 0.5f);
		cf.force = new Vector3(x_move,y_move,z_move);
		Invoke("stopScatter", 0.1f);
	}
	
	private void stopScatter() {
		cf.force = Vector3.zero;
		Invoke("removePieces",5.0f);
	}
	
	private void removePieces() {
		Destroy(this.gameObject);
	}
}
