// Stand-ins for the game's plug-ins and outside services. Each class says what it stands in for;
// services print what they were asked, as the player would see it.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>Stand-in for the iTween animation plug-in: RotateTo turns the object over the given
/// time and then sends "oncomplete"; PunchScale swells the scale and settles back.</summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear }

	Vector3 fromAngles, toAngles, baseScale, punch;
	float duration, elapsed;
	string oncomplete;
	bool rotating;

	public static void RotateTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.rotating = true;
		tween.fromAngles = target.transform.eulerAngles;
		tween.toAngles = (Vector3)args["rotation"];
		tween.duration = Convert.ToSingle(args["time"]);
		tween.oncomplete = args["oncomplete"] as string;
	}

	public static void PunchScale(GameObject target, Vector3 amount, float time)
	{
		foreach (iTween old in target.GetComponents<iTween>())
			if (!old.rotating && !old.destroyed) { target.transform.localScale = old.baseScale; old.duration = 0; Destroy(old); }
		iTween tween = target.AddComponent<iTween>();
		tween.baseScale = target.transform.localScale;
		tween.punch = amount;
		tween.duration = time;
	}

	void Update()
	{
		if (duration <= 0) return;
		elapsed += Time.deltaTime;
		float k = Mathf.Clamp01(elapsed / duration);
		if (rotating)
			transform.eulerAngles = new Vector3(Mathf.LerpAngle(fromAngles.x, toAngles.x, k), Mathf.LerpAngle(fromAngles.y, toAngles.y, k), Mathf.LerpAngle(fromAngles.z, toAngles.z, k));
		else
			transform.localScale = baseScale + punch * ((float)Math.Sin(k * Math.PI * 4) * (1 - k));
		if (k < 1) return;
		duration = 0;
		Destroy(this);
		if (oncomplete != null) gameObject.SendMessage(oncomplete);
	}
}

/// <summary>Stand-in for the on-screen joystick plug-in: the host sets the stick's position; a
/// disabled stick gives no input.</summary>
public class EasyMobileJoystick : MonoBehaviour
{
	Vector2 input;
	public bool enableJoyStick = true;
	public Vector2 position { get { return enableJoyStick ? input : new Vector2(0, 0); } set { input = value; } }
}

/// <summary>Stand-in for the gameplay recording service: keeps the recording state and prints
/// what it is asked. Recording is available as soon as a script asks.</summary>
public static class Everyplay
{
	public delegate void ReadyForRecordingDelegate(bool enabled);
	static bool recording, recorded;
	static readonly Dictionary<string, object> metadata = new Dictionary<string, object>();

	public static event ReadyForRecordingDelegate ReadyForRecording { add { value(true); } remove { } }
	internal static void Reset() { recording = recorded = false; metadata.Clear(); }

	public static bool IsRecording() { return recording; }
	public static void SetMaxRecordingMinutesLength(int minutes) { }
	public static void SetMetadata(string key, object value) { metadata[key] = value; }
	public static void SetThumbnailTargetTexture(Texture2D texture) { }
	public static void TakeThumbnail() { Engine.Report("recording: thumbnail taken"); }
	public static void StartRecording() { recording = true; Engine.Report("recording: started"); }
	public static void StopRecording()
	{
		if (!recording) return;
		recording = false;
		recorded = true;
		Engine.Report("recording: stopped");
	}
	public static void Show() { Engine.Report("recording: sharing screen shown"); }
	public static void PlayLastRecording()
	{
		Engine.Report(recorded ? "recording: replay of the last recording " + string.Join(", ", metadata) : "recording: nothing recorded yet");
	}
}

namespace GameAnalyticsSDK
{
	public class GA_Progression
	{
		public enum GAProgressionStatus { GAProgressionStatusStart, GAProgressionStatusComplete, GAProgressionStatusFail }
	}

	/// <summary>Stand-in for the analytics service: prints each event it is sent.</summary>
	public static class GameAnalytics
	{
		public static void NewDesignEvent(string eventId) { Engine.Report("analytics: design " + eventId); }
		public static void NewResourceEvent(bool sink, string currency, int amount, string itemType, string itemId)
		{
			Engine.Report("analytics: resource " + (sink ? "spent " : "gained ") + amount + " " + currency + " " + itemType + "/" + itemId);
		}
		public static void NewProgressionEvent(GA_Progression.GAProgressionStatus status, string progression01, string progression02, string progression03, int score)
		{
			Engine.Report("analytics: progression " + status + " " + progression01 + "/" + progression02 + "/" + progression03 + " score " + score);
		}
	}
}

namespace Prime31
{
	/// <summary>Stand-in for the Twitter sign-in and posting service: signing in always succeeds
	/// and raises loginSucceededEvent.</summary>
	public static class TwitterManager
	{
		public static event Action<string> loginSucceededEvent;
		static bool loggedIn;
		internal static void Reset() { loggedIn = false; }

		public static bool IsLoggedIn() { return loggedIn; }
		public static void Login()
		{
			loggedIn = true;
			Engine.Report("twitter: signed in");
			if (loginSucceededEvent != null) loginSucceededEvent("player");
		}
		public static void PostStatusUpdate(string status) { Engine.Report("twitter: posted \"" + status + "\""); }
	}
}

/// <summary>Stand-in for the interstitial ad service: prints each ad it is asked for.</summary>
public static class MoPubAndroidManager
{
	public enum INTERSTITIAL_STATES { CLOSED, OPENED }
	public static INTERSTITIAL_STATES INTERSTITIAL_AD_STATE;
	public static void RequestInterstitialAd() { Engine.Report("ad: interstitial requested"); }
	public static void ShowInterstitialAd() { Engine.Report("ad: interstitial shown"); }
}

/// <summary>Stand-in for the cross-promotion service that shows more games.</summary>
public static class PlayHaven
{
	public static void ShowMoreGames() { Engine.Report("ad: more games shown"); }
}

/// <summary>Stand-in for the app store's billing service. It answers unpaid; only a test's own
/// call to AnswerPaidForTests makes it answer paid.</summary>
public static class InAppBilling
{
	static bool paid;
	internal static void Reset() { paid = false; }
	public static void AnswerPaidForTests(bool answerPaid) { paid = answerPaid; }
	public static bool Purchase(string sku)
	{
		Engine.Report("purchase " + sku + ": " + (paid ? "paid" : "unpaid"));
		return paid;
	}
}

/// <summary>Stand-in for the mesh-shattering plug-in: Shatter breaks the object into two pieces
/// (each a copy that can break again, up to generationLimit) and removes the whole.</summary>
public class ShatterTool : MonoBehaviour
{
	public int generation = 1;
	public int generationLimit = 3;

	public void Shatter(Vector3 point)
	{
		Engine.Report("shattered: " + name);
		if (generation < generationLimit)
			for (int i = 0; i < 2; i++)
			{
				GameObject piece = (GameObject)Instantiate(gameObject, transform.position, transform.rotation);
				piece.name = name;
				piece.GetComponent<ShatterTool>().generation = generation + 1;
			}
		Destroy(gameObject);
	}
}
