/*
 * Lets the player's dog pick up a piece of meat in its mouth. Start chooses a mouth bone path from
 * the digits in the player object's name. Entering the trigger reports a smell score event and,
 * during the MEAT step of challenge five, reparents the meat onto that bone and retags it
 * PickedMeat.
 */
using UnityEngine;

public class MeatController : MonoBehaviour {

    private const string corgiDogMouth = "cu_puppy_spine/cu_puppy_spine1/cu_puppy_spine2/cu_puppy_neck0/cu_puppy_neck1/cu_puppy_head/cu_puppy_jaw/Mouth";
    private const string bullDogMouth = "spine1_loResSpine1/spine1_loResSpine2/spine1_loResSpine3/head1_neck/head1_head/jaw/Mouth";
    private const string weirdDogMouth = "Bip01/Bip01 Pelvis/Bip01 Spine/Bip01 Spine1/Bip01 Neck/Bip01 Neck1/Bip01 Head/Bone03/Bone04/Mouth";
    private const string dalmationDogMouth = "spine1_loResSpine1/spine1_loResSpine2/spine1_loResSpine3/head1_neck1/head1_head/Mouth";
    private Vector3 originalMeatPosition;
    private Quaternion originalMeatRotaion;
    string mouth;

    void Awake() {
        originalMeatPosition = transform.position;
        originalMeatRotaion = transform.rotation;
    }

    void Start() {
        Transform currPetDog = GameObject.FindWithTag("Player").transform;
        // The checks run in order and the first match wins, so a name containing both "2" and "4"
        // gets corgiDogMouth. A name with none of the listed digits leaves mouth unset.
        if (currPetDog.name.Contains("1") || currPetDog.name.Contains("4"))
        {
            mouth = corgiDogMouth;
        }
        else if (currPetDog.name.Contains("2") || currPetDog.name.Contains("7") || currPetDog.name.Contains("8"))
        {
            mouth = bullDogMouth;
        }
        else if (currPetDog.name.Contains("3") || currPetDog.name.Contains("5"))
        {
            mouth = weirdDogMouth;
        }
        else if (currPetDog.name.Contains("6") || currPetDog.name.Contains("9"))
        {
            mouth = dalmationDogMouth;
        }
    }

    void OnTriggerEnter(Collider obj) {
        if( obj.CompareTag( "Player" ) ) {
            SingletonForScripts<ScoreEventManager>.Instance.smellSteakEvent();

            if( UserPrefs.currentChallenge5 == ((int)Challenges.MEAT) && Variables.isChallenge5On && !Variables.isMeatPicked ) {
                if (Variables.hintActive) GameObject.FindWithTag("Manager").GetComponent<ArrowController>().UpdateArrowTarget();
                // isMeatPicked is set before reparenting, so later entries skip this block while
                // the flag stays set.
                Variables.isMeatPicked = true;
                transform.localScale = new Vector3(0.5f,0.5f,0.5f);
                // The meat becomes a child of the mouth bone at half scale and snaps to its
                // position and rotation, so it follows the dog's head from then on.
                transform.parent = obj.transform.FindChild( mouth );
                transform.position = obj.transform.FindChild( mouth ).position;
                transform.rotation = obj.transform.FindChild( mouth ).rotation;
                tag = "PickedMeat";
            }
        }
    }
}
