/*
 * Shows one random entry of Constants.TIPS in lbl_Tip at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class TipLoader : MonoBehaviour {

	public Text lbl_Tip;

	void Start() {
		int index = Random.Range(0,Constants.TIPS.Length);
		lbl_Tip.text = Constants.TIPS[index];
	}

}
