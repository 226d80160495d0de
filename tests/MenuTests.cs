/*
 * Drives the whole program through the text player, feeding typed commands into a redirected
 * console and checking the lines each frame prints. PlayerPrefs stays in a static dictionary
 * across tests in one process, so tests that depend on a key set it first. Each Run restarts at
 * scene 0 with the volume at 1.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MenuTests
{
	// Starts the program as a user does, types the commands and returns what it printed.
	static string Run(string commands, params string[] args)
	{
		// When the commands run out, ReadLine returns null and the player's loop ends, so Main
		// returns.
		var output = new StringWriter();
		Console.SetIn(new StringReader(commands));
		Console.SetOut(output);
		Program.Main(args);
		return output.ToString();
	}

	static int Count(string output, string line)
	{
		// Escaping makes commas, dots and quotes match literally; overlapping hits are not
		// counted.
		return Regex.Matches(output, Regex.Escape(line)).Count;
	}

	/// <summary>
	/// Points inside the buttons at the default 800x480 screen.
	/// </summary>
	const string Play = "click 650 200\n", Level = "click 390 250\n", Forward = "click 670 250\n", Backward = "click 90 250\n", Back = "click 100 450\n";

	[Fact]
	public void PlayOpensTheLevelMenu()
	{
		string output = Run(Play);
		Assert.Contains("LoadLevel levelmanue\n", output);
		// With no args the screen defaults to 800 by 480, so a full-screen texture draws at
		// 0,0,800,480.
		Assert.Contains("texture completebg 0,0,800,480", output);
	}

	[Fact]
	public void MoreGamesOpensItsStoreLink()
	{
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.moregames&hl=en", Run("click 520 260\n"));
	}

	[Fact]
	public void ShareOpensTheShareLinkOfTheGamesStorePageAndTheMenuStays()
	{
		string output = Run("click 650 320\nclick 0 0\n");
		Assert.Contains("button Share_off 600,290,150,60\nOpenURL https://www.facebook.com/sharer/sharer.php?u=https%3A%2F%2Fplay.google.com%2Fstore%2Fapps%2Fdetails%3Fid%3DMenus\n", output);
		Assert.DoesNotContain("LoadLevel", output);
		// Three frames means the load frame plus two command frames, with no scene change between
		// them.
		Assert.Equal(3, Count(output, "button Share_off"));
	}

	[Fact]
	public void TheSoundButtonTurnsSoundOffAndOnAndItsStateHoldsAcrossPlayAndBack()
	{
		// Frames: on; click: on, then off; Play: off; Back: off; click: off, then on.
		string output = Run("click 40 40\n" + Play + Back + "click 40 40\nclick 0 0\n");
		Assert.Equal("on on off off off on", string.Join(" ", Regex.Matches(output, @"button music_(\w+) ").Select(match => match.Groups[1].Value)));
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void ExitAndEscapeOpenTheQuitDialogWhoseNoReturnsAndYesQuits()
	{
		// Frames: menu; Exit: menu and dialog; No: dialog; menu; Escape: dialog; Yes: dialog, and no more.
		string output = Run("click 520 380\nclick 475 300\nclick 0 0\nesc\nclick 275 300\nclick 0 0\n");
		Assert.Equal(3, Count(output, "button menu_Play_N"));
		Assert.Equal(4, Count(output, "button Yes 200,250,150,100"));
		// Quit sets the player's quit flag, so the last frame finishes drawing and the trailing
		// click 0 0 is never read.
		Assert.EndsWith("Quit\nbutton No 450,250,150,100\n", output);
	}

	[Fact]
	public void LevelOneStartsOnFreshPrefs()
	{
		// SetInt without Save changes only the in-memory dictionary, not PlayerPrefs.txt.
		PlayerPrefs.SetInt("TotalScore", 0);
		string output = Run(Play + Level);
		Assert.Contains("label \"$ 0\" 720,24,80,24", output);
		// The number shows the level was loaded by index; index 1 is level1 in the build.
		Assert.Contains("button level 1 230,110,320,290\nStartActivityIndicator Small\nLoadLevel 1\n", output);
		Assert.Equal(1, PlayerPrefs.GetInt("banner"));
	}

	[Fact]
	public void ArrowsPageThroughTheLevelsAndStopAtBothEnds()
	{
		PlayerPrefs.SetInt("LockedLevel2", 1);
		PlayerPrefs.SetInt("LockedLevel3", 1);
		string output = Run(Play + Backward + Forward + Forward + Forward + Backward);
		// One digit per frame: 1 on arrival, 1 held at the lower end, 2, 3, 3 held at the upper
		// end, then 2.
		Assert.Equal("112332", string.Concat(Regex.Matches(output, @"button level (\d)").Select(match => match.Groups[1].Value)));
	}

	[Fact]
	public void ALockedLevelShowsTheLockAndStartsNothingUntilUnlocked()
	{
		PlayerPrefs.SetInt("LockedLevel2", 0);
		string output = Run(Play + Forward + Level);
		Assert.Contains("button level 2 230,110,320,290\nbutton LevelLockedTexture 222,180,335,130\n", output);
		Assert.DoesNotContain("StartActivityIndicator", output);
		Assert.DoesNotContain("LoadLevel 2", output);
		PlayerPrefs.SetInt("LockedLevel2", 1);
		output = Run(Play + Forward + Level);
		Assert.DoesNotContain("LevelLockedTexture", output);
		Assert.EndsWith("StartActivityIndicator Small\nLoadLevel 2\n", output);
	}

	[Fact]
	public void BackAndEscapeReturnToTheMainMenu()
	{
		string output = Run(Play + Back + Play + "esc\n");
		Assert.Equal(2, Count(output, "LoadLevel Mainmenu"));
		// The script prints escape itself before it loads the menu.
		Assert.Contains("escape\nLoadLevel Mainmenu\n", output);
		Assert.Contains("texture title", output.Substring(output.LastIndexOf("LoadLevel Mainmenu")));
	}

	[Fact]
	public void ButtonsStandDoubledOnADoubleScreen()
	{
		// The click at 1300,400 lands in the doubled Play button: 1200 ≤ 1300 < 1500 and 340 ≤ 400
		// < 460.
		string output = Run("click 1300 400\n", "1600", "960");
		Assert.Contains("button menu_Play_N 1200,340,300,120", output);
		Assert.Contains("button level 1 460,220,640,580", output);
	}
}
