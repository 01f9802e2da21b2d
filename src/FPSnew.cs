using UnityEngine;
using UnityEngine.UI;

/* MonoBehaviour Requirements  
       Display GUIText with framesPerSecond
 * @Shows how to get current frames per second and write in string according to this values.
 @ Calculate framesPerSecond only once per interval in seconds.    
*/
 
public class FPSnew : MonoBehaviour
{
	public float updateInterval = 0.5f;
	private float accum = 0.0f;
	private float frames = 0.0f;
	private float timeleft= 0.0f;
	Text fps;

	void  Start()

	{
	    //check the GuiText is attached:
	    fps = GetComponent<Text>();
    if (!fps)
	    {
	        print("FramesPerSecond needs a GUIText component!");
	        enabled = false;
	        return;
	    }
		// Requests 60 fps for the whole application, not just this label.
		Application.targetFrameRate = 60;
		timeleft = updateInterval;
	}

	void  Update()
	{
		timeleft -= Time.deltaTime;
		// This adds the instant FPS scaled by timeScale; averaging over the frames gives the mean
		// FPS for the interval. A paused game (timeScale 0) reads as 0.
		accum += Time.timeScale/Time.deltaTime;
		++frames;

	  // Interval ended - update GUI text 
        if(timeleft <= 0.0)

        {
			fps.text = "FPS = "+(accum/frames).ToString("f2");
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
		}
	}
}
