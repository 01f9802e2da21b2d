using UnityEngine;

public class ThunderRotation : MonoBehaviour {

	private GameObject player;
	private Vector3 thunder_position;
	private Quaternion thunder_rotation;
	private bool change;
	private Transform lightning_transform;
	private bool isThunderActive;
	private bool isInvoking;

	// Use this for initialization
	void Start () {	
		player = GameObject.FindWithTag ("Player");
		InvokeRepeating ("changeRotation",3,3);
		thunder_position = transform.position;
		thunder_rotation = transform.rotation;
		lightning_transform = GameObject.FindWithTag("LightningPos").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (change == false) {
			transform.position = thunder_position;
			transform.rotation = thunder_rotation;
		} else {
			thunder_position = lightning_transform.position;
			thunder_rotation = lightning_transform.rotation;
			change = false;
		}


	}

	void changeRotation () {
		change = true;
	}

	/// <summary>
	/// true plays thunder at once and then every 4 s. false stops the thunder; the lightning keeps
	/// following LightningPos.
	/// </summary>
	public void setIsThunderActive(bool active) {
		isThunderActive = active;
		if (isThunderActive == true) {
			InvokeRepeating("playThunderSound",0.0f,4.0f);
			isInvoking = true;
		} else {
			CancelInvoke ("playThunderSound");
			isInvoking = false;
		}
	}

	void playThunderSound() {
		SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.THUNDERSOUND);
	}
}
