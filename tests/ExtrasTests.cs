/*
 * Tests side features. The record button toggles recording and then replays, and a quest is
 * recorded when the setting is on. The screenshot key writes a PNG, and the JSON and BSON samples
 * run through the host. ThreadSafeStore builds each key's value only once.
 */
using System;
using System.IO;
using Newtonsoft.Json.Utilities;
using UnityEngine;
using Xunit;

/// <summary>Recording, the screenshot key, the JSON samples and the store they rest on.</summary>
public class ExtrasTests : GameTest
{
	[Fact]
	public void RecordingButtonStartsStopsAndReplays()
	{
		RecordingScript button = Make("btn_Record", "Untagged", typeof(RecordingScript)).GetComponent<RecordingScript>();
		Frame();
		button.recordingClicked();
		Assert.True(Everyplay.IsRecording());
		button.recordingClicked();
		Assert.False(Everyplay.IsRecording());
		Assert.True(Printed("recording: sharing screen shown"));
		button.recordingClicked();
		Assert.True(Printed("recording: replay of the last recording [name, cat]"));
	}

	[Fact]
	public void QuestIsRecordedWhenTheSettingAllowsIt()
	{
		Level();
		UserPrefs.recordEnabled = true;
		StartQuest(0, 0);
		Assert.True(Everyplay.IsRecording());
		// 32 seconds of quest time passes before the thumbnail check; finding the newspaper then
		// ends the quest and the recording.
		Run(32);
		Assert.True(Printed("recording: thumbnail taken"));
		Enter(Make("NewsPaper", "Untagged", typeof(NewsPaperController)), pet);
		Assert.False(Everyplay.IsRecording());
		Run(2.2f);
		GameObject.Find("QuestComplete(Clone)/Panel/btn_Everyplay").GetComponent<QuestCompleteListener>().OnBtnClick();
		Assert.True(Printed("recording: replay of the last recording [area, 0]"));
	}

	[Fact]
	public void ScreenshotKeySavesAPicture()
	{
		// The old file is deleted first, so the read below proves that this run wrote it.
		string file = Application.dataPath + "/Desktop/testscreen-0.png";
		if (File.Exists(file)) File.Delete(file);
		Make("ScreenShot", "Untagged", typeof(ScreenShot));
		Frame();
		Input.PressKey("k");
		Run(0.05f);
		byte[] png = File.ReadAllBytes(file);
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, png[..4]);
		File.Delete(file);
	}

	[Fact]
	public void JsonAndBsonSamplesRoundTripTheModel()
	{
		Host host = new Host();
		host.Execute("show RenleRa.Json.Examples.JNSimpleObjectSample.Sample");
		Assert.Equal("4", Engine.Output[0]);
		host.Execute("show RenleRa.Json.Examples.JNBsonSample.Sample");
		Assert.Equal("Simple Object", Engine.Output[2]);
		// Output[1] holds the BSON bytes in Base64, and their decoded text contains the sample's
		// name.
		Assert.Contains("Simple Object", System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(Engine.Output[1])));
	}

	[Fact]
	public void ThreadSafeStoreCreatesEachValueOnce()
	{
		int calls = 0;
		// The factory counts its calls: "abc" is asked for twice and "de" once, so two calls means
		// the cached value was reused. A null factory throws in the constructor.
		ThreadSafeStore<string, int> store = new ThreadSafeStore<string, int>(key => { calls++; return key.Length; });
		Assert.Equal(3, store.Get("abc"));
		Assert.Equal(3, store.Get("abc"));
		Assert.Equal(2, store.Get("de"));
		Assert.Equal(2, calls);
		Assert.Throws<ArgumentNullException>(() => new ThreadSafeStore<string, int>(null));
	}
}
