/*
 * Tests the Host's text commands. A whole script is fed through Run with the console captured, and
 * single lines go through Execute; both end in the engine's output.
 */
using System;
using System.IO;
using Xunit;

/// <summary>The start: a scripted session through the host's typed commands.</summary>
public class HostTests : GameTest
{
	[Fact]
	public void ScriptedSessionOpensTheMenuAndRunsTheCommands()
	{
		// The script covers spawn, click, show, set, prefab, tick and hit. The bad type, object
		// and member names each produce their own error line, and the line after quit must not
		// run.
		string script = string.Join("\n",
			"spawn btn_PlayMM MainMenuListener",
			"click btn_PlayMM",
			"show GameManager.GetCurrentGameState",
			"show MenuManager.currentMenu",
			"spawn Box #Crate Rigidbody",
			"set Box Rigidbody.mass 2.5",
			"show Box Rigidbody.mass",
			"spawn Room/Block Rigidbody PlasticBlockController",
			"prefab Player/Dog1 #Player",
			"tick 2.1",
			"spawn Floor #Floor",
			"hit Room/Block Floor",
			"show UserPrefs.totalCoins",
			"spawn Thing NoSuchScript",
			"click Nobody",
			"show Box Rigidbody.nothing",
			"quit",
			"show UserPrefs.totalGems");
		// Console.Out is swapped for a StringWriter and restored in finally, even if Run throws.
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { new Host().Run(new StringReader(script)); }
		finally { Console.SetOut(console); }
		// Trimming each piece also strips any carriage return left before a newline.
		string[] lines = output.ToString().Split('\n', StringSplitOptions.TrimEntries);

		// The first three lines come before any command's output: the menu scene, the main menu
		// and its music.
		Assert.Equal(new[] { "scene loaded: MenuScene", "shown: uGUIMenus/MainMenu", "sound: menuBGSound on SoundManager" }, lines[..3]);
		Assert.Contains("shown: uGUIMenus/PlayerSelectionMenu", lines);
		Assert.Contains("GameManager.GetCurrentGameState = PLAYERSELECTIONMENU", lines);
		Assert.Contains("MenuManager.currentMenu = 1", lines);
		Assert.Contains("Box Rigidbody.mass = 2.5", lines);
		Assert.Contains("sound: block on gamePlayEffectsSource", lines);
		Assert.Contains("UserPrefs.totalCoins = 0", lines);
		Assert.Contains("unknown type: NoSuchScript", lines);
		Assert.Contains("no object: Nobody", lines);
		Assert.Contains("no member nothing on Rigidbody", lines);
		Assert.DoesNotContain(lines, line => line.StartsWith("UserPrefs.totalGems"));
	}

	[Fact]
	public void QuotedNamesReachTheTouchJoystick()
	{
		Host host = new Host();
		// Quotes let the prefab name and tag contain a space; the touch shows the joystick, but no
		// clone of it remains.
		foreach (string line in new[] { "prefab \"Single Joystick\" #\"Single Joystick\"", "spawn Touch JoyStickInsantiate", "tick 0.1", "touch 100 50" })
			host.Execute(line);
		Assert.True(Printed("shown: Single Joystick"));
		Assert.Null(UnityEngine.GameObject.Find("Single Joystick(Clone)"));
	}
}
