using UnityEngine;

/// <summary>
/// Instantiates a virtual joystick prefab at the initial touch position when the player touches the screen.
/// Automatically destroys the joystick when the touch ends.
/// Useful for mobile platforms without physical input devices.
/// </summary>
public class JoyStickInsantiate : MonoBehaviour
{
    #region MonoBehavior Functions

    //Makes a new joystick when the first touch are detected
    void Update()
    {
        // Only the first touch is tracked. Other fingers never create or remove a joystick.
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Began)
            {
                // The screen pixel position is used directly as a world position with z 0. The
                // prefab is loaded from Resources/Single Joystick.
                Object.Instantiate(Resources.Load("Single Joystick"), new Vector3(Input.GetTouch(0).position.x, Input.GetTouch(0).position.y, 0f), Quaternion.identity);
            }
        }

        //Destroys the joystick at the end of the touch
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                // Found by tag, so the prefab must carry the tag "Single Joystick". Only one match
                // is removed per touch end.
                GameObject go = GameObject.FindWithTag("Single Joystick");

                if (go != null)
                {
                    Object.Destroy(go.gameObject);
                }
                
            }

        }
    }

    #endregion
}
