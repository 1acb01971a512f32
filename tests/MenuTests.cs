/*
 * Plays the logo, main menu, show room and level selection through typed lines and checks the
 * dialogs shown, the scene loaded, player prefs, printed lines and written files. Each test starts
 * from the logo on a fresh install and reaches the menu through Continue and the profile OK. Cash
 * and ownership are earned by playing levels, so the purchase test crosses into levels and back.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void LogoAsksForTheProfileOnceThenGoesToTheMenu ()
	{
		Lines ("CountinueButtonClicked");
		Assert.True (Shown ("ProfileDialog"));
		Assert.False (Shown ("ContinueButton") || Shown ("TapToContinue"));
		Lines ("type Name Ali", "LogoScreenScrip.OkButtonClicked");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.Equal ("Ali", PlayerPrefs.GetString ("UserName"));
		// With no age typed, the age is saved as "00".
		Assert.Equal ("00", PlayerPrefs.GetString ("UserAge"));
		// Restarting from the logo keeps the prefs, so Continue now goes straight to the menu
		// without asking for the profile again.
		Scenes.Start ();
		Lines ("CountinueButtonClicked");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void MainMenuButtonsAdsAndExit ()
	{
		var printed = Lines ("CountinueButtonClicked", "OkButtonClicked", "wait 1", "MoreAppsButtonClicked", "key Escape");
		Assert.Equal (RCC_Settings.ControllerType.Mobile, RCC_Settings.Instance.controllerType);
		Assert.Contains ("Chartboost: no ad shown at MainMenu", printed);
		Assert.Contains ("Application.OpenURL https://play.google.com/store/apps/developer", printed);
		Assert.True (Shown ("ExitDialog"));
		Assert.False (Shown ("MainMenuButtons"));
		Lines ("NoButtonClicked");
		Assert.False (Shown ("ExitDialog"));
		Lines ("QuitButtonClicked", "YesButtonClicked");
		Assert.True (Host.Quit);
		// Quit only sets the host's flag; it is cleared here so that the lines after it still
		// play.
		Host.Quit = false;
		Lines ("NoButtonClicked", "DrivebuttonClicked");
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void RateDialogShowsEveryThirdVisitUntilLiked ()
	{
		// Counting the arrival from the logo as the first menu visit, the first return from the
		// show room is visit 2 and shows no dialog; the next return, visit 3, shows it.
		Lines ("CountinueButtonClicked", "OkButtonClicked", "ShowRoomButtonClicked", "key Escape");
		Assert.False (Shown ("RateUsDialog"));
		Lines ("ShowRoomButtonClicked", "key Escape");
		Assert.True (Shown ("RateUsDialog"));
		Lines ("LaterButtonClicked");
		Assert.False (Shown ("RateUsDialog"));
		Assert.True (Shown ("MainMenuButtons"));
		// The loop counters number the menu visits; these loops assert nothing themselves and only
		// advance the count before Like is pressed.
		for (int visit = 4; visit <= 6; visit++)
			Lines ("ShowRoomButtonClicked", "key Escape");
		Assert.Contains ("play.google.com/store/apps/details", Lines ("LikeButtonClicked"));
		// Once Like has been pressed, three more visits, including another third one, show no
		// dialog.
		for (int visit = 7; visit <= 9; visit++)
			Lines ("ShowRoomButtonClicked", "key Escape");
		Assert.False (Shown ("RateUsDialog"));
	}

	[Fact]
	public void MenuPicturesTakeTurnsEverySixSeconds ()
	{
		// The short wait lets the first picture come up; the checks then expect exactly one
		// picture shown at a time, stepping every 6 seconds and wrapping after Picture4.
		Lines ("CountinueButtonClicked", "OkButtonClicked", "wait 0.1");
		foreach (var picture in new[] { "Picture1", "Picture2", "Picture3", "Picture4", "Picture1" })
		{
			Assert.True (Shown (picture));
			Assert.Single (Host.scene, o => o.name.StartsWith ("Picture") && o.activeSelf);
			Lines ("wait 6");
		}
	}

	[Fact]
	public void ShowRoomStepsThroughTheBusesAndWraps ()
	{
		Lines ("CountinueButtonClicked", "OkButtonClicked", "ShowRoomButtonClicked", "LeftButtonClicked");
		var camera = Get ("MainCamera").GetComponent<Animator> ();
		Assert.Equal ("$ 0", TextOf ("CashText"));
		Assert.True (camera.GetBool ("gotobus2") && !camera.GetBool ("gotobus1"));
		Assert.True (Shown ("Locked") && Shown ("BuyButton"));
		Assert.Equal ("$ 300", TextOf ("BusPriceText"));
		// Left moves from bus 1 to 2; with four buses, three more presses wrap back to bus 1, and
		// Right from bus 1 wraps to bus 4.
		Lines ("LeftButtonClicked", "LeftButtonClicked", "LeftButtonClicked");
		Assert.Equal ("bus1info", Get ("BusInfo").GetComponent<Image> ().sprite.name);
		Assert.False (Shown ("Locked"));
		Lines ("rightButtonClicked");
		Assert.Equal ("bus4info", Get ("BusInfo").GetComponent<Image> ().sprite.name);
		Assert.Equal ("$ 900", TextOf ("BusPriceText"));
		Assert.Single (new[] { 1, 2, 3, 4 }, bus => camera.GetBool ("gotobus" + bus));
	}

	[Fact]
	public void ShowRoomBuysOnlyWithEnoughCashEarnedInLevels ()
	{
		Lines ("CountinueButtonClicked", "OkButtonClicked", "ShowRoomButtonClicked", "LeftButtonClicked", "SelectButtonClicked");
		Assert.True (Shown ("NotEnoughCashDialog"));
		Lines ("OkButtonNotEnoughCash");
		Assert.False (Shown ("NotEnoughCashDialog"));
		Assert.True (Shown ("BuyButton"));
		Lines ("key Escape", "DrivebuttonClicked", "LevelButtonClicked 0", "wait 2.1");
		for (int level = 1; level <= 2; level++)
			Lines ("OkButtonClicked", "enter Target", "Next", "wait 2.1");
		Lines ("pausebuttonclicked", "Home", "wait 2.1", "ShowRoomButtonClicked", "LeftButtonClicked", "BuyButtonClicked", "NoButtonClickedBuyDialog");
		// Declining the purchase keeps the cash and leaves the bus unowned.
		Assert.Equal ("$ 300", TextOf ("CashText"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Bus2Status"));
		Lines ("BuyButtonClicked", "YesButtonClickedBuyDialog");
		Assert.Equal (0, PlayerPrefs.GetInt ("UserCash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Bus2Status"));
		Lines ("SelectButtonClicked");
		Assert.Equal (2, PlayerPrefs.GetInt ("SelectedBus"));
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void BackKeyOnTheLevelSelectionGoesToTheMenu ()
	{
		Lines ("CountinueButtonClicked", "OkButtonClicked", "DrivebuttonClicked", "key Escape");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void LevelSelectionOpensOnlyUnlockedLevels ()
	{
		Lines ("CountinueButtonClicked", "OkButtonClicked", "DrivebuttonClicked");
		Assert.False (Shown ("Lock"));
		Assert.True (Get ("Level2").transform.GetChild (0).gameObject.activeSelf);
		Lines ("LevelButtonClicked 1");
		Assert.True (Shown ("LockedDialog"));
		Lines ("okbutton", "LevelButtonClicked 0");
		Assert.False (Shown ("LockedDialog"));
		Assert.True (Shown ("Loading") && Get ("buttonclick").GetComponent<AudioSource> ().isPlaying);
		Lines ("wait 1.9");
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
		Lines ("wait 0.2");
		Assert.Equal ("Level1", Application.loadedLevelName);
		// A default of -1 tells an unset CurrentLeve1 apart from the stored index 0.
		Assert.Equal (0, PlayerPrefs.GetInt ("CurrentLeve1", -1));
	}

	[Fact]
	public void LevelSelectionHomeWaitsAndBackDoesNot ()
	{
		Lines ("CountinueButtonClicked", "OkButtonClicked", "DrivebuttonClicked", "HomeClicked", "wait 1.9");
		Assert.True (Shown ("Loading"));
		// Home waits about 2 seconds behind the loading screen, while Back loads the menu at once.
		Lines ("wait 0.2");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Lines ("DrivebuttonClicked", "BackButtonClicked");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ScreenshotKeySavesNumberedPicturesAtTwiceTheScreenSize ()
	{
		File.Delete ("Image1.png");
		File.Delete ("Image2.png");
		Lines ("CountinueButtonClicked", "OkButtonClicked", "key F", "key F");
		Assert.Equal (2, PlayerPrefs.GetInt ("ImageName"));
		Assert.True (File.Exists ("Image1.png"));
		var png = File.ReadAllBytes ("Image2.png");
		// In a PNG file, the width is stored big-endian at byte 16, after the 8-byte signature and
		// the IHDR chunk's length and type; with a super size of 2 it is twice the screen width.
		Assert.Equal (2 * Host.ScreenWidth, System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian (png.AsSpan (16)));
	}

	[Fact]
	public void PickersShowOneObjectPaintTwiceAndCopyTheName ()
	{
		Lines ("CountinueButtonClicked", "type Name Ali", "InputFieldTestScript.OkButtonClicked");
		Assert.Equal ("Ali", TextOf ("Label"));
		Lines ("LogoScreenScrip.OkButtonClicked", "ShowRoomButtonClicked", "SelectPreviousObject");
		// Stepping back from the first trolley wraps to Trolley3; two steps forward then give 1
		// and then 2.
		Assert.True (Shown ("Trolley3"));
		Lines ("SelectNextObject", "SelectNextObject");
		Assert.True (Shown ("Trolley2"));
		Assert.False (Shown ("Trolley1") || Shown ("Trolley3"));
		var paint = Get ("Kanak").GetComponent<Renderer> ();
		// Each click should leave the named material on the renderer, following this sequence.
		foreach (var material in new[] { "Green", "Golden", "Golden", "Green" })
		{
			Lines ("Click");
			Assert.Equal (material, paint.sharedMaterial.name);
		}
	}
}
