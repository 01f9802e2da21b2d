using UnityEngine;

public class RainPositionController : MonoBehaviour {
	
	GameObject player;
	private Vector3 rain_position;
	
	
	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		// Follows the player in X and Z, 3 units ahead on Z, and keeps its own height.
		transform.position = new Vector3(player.transform.position.x, transform.position.y, player.transform.position.z + 3.0f);
	}
}
