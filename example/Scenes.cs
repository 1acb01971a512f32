// The game's scenes in build order, each built in plain code with only the objects, components and
// field values that its scripts use, as the Unity editor would have wired them. Art is left out.
using System.Collections.Generic;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>Registers the scenes and loads the first, as the player starting the game.</summary>
	public static void Start ()
	{
		// Names go into the build in this order; a builder runs only when its scene is loaded.
		Host.Register ("Logo", Logo);
		Host.Register ("MainMenu", MainMenu);
		Host.Register ("BusSelection", BusSelection);
		Host.Register ("LevelSelection", LevelSelection);
		// All ten level scenes share one builder, so every level is built with the same objects.
		for (int level = 1; level <= 10; level++)
			Host.Register ("Level" + level, Level);
		// Load builds Logo and starts its scripts, so the player's first listing already shows
		// what their Awake and Start did.
		Host.Load ("Logo");
	}

	/// <summary>
	/// An object made inactive here keeps its scripts unstarted, since Host starts only enabled
	/// scripts on active objects; they start once it is shown. A null parent leaves the object at
	/// the root.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var made = new GameObject (name) { tag = tag };
		made.transform.SetParent (parent?.transform);
		made.SetActive (active);
		return made;
	}

	/// <summary>
	/// The BoxCollider is what the player's enter, exit and hit lines look for on a named object.
	/// </summary>
	static GameObject Area (string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		var area = Make (name, parent, active, tag);
		area.AddComponent<BoxCollider> ();
		return area;
	}

	static Text Label (string name, GameObject parent, string text = "")
	{
		var label = Make (name, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static Image Bar (string name, GameObject parent, float fill)
	{
		var bar = Make (name, parent).AddComponent<Image> ();
		bar.fillAmount = fill;
		return bar;
	}

	/// <summary>
	/// Each sound is its own root object, listed by name as playing or silent.
	/// </summary>
	static void Sound (string name) => Make (name).AddComponent<AudioSource> ();

	static void Logo ()
	{
		var canvas = Make ("Canvas");
		var logo = Make ("LogoScreen").AddComponent<LogoScreenScrip> ();
		logo.CountineButton = Make ("ContinueButton", canvas);
		logo.TapToCountine = Make ("TapToContinue", canvas);
		// The dialog starts inactive, so its two fields and the check script on it start only once
		// it is shown.
		logo.ProfileDialog = Make ("ProfileDialog", canvas, false);
		logo.Name = Make ("Name", logo.ProfileDialog).AddComponent<InputField> ();
		logo.Age = Make ("Age", logo.ProfileDialog).AddComponent<InputField> ();
		var nameCheck = logo.ProfileDialog.AddComponent<InputFieldTestScript> ();
		nameCheck.inputfromuser = logo.Name;
		nameCheck.Ok = Make ("Ok", logo.ProfileDialog);
		Label ("Label", nameCheck.Ok, "OK");
	}

	static void MainMenu ()
	{
		var canvas = Make ("Canvas");
		var menu = Make ("MainMenu").AddComponent<MainMenuScriptNew> ();
		menu.MainMenuButtons = Make ("MainMenuButtons", canvas);
		// Both dialogs and the four pictures start hidden; the animation and screenshot scripts
		// share the menu's object.
		menu.RateUsDialog = Make ("RateUsDialog", canvas, false);
		menu.ExitDialog = Make ("ExitDialog", canvas, false);
		var pictures = menu.gameObject.AddComponent<MainMenuAnimationScript> ();
		pictures.img1 = Make ("Picture1", canvas, false);
		pictures.img2 = Make ("Picture2", canvas, false);
		pictures.img3 = Make ("Picture3", canvas, false);
		pictures.img4 = Make ("Picture4", canvas, false);
		menu.gameObject.AddComponent<ScreenShotScript> ();
	}

	static void BusSelection ()
	{
		var canvas = Make ("Canvas");
		var room = Make ("ShowRoom").AddComponent<BusSelectionScriptNew> ();
		room.gameObject.AddComponent<SelectionScreenBackHandler> ();
		// The camera here is only an Animator; its true bools appear under flags in the listing,
		// so gotobus1 shows from the first listing on.
		room.MainCamera = Make ("MainCamera").AddComponent<Animator> ();
		room.MainCamera.SetBool ("gotobus1", true);
		room.cashText = Label ("CashText", canvas);
		room.bus1info = new Sprite ("bus1info");
		room.bus2info = new Sprite ("bus2info");
		room.bus3info = new Sprite ("bus3info");
		room.bus4info = new Sprite ("bus4info");
		// BusInfo starts as a full bar showing bus1info, and the listing names it by the sprite's
		// name.
		room.BusInfo = Bar ("BusInfo", canvas, 1);
		room.BusInfo.sprite = room.bus1info;
		room.BuyButton = Make ("BuyButton", canvas, false);
		room.Locked = Make ("Locked", canvas, false);
		room.busPrices = new[] { 300, 600, 900 };
		room.BusPriceText = Label ("BusPriceText", canvas);
		room.BuyDialog = Make ("BuyDialog", canvas, false);
		room.NotEnoughCashDialog = Make ("NotEnoughCashDialog", canvas, false);
		room.leftButton = Make ("LeftButton", canvas);
		room.rightButton = Make ("RightButton", canvas);
		var trolleys = Make ("Trolleys").AddComponent<ObjectSelection> ();
		trolleys.Objects = new[] { "Trolley1", "Trolley2", "Trolley3" }.Select (name => Make (name, trolleys.gameObject)).ToArray ();
		var paint = Make ("PaintButton", canvas).AddComponent<KanakScript> ();
		paint.k = Make ("Kanak");
		// The Renderer starts with no material, which is listed as an empty name; tex holds two
		// named materials.
		paint.k.AddComponent<Renderer> ();
		paint.tex = new[] { new Material ("Green"), new Material ("Golden") };
	}

	static void LevelSelection ()
	{
		var canvas = Make ("Canvas");
		var levels = Make ("LevelSelection").AddComponent<LevelSelectionScript> ();
		levels.gameObject.AddComponent<SelectionScreenBackHandler> ();
		levels.Loading = Make ("Loading", canvas, false);
		levels.lockeddialoge = Make ("LockedDialog", canvas, false);
		levels.levelButton = new Button[10];
		for (int i = 0; i < 10; i++)
		{
			levels.levelButton[i] = Make ("Level" + (i + 1), canvas).AddComponent<Button> ();
			// Each of the ten buttons gets its own Lock child, listed as Canvas/Level1/Lock and so
			// on.
			Make ("Lock", levels.levelButton[i].gameObject);
		}
		Sound ("buttonclick");
	}

	/// <summary>Every level holds every objective; its objective text tells the player which one counts.</summary>
	static void Level ()
	{
		var canvas = Make ("Canvas");
		var manager = Make ("GameManager");
		var selection = manager.AddComponent<BusSelectedScript> ();
		var objective = manager.AddComponent<ObjectiveDialogScript> ();
		var view = manager.AddComponent<CameraButtonScript> ();
		var pause = Make ("PauseMenu").AddComponent<PauseMenuScript> ();
		manager.AddComponent<GamePlaySceneBackHandler> ().pauseMenu = pause.gameObject;
		var cameras = new Dictionary<string, GameObject> ();
		// The cameras are kept by name because Stop wires them into the stop scripts' fields of
		// the same names; only ParkingCamera starts off.
		foreach (var name in new[] { "MainCamera", "DashBoard", "DashBoardCamera1", "DashBoardCamera2", "DashBoardCamera3", "DashBoardCamera4" })
			cameras[name] = Make (name);
		cameras["ParkingCamera"] = Make ("ParkingCamera", null, false);
		var mapCamera = Make ("MapCamera", null, false);
		var loading = Make ("Loading", canvas, false);

		// Controls start hidden and are shared by the objective and pause scripts, so every button
		// inside stays unshown until something activates it.
		var controls = Make ("Controls", canvas, false);
		foreach (var name in new[] { "PauseButton", "CameraButton", "HarvestButton" })
			Make (name, controls);
		Make ("BrakeButton", controls).AddComponent<Test> ();
		var gears = Make ("GearBox").AddComponent<GearsControlScript> ();
		// Five gear buttons, Gear0 to Gear4, start hidden; once shown, each one's Image also
		// decides whether it is listed as shown.
		gears.GearsButtons = Enumerable.Range (0, 5).Select (gear => Make ("Gear" + gear, controls, false)).ToArray ();
		foreach (var button in gears.GearsButtons)
			button.AddComponent<Image> ();
		// The image is disabled, so doorOpen is listed as hidden although its object is active.
		Bar ("doorOpen", canvas, 1).enabled = false;
		Sound ("buttonclick");
		Sound ("breaksound");

		objective.ObjectiveDialog = Make ("ObjectiveDialog", canvas);
		objective.Controls = controls;
		objective.MApCam = mapCamera;
		// The label's text starts empty, and the sentence is held by its TextAnimation.
		Label ("ObjectiveText", objective.ObjectiveDialog).gameObject.AddComponent<TextAnimation> ().objectiveText = "Finish the task before the fuel runs out";
		pause.PauseDailog = Make ("PauseDialog", canvas, false);
		pause.buttonschecked = Make ("ButtonsTick", pause.PauseDailog);
		pause.steeringchecked = Make ("SteeringTick", pause.PauseDailog, false);
		pause.TiltChecked = Make ("TiltTick", pause.PauseDailog, false);
		pause.loading = loading;
		pause.Controls = controls;
		pause.Mapcam = mapCamera;
		var fuel = Bar ("FuelBar", canvas, 1);
		var drain = fuel.gameObject.AddComponent<handler> ();
		drain.fill = fuel;
		drain.FuelFactor = 0.01f;
		Make ("FuelGauge", canvas).AddComponent<feulHandler> ();

		// Game over starts hidden with its three labels inside it, and shares the loading object
		// with the pause menu.
		var gameOver = Make ("GameOver", canvas, false).AddComponent<GameOverScript> ();
		gameOver.fuelText = Label ("FuelText", gameOver.gameObject);
		gameOver.distanceText = Label ("DistanceText", gameOver.gameObject);
		gameOver.cashText = Label ("CashText", gameOver.gameObject);
		gameOver.levelFailPrice = new[] { 100, 150, 200, 250, 300, 350, 400, 450, 500, 550 };
		gameOver.loading = loading;
		var gameComplete = Make ("GameComplete", canvas, false).AddComponent<GameCompleteScript> ();
		gameComplete.loading = loading;

		// The trail prefab sits under an inactive root, so it is listed as hidden and only serves
		// TrailCreator as a source.
		var trailPrefab = Make ("Trail", Make ("Prefabs", null, false)).transform;
		// Four vehicles are built, all inactive and each wired to the same game-over and
		// game-complete objects; the camera view starts on the first.
		selection.BicycleList = Enumerable.Range (1, 4).Select (number => Vehicle (number, gameOver.gameObject, gameComplete.gameObject, trailPrefab)).ToArray ();
		view.COM = Make ("COM");
		view.bus = selection.BicycleList[0];
		view.camera1 = cameras["MainCamera"];
		view.DashBoardcamera1 = cameras["DashBoardCamera1"];
		view.dashBoard = cameras["DashBoard"];

		// The field's three stalks are tagged Gandum, the tag GaldelorBhaiKiFarmaish checks before
		// cutting.
		var field = Make ("WheatField").AddComponent<checkchildren> ();
		field.GrassParticle1 = Make ("GrassParticle", field.gameObject);
		field.GrassParticle1.AddComponent<ParticleSystem> ();
		field.WheatText = Label ("WheatText", canvas);
		for (int stalk = 1; stalk <= 3; stalk++)
			Area ("Wheat" + stalk, field.gameObject, true, "Gandum");
		var trolley = Area ("Trolley").AddComponent<CollisionHandler> ();
		trolley.WheatText = Label ("PickupText", canvas);
		// totalwheeat is 3, as many as the Sheaf areas below, which are also tagged Gandum.
		trolley.totalwheeat = 3;
		var sheaves = Make ("Sheaves");
		for (int sheaf = 1; sheaf <= 3; sheaf++)
			Area ("Sheaf" + sheaf, sheaves, true, "Gandum");

		// The plough area has the Hal tag, as each vehicle's Plough child does; the two spray
		// areas share SprayTag.
		Area ("PloughArea", null, true, "Hal");
		Area ("SprayArea1", null, true, "SprayTag");
		Area ("SprayArea2", null, true, "SprayTag");
		var sprayBar = Bar ("SprayBar", canvas, 0);
		var sprayFill = sprayBar.gameObject.AddComponent<fillhandler> ();
		sprayFill.progressbar = sprayBar;
		sprayFill.progressRatio = 10;
		// The spray bar starts empty with its fillhandler disabled, so Host neither starts nor
		// updates that script until something enables it.
		sprayFill.enabled = false;
		Make ("SprayProgress").AddComponent<progressscripthandle> ().progresbar = sprayBar.gameObject;
		Area ("Water").AddComponent<waterscript> ();
		var waterBar = Bar ("WaterBar", canvas, 0);
		var waterFill = waterBar.gameObject.AddComponent<FilHandlerFOrwaterScript> ();
		waterFill.progressbar = waterBar;
		// The water bar also starts empty, but its filler is enabled from the start.
		waterFill.progressRatio = 10;

		// The parking stop's passengers start active, and the stop is placed at (40, 0, 25).
		Stop (Area ("ParkingArea").AddComponent<ReachedParkingScript> (), "Passenger", true, cameras, canvas).transform.position = new Vector3 (40, 0, 25);
		Area ("ParkingEnd").AddComponent<EndAudiencePosition> ();
		// The final stop's travellers start inactive, out of sight until a script shows them.
		var finalStop = Stop (Area ("FinalStop").AddComponent<ReachedDestinationScript> (), "Traveller", false, cameras, canvas);
		finalStop.transform.position = new Vector3 (120, 0, 80);
		var finalEnd = Area ("FinalEnd").AddComponent<EndAudiencePositionFinal> ();
		// Children 0 to 2 are the travellers because Stop adds them before "parking path", and the
		// stop's bar goes under the canvas, not under the stop.
		finalEnd.passenger1 = finalStop.transform.GetChild (0).gameObject;
		finalEnd.passenger2 = finalStop.transform.GetChild (1).gameObject;
		finalEnd.passenger3 = finalStop.transform.GetChild (2).gameObject;
		Area ("Target").AddComponent<OnTargetReachedPosition> ();
		Area ("Hurdle").AddComponent<OnHurdleHit> ();

		var windmill = Make ("Windmill");
		windmill.transform.eulerAngles = new Vector3 (15, 0, 0);
		// The windmill is tilted 15 degrees about x before RotateScript gets speed 30, and the
		// pivot script holds the same transform.
		windmill.AddComponent<RotateScript> ().speed = 30;
		Make ("WindmillPivot").AddComponent<RotatePivot> ().myTransform = windmill.transform;
	}

	/// <summary>A vehicle of the show room, off until BusSelectedScript switches it on.</summary>
	static GameObject Vehicle (int number, GameObject gameOver, GameObject gameComplete, Transform trailPrefab)
	{
		// Built inactive, so none of its scripts start before it is switched on.
		var vehicle = Make ("Bus" + number, null, false, "Player");
		// The root's Rigidbody is the attachedRigidbody of its child colliders, so a touch on the
		// Body collider also reaches GaldelorBhaiKiFarmaish and the other scripts on the root.
		vehicle.AddComponent<Rigidbody> ();
		vehicle.AddComponent<RCC_CarControllerV3> ();
		var manager = vehicle.AddComponent<GaldelorBhaiKiFarmaish> ();
		manager.Gameover = gameOver;
		manager.GameComplete = gameComplete;
		vehicle.AddComponent<HalScript> ();
		// This child collider, tagged Player, is the driven vehicle's side of a touch when a line
		// names only one object.
		Area ("Collider", Make ("Body", vehicle), true, "Player");
		var sprayer = vehicle.AddComponent<waterparticlescript> ();
		// Six sprays start hidden and are wired in order, Spray1 to waterparticle1 and so on.
		var sprays = Enumerable.Range (1, 6).Select (spray => Make ("Spray" + spray, vehicle, false)).ToArray ();
		(sprayer.waterparticle1, sprayer.waterparticle2, sprayer.waterparticle3) = (sprays[0], sprays[1], sprays[2]);
		(sprayer.waterparticle4, sprayer.waterparticle5, sprayer.waterparticle6) = (sprays[3], sprays[4], sprays[5]);
		Make ("Splash", Area ("Plough", vehicle, true, "Hal"), false);
		var trail = Make ("TrailMaker", vehicle).AddComponent<TrailCreator> ();
		trail.TrailPrefab = trailPrefab;
		trail.smoke = Make ("Smoke", trail.gameObject);
		// The player's speed line sets this wheel's rpm, and FrontTireDhoka holds the same
		// WheelCollider.
		var wheel = Make ("FrontWheel", vehicle).AddComponent<WheelCollider> ();
		Make ("FrontTire", vehicle).AddComponent<FrontTireDhoka> ().myWheel = wheel;
		return vehicle;
	}

	/// <summary>
	/// A passenger stop: its bar, its cameras wired by field name, three passengers as its first
	/// children and its "parking path".
	/// </summary>
	static GameObject Stop (MonoBehaviour stop, string passenger, bool seated, Dictionary<string, GameObject> cameras, GameObject canvas)
	{
		// Wiring starts as a copy of the cameras, so adding the bar entries leaves the shared
		// dictionary as it was.
		var wiring = new Dictionary<string, GameObject> (cameras) { ["barbg"] = Make (stop.name + "Bar", canvas, false) };
		wiring["barfill"] = Make (stop.name + "BarFill", wiring["barbg"]);
		// The fill's x scale starts at 0, an empty bar that the listing shows under scale.
		wiring["barfill"].transform.localScale = new Vector3 (0, 1, 1);
		// Any public field whose name is a key gets that object, so each stop script receives only
		// the cameras and bar it declares; fields with other names stay unset.
		foreach (var field in stop.GetType ().GetFields ())
			if (wiring.TryGetValue (field.Name, out var wired))
				field.SetValue (stop, wired);
		for (int number = 1; number <= 3; number++)
		{
			// Passengers are tagged Audience, and their splineMove starts disabled, so it is not
			// started until a script enables it.
			var walker = Area (passenger + number, stop.gameObject, seated, "Audience");
			walker.AddComponent<splineMove> ().enabled = false;
			walker.AddComponent<Animator> ();
		}
		// The path is added after the passengers, so they stay the first three children.
		Make ("parking path", stop.gameObject);
		return stop.gameObject;
	}
}
