using UnityEngine;
using System.Collections;

public class ScreenShot : MonoBehaviour {
	
	/// <summary>
	/// Starts at 0 each run, so file names repeat across sessions.
	/// </summary>
	int count = 0;
	
	// Update is called once per frame
	
	void Update () {
		if(Input.GetKeyDown("k"))
			StartCoroutine(ScreenshotEncode());
	}
	
	
	/// <summary>
	/// Waits for end of frame so ReadPixels reads the finished frame.
	/// </summary>
	IEnumerator ScreenshotEncode(){
		
		// wait for graphics to render
		yield return new WaitForEndOfFrame();
		
		// create a texture to pass to encoding
		Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		
		// put buffer into texture
		texture.ReadPixels(new Rect(0.0f, 0.0f, Screen.width, Screen.height), 0, 0);
		texture.Apply();
		
		// split the process up--ReadPixels() and the GetPixels() call inside of the encoder are both pretty heavy
		yield return 0;
		
		byte[] bytes = texture.EncodeToPNG();
		// The texture is created per shot, so it is destroyed to release its memory, before a
		// failed write can stop the coroutine.
		DestroyObject(texture);
		System.IO.Directory.CreateDirectory(Application.dataPath + "/Desktop");
		System.IO.File.WriteAllBytes(Application.dataPath + "/Desktop/testscreen-" + count + ".png", bytes);
		count ++;
	}
}
