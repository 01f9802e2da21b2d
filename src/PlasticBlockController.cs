/*
 * Plays the block sound through the SoundManager whenever the object hits the floor.
 */
using UnityEngine;

public class PlasticBlockController : MonoBehaviour {

    void OnCollisionEnter(Collision obj) {
        if (obj.gameObject.CompareTag("Floor"))
        {
            SingeltonBase<SoundManager>.Instance.playNonLivingSound((int)NonLivingSoundEffects.BLOCK);
        }
    }
}
