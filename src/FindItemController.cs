using UnityEngine;

public class FindItemController : MonoBehaviour {

    private int itemID;

    void Awake() {

        // The item's name is its objective ID: 13 is the kitten's toy, 17 the item of challenge 2.
        // Every other name keeps the default 0.
        if (gameObject.name.Equals("13")) {
            itemID = 0;
        } else if (gameObject.name.Equals("17")) {
            itemID = 1;
        }
    }

    void OnTriggerEnter(Collider obj) {
        if (obj.CompareTag("Player")) {
            if (UserPrefs.currentChallenge6 == 1 && Variables.isChallenge6On && itemID == 0) {
				GameObject.FindWithTag("Kitten").GetComponent<KittenController>().acceptChallenge(gameObject);
            } else if (UserPrefs.currentChallenge2 == 3 && Variables.isChallenge2On && itemID == 1) {
                SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(gameObject);
            } else if (UserPrefs.currentChallenge3 == 4 && Variables.isChallenge3On && itemID == 2) {
                SingletonForScripts<ChallengeManagerInterface>.Instance.registerForChallenge(gameObject);
            }
        }
    }
}
