using UnityEngine;

public class TrackManager : MonoBehaviour {

	GameObject[] barriers;

	// Use this for initialization
	void Start () {

		GameObject innerBarriers = GameObject.FindWithTag("InnerBarriers");

		barriers = new GameObject[16];
		// Slot i holds child "Barrier(i+1)", from Barrier1 to Barrier16 under the InnerBarriers
		// object.
		for(int i=0;i<16;i++) {
			int num = i+1;
			string barrierName = "Barrier"+num;
			barriers[i] = innerBarriers.transform.FindChild(barrierName).gameObject;
		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
