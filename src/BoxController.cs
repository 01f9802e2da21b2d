using UnityEngine;

public class BoxController : MonoBehaviour {


    private bool shouldCollide;

    /// <summary>
    /// shouldCollide becomes true 2 seconds after spawn; until then neither the hidden-cat event
    /// nor the floor sound happens.
    /// </summary>
    private void Awake() {
        shouldCollide = false;
        Invoke("allowCollision", 2f);
    }

    private void allowCollision() {
        shouldCollide = true;
    }

    void OnTriggerExit(Collider obj) {
        if (shouldCollide && obj.CompareTag("Player")) {
            SingletonForScripts<ScoreEventManager>.Instance.hiddenCatEvent();
        }
    }

    void OnCollisionEnter(Collision obj) {
        if (shouldCollide && obj.gameObject.CompareTag("Floor")) {
            SingeltonBase<SoundManager>.Instance.playNonLivingSound((int)NonLivingSoundEffects.BOX);
        }
    }
    


}
