/*
 * Reports a plate-drop score event and plays the plate sound when the plate hits a floor or wall.
 * Hits before allowCollision runs, two seconds after wake, are ignored.
 */
using UnityEngine;

public class PlateController : MonoBehaviour {

    private bool shouldCollide;

    void Awake() {
        shouldCollide = false;
        Invoke("allowCollision", 2.0f);
    }

    void allowCollision() {
        shouldCollide = true;
    }


    void OnCollisionEnter(Collision obj) {
        if (shouldCollide)
        {
            if (obj.gameObject.CompareTag("Floor") || obj.gameObject.CompareTag("Wall"))
            {
                SingletonForScripts<ScoreEventManager>.Instance.plateDropEvent();
                SingeltonBase<SoundManager>.Instance.playNonLivingSound((int)NonLivingSoundEffects.PLATE);
            }
        }
    }
}
