/*
 * Runs one parking level. At Start it finds the background, activates only the bus whose number is
 * saved under "car", hands that bus to ParkingTrigger.PlayerCar and counts the active parking
 * spots. enemyDown counts spots off, and LeveComplete shows the complete panel and adds LevelScore
 * to TotalScore once none are left. updateStatus writes the trolley counts.
 */
using UnityEngine;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {

	public const int LevelScore = 100;
	public static GameObject parkingBG;
	public int currentlevel = 1;
	// The level's buses in car order, bus 1 first.
	public GameObject[] buses;
	public GameObject levelCompletePanel;
	public GameObject levelFailedPanel;
	public Text statusText;

	int spotsLeft;
	TrollyManagement trolly;

	void Start () {
		parkingBG = GameObject.Find ("ParkingBG");
		trolly = GetComponent<TrollyManagement> ();

		// Only the bus chosen in vehicle selection drives.
		int car = PlayerPrefs.GetInt ("car");
		for (int i = 0; i < buses.Length; i++) {
			buses [i].SetActive (i + 1 == car);
		}
		// car must lie between 1 and buses.Length, since bus 1 sits at index 0.
		ParkingTrigger.PlayerCar = buses [car - 1];

		spotsLeft = FindObjectsOfType (typeof(ParkingTrigger)).Length;
	}

	public void enemyDown ()
	{
		spotsLeft--;
	}

	public void LeveComplete ()
	{
		if (spotsLeft <= 0) {
			levelCompletePanel.SetActive (true);
			PlayerPrefs.SetInt ("TotalScore", PlayerPrefs.GetInt ("TotalScore") + LevelScore);
		}
	}

	public void levelFailed ()
	{
		levelFailedPanel.SetActive (true);
	}

	public void updateStatus ()
	{
		statusText.text = trolly.totalObjectsLeft + " / " + trolly.totalObjects;
	}
}
