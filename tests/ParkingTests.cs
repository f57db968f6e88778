/*
 * Checks parking. Play saves the chosen car, builds the level and runs the first frame. DriveIn
 * moves the bus into the middle of the spot. Standing still there should step the background
 * through cyan, amber and green ten frames apart, then complete the level. Moving turns it red,
 * leaving the spot turns it yellow, and an outer touch or facing away starts nothing.
 */
using UnityEngine;
using Xunit;

public class ParkingTests : Fresh
{
	/// <summary>
	/// Color32 divides each byte by 255, so Cyan is (0.4, 1, 1, 1), Amber (1, 1, 0.2, 1) and Green
	/// (0.2, 1, 0.2, 1).
	/// </summary>
	static readonly Color Cyan = new Color32(102, 255, 255, 255), Amber = new Color32(255, 255, 51, 255), Green = new Color32(51, 255, 51, 255);
	GamePlay level;
	GameObject bus;

	GameObject Play(int car)
	{
		PlayerPrefs.SetInt("car", car);
		level = Scenes.Level();
		Engine.Frame();
		return bus = ParkingTrigger.PlayerCar;
	}

	// Drives the bus 20 forward at 5 a second, into the middle of the spot, and stops it.
	void DriveIn()
	{
		// Worked: 5 × 0.1 × 40 frames = 20, so the centre goes from z -20 to 0 and the bus spans z
		// -3..3 inside the inner trigger.
		Drive(5);
		Scenes.Frames(40);
		Drive(0);
	}

	void Drive(float speed) => bus.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, speed);

	static Color Background() => GamePlay.parkingBG.GetComponent<Renderer>().material.color;

	[Fact]
	public void TheChosenBusParksStillFacingTheTopTrigger_AndTheLevelCompletes()
	{
		PlayerPrefs.SetInt("TotalScore", 40);
		Play(2);
		Assert.Same(level.buses[1], bus);
		Assert.False(level.buses[0].activeSelf);
		DriveIn();
		Engine.Frame();
		Assert.Equal(Cyan, Background());
		Scenes.Frames(10);
		Assert.Equal(Amber, Background());
		Scenes.Frames(10);
		Assert.Equal(Green, Background());
		Assert.False(level.levelCompletePanel.activeSelf);
		Scenes.Frames(10);
		Assert.True(level.levelCompletePanel.activeSelf);
		Assert.Null(GameObject.Find("ParkingSpot"));
		// The level adds LevelScore once: 40 + 100 = 140.
		Assert.Equal(40 + GamePlay.LevelScore, PlayerPrefs.GetInt("TotalScore"));
	}

	[Fact]
	public void MovingDuringTheCountdownTurnsRed_AndLeavingTheSpotYellow()
	{
		Play(1);
		DriveIn();
		Engine.Frame();
		// Creeping at 0.1 a second keeps the bus in the spot but counts as moving.
		Drive(0.1f);
		Scenes.Frames(10);
		Assert.Equal(Color.red, Background());
		Assert.False(ParkingTrigger.parked);
		Scenes.Frames(30);
		Assert.False(level.levelCompletePanel.activeSelf);

		// Worked: the bus creeps to z 0.4 over 40 frames, then 10 frames at -10 move it back to z
		// -9.6, spanning -12.6..-6.6 and so clear of the inner trigger's z -5..5.
		Drive(-10);
		Scenes.Frames(10);
		Assert.Equal(Color.yellow, Background());
	}

	[Fact]
	public void TouchingAnOuterTriggerOrFacingAwayNeverStarts()
	{
		Play(1);
		// At z 3 the bus spans z 0..6 and overlaps Parking_Top at z 5..6.
		bus.transform.position = new Vector3(0, 0, 3);
		Scenes.Frames(40);
		Assert.True(ParkingTrigger.Isouter_topCollider);
		// default(Color) is all zeros, meaning the background was never set.
		Assert.Equal(default(Color), Background());

		bus.transform.position = new Vector3(0, 0, 0);
		// A 90 degree turn makes TransformDirection send forward (0,0,1) to (1,0,0), so the bus
		// faces along x, away from ParkedoutTopTrigger; its box is not turned.
		bus.transform.eulerAngles = new Vector3(0, 90, 0);
		Scenes.Frames(40);
		Assert.False(ParkingTrigger.Isouter_topCollider);
		Assert.Equal(default(Color), Background());
		Assert.False(level.levelCompletePanel.activeSelf);
	}

	[Fact]
	public void CheckTargetFailsOnlyBelowTheTruncatedTarget_AndShowsTheStatus()
	{
		Play(1);
		TrollyManagement trolly = level.GetComponent<TrollyManagement>();
		trolly.totalObjects = 7;
		// The test expects 3 of 7 left to pass and 2 of 7 to fail, with the status reading left /
		// total both times.
		trolly.totalObjectsLeft = 3;
		trolly.CheckTarget();
		Assert.Equal("3 / 7", level.statusText.text);
		Assert.False(level.levelFailedPanel.activeSelf);

		trolly.totalObjectsLeft = 2;
		trolly.CheckTarget();
		Assert.Equal("2 / 7", level.statusText.text);
		Assert.True(level.levelFailedPanel.activeSelf);
	}
}
