// Plays the engine's part for one round: builds each scene in code, runs frames, presses Escape
// and clicks the buttons as a player would, and prints what the player would see.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// When a parent is given, the new object hangs under that parent's transform, so
	/// activeInHierarchy counts it inactive whenever the parent is.
	/// </summary>
	static GameObject Make (string name, GameObject parent = null)
	{
		GameObject made = new GameObject (name);
		if (parent != null)
			made.transform.parent = parent.transform;
		return made;
	}

	/// <summary>
	/// Gives a new object that holds only its transform and one T, and returns the component; the
	/// object itself is reached through gameObject.
	/// </summary>
	static T Add<T> (string name) where T : Component, new ()
	{
		return Make (name).AddComponent<T> ();
	}

	/// <summary>
	/// An inactive object is skipped by GameObject.Find and by every frame until something calls
	/// SetActive(true).
	/// </summary>
	static GameObject Hidden (string name)
	{
		GameObject made = Make (name);
		made.SetActive (false);
		return made;
	}

	// An object with a box collider of width (x) and length (z), centred at x, z.
	public static GameObject Box (string name, GameObject parent, float x, float z, float width, float length)
	{
		GameObject made = Make (name, parent);
		made.transform.position = new Vector3 (x, 0, z);
		made.AddComponent<Collider> ().size = new Vector3 (width, 1, length);
		return made;
	}

	public static MainMenuBttn_Click MainMenu ()
	{
		Engine.NewScene ();
		Add<Text> ("ScoreText");
		GameObject menu = Make ("MainMenu");
		// Left disabled so a run can see whether the menu turns it on; MainMenuTests expects it
		// enabled after the first frame.
		menu.AddComponent<AudioSource> ().enabled = false;
		MainMenuBttn_Click click = menu.AddComponent<MainMenuBttn_Click> ();
		click.warning_panel = Hidden ("warning_panel");
		return click;
	}

	public static CarSelection Vehicleselect ()
	{
		Engine.NewScene ();
		CarSelection cars = Make ("VehicleSelect").AddComponent<CarSelection> ();
		// The camera starts at y 12, z -40, and CarSelectionTests expects y to stay 12 while
		// frames move it.
		cars._Camera = Make ("Main Camera");
		cars._Camera.transform.position = new Vector3 (0, 12, -40);
		cars.smooth = 5;
		Add<Button> ("bus_1");
		Add<Button> ("bus_2");
		cars.TotalCoin = Add<Text> ("TotalCoin");
		cars.insufficient = Add<Text> ("insufficient");
		cars.lockIcon = new Image[] { Add<Image> ("lockIcon") };
		cars.buy = Add<Button> ("buy");
		// Button.image reads the Image on the button's own object, so without this the Buy checks
		// would dereference null.
		cars.buy.gameObject.AddComponent<Image> ();
		// CostText hangs under CostPanel so that hiding the panel hides the price;
		// CarSelectionTests reads the parent's activeSelf.
		cars.CostText = new GameObject[] { Make ("CostText", Make ("CostPanel")) };
		cars.CostText [0].AddComponent<Text> ();
		cars.car = new Sprite[] { new Sprite (), new Sprite () };
		cars.car_ = Add<Image> ("car_");
		cars.storePanel = Make ("StorePanel");
		cars.storePanel.AddComponent<Billing> ();
		return cars;
	}

	// One spot: the inner trigger, the four outer ones around it, and ParkedoutTopTrigger across
	// its head, which a bus parked facing in sees ahead. The four buses wait 20 behind it.
	public static GamePlay Level ()
	{
		// Worked layout from Box: the inner trigger covers x -2..2 and z -5..5, Parking_Top covers
		// z 5..6, Parking_Buttom z -6..-5, Parking_Left x -3..-2 and Parking_Right x 2..3, and
		// ParkedoutTopTrigger's z 3.5..4.5 lies inside the inner box.
		Engine.NewScene ();
		// GamePlay.Start looks this object up by the name ParkingBG, so the name must match.
		Add<Renderer> ("ParkingBG");
		GameObject spot = Make ("ParkingSpot");
		Box ("ParkingTrigger", spot, 0, 0, 4, 10).AddComponent<ParkingTrigger> ();
		Box ("Parking_Top", spot, 0, 5.5f, 4, 1).AddComponent<Parking_Top> ();
		Box ("Parking_Buttom", spot, 0, -5.5f, 4, 1).AddComponent<Parking_Buttom> ();
		Box ("Parking_Left", spot, -2.5f, 0, 1, 10).AddComponent<Parking_Left> ();
		Box ("Parking_Right", spot, 2.5f, 0, 1, 10).AddComponent<Parking_Right> ();
		Box ("ParkedoutTopTrigger", spot, 0, 4, 4, 1);

		GameObject manager = Make ("GamePlay");
		GamePlay play = manager.AddComponent<GamePlay> ();
		// Sits beside GamePlay because GamePlay.Start fetches it with GetComponent on its own
		// object.
		manager.AddComponent<TrollyManagement> ();
		play.buses = new GameObject[4];
		for (int i = 0; i < play.buses.Length; i++) {
			// Each bus starts centred at z -20, spanning z -23..-17 and x -1..1; GamePlay.Start
			// hides all but the chosen one on the first frame.
			play.buses [i] = Box ("bus" + (i + 1), null, 0, -20, 2, 6);
			play.buses [i].tag = "Player";
			// Physics.Step moves bodies and tests overlaps only for objects with a Rigidbody, so
			// only a bus can set the triggers off.
			play.buses [i].AddComponent<Rigidbody> ();
		}
		play.levelCompletePanel = Hidden ("LevelComplete");
		play.levelFailedPanel = Hidden ("LevelFailed");
		play.statusText = Add<Text> ("StatusText");
		return play;
	}

	public static void Frames (int count)
	{
		// At Time.deltaTime 0.1, ten frames are one second of play.
		for (int i = 0; i < count; i++)
			Engine.Frame ();
	}
}

public static class Program
{
	static void Say (string line)
	{
		Console.WriteLine ("> " + line);
	}

	static void Level ()
	{
		Say ("level asked for: " + (Application.loadedLevelName ?? "none"));
	}

	public static void Main ()
	{
		// Frame adds this to the clock, and Physics.Step moves bodies by velocity times this
		// value; left at 0, nothing would move and no wait would end.
		Time.deltaTime = 0.1f;

		MainMenuBttn_Click menu = Scenes.MainMenu ();
		// The first frame runs Start on each new behaviour before the score is read.
		Engine.Frame ();
		Say ("main menu: " + GameObject.Find ("ScoreText").GetComponent<Text> ().text);
		// A pressed key counts for the next Frame only, because Frame clears it after Update; it
		// must be pressed again before each frame that should see it.
		Engine.Press (KeyCode.Escape);
		Engine.Frame ();
		Say ("Escape: warning panel shown " + menu.warning_panel.activeSelf);
		// play is called once with the warning panel up and once after the second Escape, and
		// Level prints what Application.LoadLevel last received.
		menu.play ();
		Level ();
		Engine.Press (KeyCode.Escape);
		Engine.Frame ();
		Say ("Escape: warning panel shown " + menu.warning_panel.activeSelf);
		menu.play ();
		Level ();

		CarSelection cars = Scenes.Vehicleselect ();
		Scenes.Frames (10);
		Text cost = cars.CostText [0].GetComponent<Text> ();
		Say ("vehicle selection: coins " + cars.TotalCoin.text + ", car " + CarSelection.carNumber + " locked " + cars.lockIcon [0].enabled + ", camera at " + cars._Camera.transform.position);
		// Each right press moves to the next car, and ten frames after it let the camera follow
		// before the lock, price and Buy graphic are printed.
		for (int i = 0; i < 3; i++) {
			cars.right_bttn ();
			Scenes.Frames (10);
			Say ("right: car " + CarSelection.carNumber + " locked " + cars.lockIcon [0].enabled + ", price " + cost.text + ", Buy shown " + cars.buy.image.enabled + ", camera at " + cars._Camera.transform.position);
		}
		// Whether this buys or opens the store depends on the coins saved so far and the price of
		// the car on show.
		cars.Buy_bttn ();
		Say ("Buy: coins " + cars.TotalCoin.text + ", store panel shown " + cars.storePanel.activeSelf);
		// Presses the store panel's 5000-coin button; the printed billingmessage and
		// GameData.coins show what the purchase did.
		cars.storePanel.GetComponent<Billing> ().AddCoins_5000 ();
		Say ("store, 5000 coins: " + MainMenuBttn_Click.billingmessage + "; coins " + GameData.coins);
		// MainMenuTests expects bus 1 to be marked owned by the menu's first-launch defaults.
		cars.busselection (1);
		Say ("bus 1: locked " + cars.lockIcon [0].enabled + ", store panel shown " + cars.storePanel.activeSelf);
		// Drive asks for LevelSelection; no such scene is built here, so the parking level comes
		// next and uses the car that Drive saved.
		cars.Drive_bttn ();
		Level ();
		Say ("no LevelSelection scene here: the parking level opens, with car " + PlayerPrefs.GetInt ("car"));

		GamePlay level = Scenes.Level ();
		// GamePlay.Start runs in this frame, hides the other buses and sets
		// ParkingTrigger.PlayerCar, which is read next.
		Engine.Frame ();
		GameObject bus = ParkingTrigger.PlayerCar;
		Renderer background = GamePlay.parkingBG.GetComponent<Renderer> ();
		// At 5 a second for 40 frames of 0.1, the bus goes 20, so its centre moves from z -20 to
		// 0: inside the inner trigger and clear of all four outer ones.
		bus.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 5);
		Scenes.Frames (40);
		bus.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);
		Say (bus.name + " drives into the spot and stops at " + bus.transform.position);
		Color shown = background.material.color;
		// Prints the background colour only on frames where it changed, giving the run of colours
		// over four seconds of standing still.
		for (int i = 0; i < 40; i++) {
			Engine.Frame ();
			if (!background.material.color.Equals (shown))
				Say ("background: " + background.material.color);
			shown = background.material.color;
		}
		// GameObject.Find returns only active objects, so false here means the spot was hidden.
		Say ("level complete panel shown " + level.levelCompletePanel.activeSelf + ", spot shown " + (GameObject.Find ("ParkingSpot") != null));

		// A new scene starts the menu afresh, and the score read now includes any LevelScore that
		// the parking level added.
		Scenes.MainMenu ();
		Engine.Frame ();
		Say ("back to the main menu: " + GameObject.Find ("ScoreText").GetComponent<Text> ().text);
	}
}
