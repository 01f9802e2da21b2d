/*
 * Toggles an Everyplay gameplay recording from one button. The first click starts recording once
 * Everyplay has reported it is ready. The second click stops it, sets its metadata and opens the
 * Everyplay view, and any later click replays the last recording.
 */
using UnityEngine;

public class RecordingScript : MonoBehaviour {
	
	
	bool recording = false;
	bool stopped = false;
	
	
	bool canRecord = false;
	
	public void OnReadyForRecording (bool enabled) {
        if (enabled) {
            canRecord = true;
        }
    }

	// Use this for initialization
	void Start () {
			// Subscribed here and removed in OnDestroy, so a destroyed component does not stay
			// subscribed.
			Everyplay.ReadyForRecording += OnReadyForRecording;
			Everyplay.SetMaxRecordingMinutesLength(15); //1-15 minutes. Any other value not specified here will fall back to default Everyplay duration.	
	}

	void OnDestroy () {
			Everyplay.ReadyForRecording -= OnReadyForRecording;
	}
	
    public void recordingClicked() {

        if (!recording)
        {
            if (canRecord)
            {
                recording = true;
                Everyplay.StartRecording();
            }


        }
        else
        {
            if (!stopped)
            {
                stopped = true;
                Everyplay.StopRecording();
                Everyplay.SetMetadata("name","cat");
                Everyplay.Show();
            }
            else
                Everyplay.PlayLastRecording();
        }


    }

}
