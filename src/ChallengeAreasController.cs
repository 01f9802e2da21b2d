/*
 * Runs floating challenge markers that bob in place. When the player walks in while no challenge
 * runs and no quest panel exists, the marker stores its area ID in Variables.areaID, plays a sound
 * and loads the quest pick panel from Resources. Leaving the trigger destroys the panel 2.5
 * seconds later.
 */
using UnityEngine;

public class ChallengeAreasController : MonoBehaviour {

    private const string challengeArea1 = "ChallengeArea1";
    private const string challengeArea2 = "ChallengeArea2";
    private const string challengeArea3 = "ChallengeArea3";
    private const string challengeArea4 = "ChallengeArea4";
    private const string challengeArea6 = "ChallengeArea6";
    private const string challengeArea7 = "ChallengeArea7";
    private const string questPickPanel = "uGUIMenus/QuestPickPanel";

    private Transform challengeTransform;
    private float translationFactor;
    private float oscillationAmplitude;
    private int areaID;

    void Awake() {

        challengeTransform = transform;
        oscillationAmplitude = 0.001f;
        translationFactor = 2f;

        // The area ID comes from the object's name. Objects tagged Chicken or Puppy share area 6,
        // no name maps to 5, and unlisted names keep 0.
        if (gameObject.name.Equals(challengeArea1)) {
            areaID = 0;
        } else if (gameObject.name.Equals(challengeArea2)) {
            areaID = 1;
        } else if (gameObject.name.Equals(challengeArea3)) {
            areaID = 2;
        } else if (gameObject.name.Equals(challengeArea4)) {
            areaID = 3;
        } else if (gameObject.name.Equals(challengeArea6) || gameObject.CompareTag("Chicken") || gameObject.CompareTag("Puppy")) {
            areaID = 6;       
        } else if (gameObject.name.Equals(challengeArea7)) {
            areaID = 7;
        }
    }

    void LateUpdate() {
        if (!gameObject.CompareTag ("Chicken") && !gameObject.CompareTag ("Puppy")) {
            // Adding 0.001 × cos(2t) each frame swings the height back and forth. Chickens and
            // puppies do not bob.
            challengeTransform.Translate(0, oscillationAmplitude * Mathf.Cos(Time.time * translationFactor), 0);
        } 
    }

    void OnTriggerEnter(Collider obj) {
        if (obj.CompareTag("Player") && !Variables.isChallengeOn && GameObject.FindWithTag("QuestPickPanel") == null && !Variables.isChallengeOn) {
            Variables.areaID = areaID;
            SingeltonBase<SoundManager>.Instance.playOtherSound((int)OtherSoundEffects.CHALLENGEAREA);
            Instantiate(Resources.Load(questPickPanel));
        }
    }

    void OnTriggerExit(Collider obj) {
        // Any collider leaving, not only the player, queues the panel's removal.
        Invoke("DestroyPanel", 2.5f);
    }

    private void DestroyPanel() {
        GameObject destroyObject = GameObject.FindWithTag("QuestPickPanel");
        if (destroyObject != null) {
            Destroy(destroyObject);
            Resources.UnloadUnusedAssets();
        }
    }

}
