using UnityEngine;

public class AnimalDialogueManager : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Wiring this to a button's click event has no effect.
    /// </summary>
    public void BtnOnClick()
    {
    }
}
