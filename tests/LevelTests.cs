/*
 * Plays one level at a time through typed lines and checks what the game leaves behind: which
 * objects are shown, bar fills, panel texts, player prefs, pending timers and transforms. Most
 * tests enter with ToLevel, which loads the level and closes its objective dialog, then play
 * trigger, tilt, speed and button lines. Waits are timed against the game's delays: a check just
 * before a delay ends and another just after pins down when a step happens. Static flags and prefs
 * carry over between scenes within a test, and the Play constructor resets them for the next one.
 */
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : Play
{
	/// <summary>
	/// Bars are read through the Image's fill amount, where 1 is full and 0 is empty.
	/// </summary>
	static float FillOf (string name) => Get (name).GetComponent<Image> ().fillAmount;

	/// <summary>The level is not complete yet; after the wait its panel shows, and no second completion is queued.</summary>
	void CompletesAfter (string wait)
	{
		Assert.False (Shown ("GameComplete"));
		Lines (wait);
		Assert.True (Shown ("GameComplete"));
		// No showGameComplete timer may still be queued, so the panel cannot be shown a second
		// time.
		Assert.DoesNotContain (Host.timers, t => t.name == "showGameComplete");
	}

	[Fact]
	public void LevelSwitchesOnTheShowRoomsBusAndTypesTheObjective ()
	{
		ToLevel ();
		Assert.True (Shown ("Bus1"));
		// Marks bus 3 as owned so that selecting it works; two Left presses from bus 1 reach bus
		// 3.
		PlayerPrefs.SetInt ("Bus3Status", 1);
		Lines ("pausebuttonclicked", "Home", "wait 2.1", "ShowRoomButtonClicked", "LeftButtonClicked", "LeftButtonClicked", "SelectButtonClicked",
			"DrivebuttonClicked", "LevelButtonClicked 0", "wait 2.1", "wait 0.5");
		Assert.True (Shown ("Bus3"));
		Assert.False (Shown ("Bus1") || Shown ("Bus2") || Shown ("Bus4"));
		// After half a second only part of the objective has been typed: between 5 and 7
		// characters.
		Assert.InRange (TextOf ("ObjectiveText").Length, 5, 7);
		Lines ("wait 5", "OkButtonClicked");
		// Five seconds on, the whole objective text is shown.
		Assert.Equal (Get ("ObjectiveText").GetComponent<TextAnimation> ().objectiveText, TextOf ("ObjectiveText"));
		Assert.False (Shown ("ObjectiveDialog"));
		Assert.True (Shown ("Controls") && Shown ("MapCamera"));
	}

	[Fact]
	public void FuelDrainsOnlyInPlayAndRunsOutIntoGameOver ()
	{
		// The level is reached without ToLevel so that five seconds pass with the objective dialog
		// still open, and the full bar shows that fuel does not drain before play starts.
		Lines ("CountinueButtonClicked", "OkButtonClicked", "DrivebuttonClicked", "LevelButtonClicked 0", "wait 2.1", "wait 5");
		Assert.Equal (1, FillOf ("FuelBar"));
		Lines ("OkButtonClicked", "wait 10");
		// Ten seconds of play take 0.1 off the bar, so a full tank lasts 100 seconds: 10 + 90.1
		// runs it dry.
		Assert.Equal (0.9, FillOf ("FuelBar"), 2);
		Assert.False (Shown ("GameOver"));
		Lines ("wait 90.1");
		Assert.True (Shown ("GameOver"));
		Assert.InRange (Get ("FuelGauge").transform.localScale.y, 0.06f, 0.07f);
	}

	[Fact]
	public void FuelRunningOutAfterTheLevelIsCompleteIsNoGameOver ()
	{
		ToLevel ();
		// Once the target is reached, 101 seconds empty the tank but bring no game over.
		Lines ("enter Target", "wait 101");
		Assert.Equal (0, FillOf ("FuelBar"), 2);
		Assert.False (Shown ("GameOver"));
	}

	[Fact]
	public void TurningOverShowsGameOverOnce ()
	{
		ToLevel ();
		// Tilts of 100 and 250 do not end the game, but 270 does, and "Gameover" is printed
		// exactly once in the second that follows.
		Lines ("tilt 100", "tilt 250");
		Assert.False (Shown ("GameOver"));
		var printed = Lines ("tilt 270", "wait 1");
		Assert.True (Shown ("GameOver"));
		Assert.Single (printed.Split ('\n'), line => line == "Gameover");
	}

	[Fact]
	public void PauseStopsTimeAndSetsTheSteering ()
	{
		ToLevel ();
		Lines ("key Escape");
		Assert.Equal (0, Time.timeScale);
		Assert.True (Shown ("PauseDialog"));
		Assert.False (Shown ("Controls") || Shown ("MapCamera"));
		var fuel = FillOf ("FuelBar");
		// With the time scale at 0, five seconds of waiting leave the fuel bar where it was.
		Lines ("wait 5");
		Assert.Equal (fuel, FillOf ("FuelBar"));
		// Each tuple holds the option button, the one tick it shows, and the expected
		// accelerometer and steering-wheel flags. Buttons sets both flags to false.
		var options = new[] { ("TiltOptionClicked", "TiltTick", true, false), ("SteeringOptionClicked", "SteeringTick", false, true), ("ButtonsOptionClicked", "ButtonsTick", false, false) };
		foreach (var (option, tick, tilt, wheel) in options)
		{
			Lines (option);
			Assert.Equal (tick, Assert.Single (new[] { "ButtonsTick", "SteeringTick", "TiltTick" }, Shown));
			Assert.Equal ((tilt, wheel), (RCC_Settings.Instance.useAccelerometerForSteering, RCC_Settings.Instance.useSteeringWheelForSteering));
		}
		Lines ("ResumeButtonclicked");
		Assert.Equal (1, Time.timeScale);
		Assert.True (Shown ("Controls") && Shown ("MapCamera"));
		Assert.False (Shown ("PauseDialog"));
	}

	[Fact]
	public void PauseRestartClearsTheFlagsAndReloadsAndHomeGoesToTheMenu ()
	{
		ToLevel ();
		Lines ("enter PloughArea", "enter SprayArea1", "pausebuttonclicked", "Restart");
		// Restart clears the plough and spray flags at once, before the next scene loads.
		Assert.False (HalScript.HalaGula || waterparticlescript.destination);
		var level = Host.scene;
		Lines ("wait 2.1");
		// The reload replaces the scene list itself, so the old list is a different instance from
		// the new one.
		Assert.NotSame (level, Host.scene);
		Assert.Equal ("Level1", Application.loadedLevelName);
		// At 1.9 seconds the loading screen is up and the level is still loaded; by 2.1 seconds
		// the menu has loaded.
		Lines ("pausebuttonclicked", "Home", "wait 1.9");
		Assert.True (Shown ("Loading"));
		Lines ("wait 0.2");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void GameOverPanelShowsFuelDistanceAndTheLevelsFailPrice ()
	{
		ToLevel (3);
		Lines ("tilt 85");
		// Distance is fuel times 20: for example, "5 Ltr" must go with "100 Km" and a
		// DistanceCoverd of 100.
		var litres = int.Parse (TextOf ("FuelText").Replace (" Ltr", ""));
		Assert.InRange (litres, 1, 19);
		Assert.Equal (litres * 20 + " Km", TextOf ("DistanceText"));
		Assert.Equal (litres * 20, PlayerPrefs.GetInt ("DistanceCoverd"));
		// Failing level 3 shows a cash price of $ 200.
		Assert.Equal ("$ 200", TextOf ("CashText"));
		Lines ("GameOverScript.Restart", "wait 2.1");
		Assert.Equal ("Level3", Application.loadedLevelName);
		Assert.False (Shown ("GameOver"));
		Lines ("OkButtonClicked", "hit Hurdle", "GameOverScript.Home", "wait 2.1");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void GameCompleteUnlocksTheNextLevelAndNextPaysAndMovesOn ()
	{
		ToLevel ();
		Lines ("enter Water Plough", "enter Target");
		Assert.True (Shown ("GameComplete"));
		// ToLevel set totalLevels to 1, so completing level 1 unlocks level 2.
		Assert.Equal (2, PlayerPrefs.GetInt ("totalLevels"));
		Lines ("Next", "wait 2.1");
		Assert.Equal ("Level2", Application.loadedLevelName);
		Assert.False (waterscript.HalaGula);
		// Next pays 150, and CurrentLeve1 holds the level's index, not its number.
		Assert.Equal (150, PlayerPrefs.GetInt ("UserCash"));
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentLeve1"));
		Lines ("OkButtonClicked", "enter Target", "GameCompleteScript.Restart", "wait 2.1");
		Assert.Equal ("Level2", Application.loadedLevelName);
		Assert.False (Shown ("GameComplete"));
		Lines ("OkButtonClicked", "enter Water Plough", "enter Target", "GameCompleteScript.Home", "wait 2.1");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
		Assert.False (waterscript.HalaGula);
		// Completing level 2 through Home still unlocks level 3.
		Assert.Equal (3, PlayerPrefs.GetInt ("totalLevels"));
	}

	[Theory]
	[InlineData (10, 10)]
	[InlineData (2, 5)]
	public void GameCompleteUnlocksNoLevelPastTenAndLocksNone (int level, int unlocked)
	{
		ToLevel (level);
		// Completing level 10 does not raise the count past 10, and completing level 2 with 5
		// unlocked does not lower it.
		PlayerPrefs.SetInt ("totalLevels", unlocked);
		Lines ("enter Target", "wait 1");
		Assert.Equal (unlocked, PlayerPrefs.GetInt ("totalLevels"));
	}

	[Fact]
	public void NextWithEveryLevelUnlockedGoesToTheMenu ()
	{
		ToLevel (5);
		PlayerPrefs.SetInt ("totalLevels", 10);
		Lines ("enter Target", "Next", "wait 2.1");
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void HarvesterCutsStalksOnlyWhileHeldThenTheViewOrbitsAndTheLevelCompletes ()
	{
		ToLevel ();
		Lines ("enter Wheat1");
		Assert.True (Get ("Wheat1").GetComponent<Collider> ().enabled);
		// The first entry, made without harvesting held, left the stalk's collider on; with
		// harvesting held the stalk is cut and its collider switched off.
		Lines ("setharvestValuetrue", "enter Wheat1");
		var grass = Get ("GrassParticle").GetComponent<ParticleSystem> ();
		Assert.False (Get ("Wheat1").GetComponent<Collider> ().enabled);
		Assert.True (grass.enableEmission);
		Assert.Equal ("1 / 3", TextOf ("WheatText"));
		// Releasing harvesting stops the grass particles, and Wheat2 is not counted.
		Lines ("wait 1.1", "setharvestValuefalse", "enter Wheat2");
		Assert.False (grass.enableEmission);
		Assert.Equal ("1 / 3", TextOf ("WheatText"));
		Lines ("setharvestValuetrue", "enter Wheat2", "enter Wheat3", "wait 1");
		Assert.Equal ("3 / 3", TextOf ("WheatText"));
		Assert.NotEqual (0, Get ("COM").transform.eulerAngles.y);
		Assert.True (Get ("Bus1").GetComponent<Rigidbody> ().isKinematic);
		// 1 + 3.9 seconds after the last stalk the level is still incomplete; 0.2 seconds more
		// completes it, about 5 seconds after the last stalk.
		Lines ("wait 3.9");
		CompletesAfter ("wait 0.2");
	}

	[Fact]
	public void TrolleyTakesEachSheafOnceAndTheLastCompletesTheLevel ()
	{
		ToLevel ();
		Lines ("enter Trolley Sheaf1");
		Assert.Equal ("1 /3", TextOf ("PickupText"));
		Assert.False (Shown ("Sheaf1"));
		// A second entry of the same sheaf prints a line containing "cannot" and does not count
		// again.
		Assert.Contains ("cannot", Lines ("enter Trolley Sheaf1"));
		Lines ("enter Trolley Sheaf2", "enter Trolley Sheaf3", "wait 4.9");
		Assert.Equal ("3 /3", TextOf ("PickupText"));
		CompletesAfter ("wait 0.2");
		Assert.False (Shown ("Controls"));
	}

	[Fact]
	public void PloughAreaStartsATrailAndLeavingDetachesIt ()
	{
		ToLevel ();
		Lines ("enter PloughArea");
		// The trail is an instantiated copy, so its name carries the "(Clone)" suffix.
		var trail = Get ("Trail(Clone)");
		Assert.True (HalScript.HalaGula && trail.activeInHierarchy);
		Assert.Equal ("TrailMaker", trail.transform.parent.name);
		Lines ("exit PloughArea");
		Assert.False (HalScript.HalaGula);
		// Leaving the area detaches the trail, which stays in the scene, and hides the smoke.
		Assert.Null (trail.transform.parent);
		Assert.False (Shown ("Smoke"));
	}

	[Fact]
	public void SprayingFillsTheBarOnlyWhileFastInsideAndCompletes ()
	{
		ToLevel ();
		Assert.True (Get ("SprayBar").GetComponent<fillhandler> ().enabled);
		// At speed 5 the sprays run, but the bar stays empty.
		Lines ("enter SprayArea1", "speed 5", "wait 2");
		Assert.All (Enumerable.Range (1, 6), spray => Assert.True (Shown ("Spray" + spray)));
		Assert.Equal (0, FillOf ("SprayBar"));
		Lines ("speed 20", "wait 5", "exit SprayArea1", "wait 2");
		Assert.False (Shown ("Spray1"));
		// Five seconds at speed 20 fill half the bar, and leaving the area stops both the sprays
		// and the filling.
		Assert.Equal (0.5, FillOf ("SprayBar"), 1);
		Lines ("enter SprayArea2", "wait 5", "wait 4");
		Assert.Equal (1, FillOf ("SprayBar"), 1);
		CompletesAfter ("wait 1.1");
	}

	[Fact]
	public void WateringFillsTheBarWhileThePloughIsInTheWater ()
	{
		ToLevel ();
		Lines ("enter Water Plough", "wait 5");
		Assert.True (Shown ("Splash"));
		Lines ("exit Water Plough", "wait 2");
		Assert.False (Shown ("Splash"));
		// Five seconds in the water fill half the bar; after leaving, it holds there.
		Assert.Equal (0.5, FillOf ("WaterBar"), 1);
		Lines ("enter Water Plough", "wait 9");
		CompletesAfter ("wait 1.1");
		Lines ("GameCompleteScript.Restart", "wait 2.1", "OkButtonClicked", "wait 1");
		// A restarted level starts with the water bar empty.
		Assert.Equal (0, FillOf ("WaterBar"));
	}

	[Fact]
	public void ParkingHoldsTheBusUntilThreePassengersHaveWalked ()
	{
		ToLevel ();
		// Leaving resets the parking wait: 2.3 seconds after re-entering, the main camera is still
		// on, and 0.2 seconds more park the bus.
		Lines ("enter ParkingArea", "wait 1", "exit ParkingArea", "enter ParkingArea", "wait 2.3");
		Assert.True (Shown ("MainCamera"));
		Lines ("wait 0.2");
		var bus = Get ("Bus1");
		// Positions print with up to two decimals, so the parked bus is compared as "40 0 25".
		Assert.Equal ("40 0 25", bus.transform.position.ToString ());
		Assert.True (bus.GetComponent<Rigidbody> ().isKinematic);
		Assert.True (Shown ("ParkingCamera") && Get ("doorOpen").GetComponent<Image> ().enabled);
		Assert.False (Shown ("MainCamera") || Shown ("DashBoard") || Shown ("DashBoardCamera1"));
		Lines ("MoveCharacterstoDoor");
		Assert.True (Get ("Passenger3").GetComponent<splineMove> ().enabled && Get ("Passenger3").GetComponent<Animator> ().GetBool ("walk"));
		Lines ("enter ParkingEnd Passenger1", "enter ParkingEnd Passenger2", "enter ParkingEnd Passenger3");
		Assert.True (Shown ("MainCamera"));
		Assert.False (bus.GetComponent<Rigidbody> ().isKinematic);
		// After all three passengers arrive, the parking area has been removed from the scene.
		Assert.DoesNotContain (Host.scene, o => o.name == "ParkingArea");
	}

	[Fact]
	public void FinalStopShowsThePassengersAndTheirArrivalCompletesTheLevel ()
	{
		ToLevel ();
		Lines ("enter FinalStop", "wait 2.5");
		// After 2.5 seconds the bus is set at the final stop and the travellers are shown but not
		// yet walking; one second later they are walking.
		Assert.Equal ("120 0 80", Get ("Bus1").transform.position.ToString ());
		Assert.True (Shown ("ParkingCamera") && Shown ("Traveller1"));
		Assert.False (Get ("Traveller1").GetComponent<splineMove> ().enabled);
		Lines ("wait 1");
		Assert.True (Get ("Traveller3").GetComponent<splineMove> ().enabled);
		Lines ("enter FinalEnd Traveller1", "enter FinalEnd Traveller2");
		Assert.False (Shown ("GameComplete"));
		Lines ("enter FinalEnd Traveller3");
		Assert.True (Shown ("GameComplete"));
	}

	[Fact]
	public void TargetCompletesTheLevelAndAHurdleEndsIt ()
	{
		ToLevel ();
		Lines ("enter Target");
		Assert.True (Shown ("GameComplete"));
		Assert.False (Shown ("GameOver"));
		Lines ("hit Hurdle");
		// A hurdle still ends the game after the level is complete.
		Assert.True (Shown ("GameOver"));
	}

	[Fact]
	public void CameraButtonTurnsTheView45Degrees ()
	{
		ToLevel ();
		Lines ("CameraButtonClicked", "CameraButtonClicked");
		// Two presses give 90 degrees, 45 each.
		Assert.Equal (90, Get ("COM").transform.eulerAngles.y);
	}

	[Fact]
	public void GearControlShowsThatGearGreen ()
	{
		ToLevel ();
		Lines ("send GearBox GearControl 2");
		Assert.True (Shown ("Gear2"));
		Assert.False (Shown ("Gear1"));
		Assert.Equal (Color.green, Get ("Gear2").GetComponent<Image> ().color);
	}

	[Fact]
	public void BrakePlaysItsSound ()
	{
		ToLevel ();
		Lines ("PlaySound");
		Assert.True (Get ("breaksound").GetComponent<AudioSource> ().isPlaying);
	}

	[Fact]
	public void WindmillPivotAndWheelsTurn ()
	{
		ToLevel ();
		var start = Get ("Windmill").transform.eulerAngles.y;
		Lines ("speed 60");
		var wheel = Get ("FrontWheel").GetComponent<WheelCollider> ();
		// After the speed line, the tire has turned by rpm / 60 turns a second × 360 degrees ×
		// Host.Step seconds, which is one step's worth.
		Assert.Equal (wheel.rpm / 60 * 360 * Host.Step, Get ("FrontTire").transform.eulerAngles.x, 2);
		Lines ("wait 1");
		// In one second the windmill turns 30.6 degrees; the mod 360 matches the stub's wrapping
		// of angles into 0 to 360.
		Assert.Equal ((start + 30.6f) % 360, Get ("Windmill").transform.eulerAngles.y, 1);
		// Comparing as strings rounds both to two decimals; the pivot must turn about y only, as
		// far as the windmill has.
		Assert.Equal (new Vector3 (0, Get ("Windmill").transform.eulerAngles.y, 0).ToString (), Get ("WindmillPivot").transform.eulerAngles.ToString ());
	}
}
