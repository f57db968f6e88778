/*
 * A vehicle selection screen that keeps the chosen vehicle in the static carNumber (1 to 4). Start
 * reads the coin balance and ownership flags from PlayerPrefs, caches the camera's y and z, then
 * selects vehicle 1. Each frame changeStat picks a target x for the current number and eases the
 * camera toward it. The arrow, selection and buy handlers change or use carNumber and then call
 * checkLockIcon, which rereads ownership and shows either the price with the buy button or hides
 * both. Drive_bttn saves an owned choice under "car" and loads the level selection scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarSelection : MonoBehaviour {

	public GameObject _Camera;
	public float smooth;
	public static string player_car;
	public Text TotalCoin;
	public Text insufficient;
	public static int carNumber;
	public Image[] lockIcon;
	public Button buy;
	public GameObject[] CostText;

	float posY, posZ;
	Vector3 newPosition;
	Button carButton1, carButton2, carButton3;
	/// <summary>
	/// Both arrays are indexed by carNumber, so slot 0 is never read; an iconOnOff value of 1 means
	/// owned. For example, carNumber 3 costs price[3] = 15000. Start and checkLockIcon overwrite
	/// the iconOnOff initial values from PlayerPrefs, where a missing key reads as 0, so it counts
	/// as locked.
	/// </summary>
	int[] iconOnOff = new int[] { 0, 1, 1, 1, 1 }, price = new int[] { 0, 0, 10000, 15000, 20000 };
	int totalCoins;

	public Sprite[] car;
	public Image car_;
	public GameObject storePanel;

	void Awake () {
	}

	// Use this for initialization
	void Start () {
        // Only x changes later, so the camera keeps its starting height and depth.
        posY = _Camera.transform.position.y;
        posZ = _Camera.transform.position.z;

        totalCoins = PlayerPrefs.GetInt ("Coin");

        int Car1 = PlayerPrefs.GetInt ("car1");
        int Car2 = PlayerPrefs.GetInt ("car2");
        int Car3 = PlayerPrefs.GetInt ("car3");
        int Car4 = PlayerPrefs.GetInt ("car4");

		iconOnOff [1] = Car1;
		iconOnOff [2] = Car2;
		iconOnOff [3] = Car3;
		iconOnOff [4] = Car4;

		TotalCoin.text = totalCoins + "";

		carButton1 = GameObject.Find ("bus_1").GetComponent <Button>();
		carButton2 = GameObject.Find ("bus_2").GetComponent <Button>();

		// carNumber is static and keeps its value across scene loads, so it is reset to 1 on every
		// entry.
		carNumber = 1;
		checkLockIcon ();

	}
	
	// Update is called once per frame
	void Update () {
		changeStat ();

		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.LoadLevel ("MainMenu");
		}
	}

	void changeStat ()
	{
        Vector3 posOne = new Vector3(-245.8f, posY, posZ);
        Vector3 posTwo = new Vector3(-215f, posY, posZ);
        Vector3 posThree = new Vector3(469.6f, posY, posZ);

        // For carNumber 4 none of these branches runs, so newPosition and the button states keep
        // their previous values.
        if (carNumber == 1) {
			newPosition = posOne;

			carButton1.interactable = false;
			carButton2.interactable = true;
		} else if (carNumber == 2) {
			newPosition = posTwo;

			carButton1.interactable = true;
			carButton2.interactable = false;
		} else if (carNumber == 3) {
			newPosition = posThree;

			carButton1.interactable = true;
			carButton2.interactable = true;
		}


		// Each frame the camera moves a fraction smooth * deltaTime of the remaining distance. For
		// example, smooth 5 at 0.02 s moves 10%, so the camera approaches the target without ever
		// landing exactly on it.
		_Camera.transform.position = Vector3.Lerp (_Camera.transform.position, newPosition, smooth * Time.deltaTime);

	}

	public void left_bttn ()
	{

		if (carNumber > 1) {
			carNumber--;
			checkLockIcon();

			car_.overrideSprite = car [0];

		}
	}

	public void right_bttn ()
	{	
		if (carNumber < 4) {
			   carNumber++;
			   checkLockIcon();

			   car_.overrideSprite = car [1];

		}
	}

	public void store()
	{

	}

	public void busselection (int busNumber)
	{
        // busNumber is not range checked, and checkLockIcon uses it as an index into iconOnOff and
        // price, so it must be 0 to 4.
        carNumber = busNumber;
		checkLockIcon ();
	}

	public void Drive_bttn()
	{
		// The key "car" is written only when the current vehicle is owned. For a locked vehicle
		// the previous saved choice stays, and the scene still loads.
		if (carNumber == 1 && iconOnOff[carNumber] == 1) {
			PlayerPrefs.SetInt ("car", 1);
		}
		if (carNumber == 2 && iconOnOff[carNumber] == 1) {
			PlayerPrefs.SetInt ("car", 2);
		}
		if (carNumber == 3 && iconOnOff[carNumber] == 1) {
			PlayerPrefs.SetInt ("car", 3);
		}
		if (carNumber == 4 && iconOnOff[carNumber] == 1) {
			PlayerPrefs.SetInt ("car", 4);
    	}
		Application.LoadLevel ("LevelSelection");
	}

	public void Buy_bttn()
	{
		// For example, 12000 coins buying carNumber 2 at 10000 leaves 2000, which is saved and
		// shown. With fewer coins than the price, the store panel opens instead.
		if (totalCoins >= price [carNumber]) {
			int tempNumber = totalCoins -  price [carNumber];
			PlayerPrefs.SetInt ("Coin", tempNumber);
			totalCoins = tempNumber;

			if (carNumber == 1) {
				PlayerPrefs.SetInt ("car1", 1);
			}
			if (carNumber == 2) {
				PlayerPrefs.SetInt ("car2", 1);
			}
			if (carNumber == 3) {
				PlayerPrefs.SetInt ("car3", 1);
			}
			if (carNumber == 4) {
				PlayerPrefs.SetInt ("car4", 1);
			}
			// checkLockIcon rereads the flag that was just written, so the lock, price and buy
			// button hide immediately.
			checkLockIcon ();

			TotalCoin.text = tempNumber + "";
		}else{
            storePanel.SetActive(true);
		}
	}

	public void Select_bttn()
	{
		Debug.Log ("Select_bttn");
	}

	public void Back_bttn()	
	{
		Application.LoadLevel ("MainMenu");
	}

	public void checkLockIcon ()
	{
        // Any selection change or purchase passes through here, so the store panel always closes.
        storePanel.SetActive(false);
        int Car1 = PlayerPrefs.GetInt("car1");
		int Car2 = PlayerPrefs.GetInt ("car2");
		int Car3 = PlayerPrefs.GetInt ("car3");
		int Car4 = PlayerPrefs.GetInt ("car4");

		iconOnOff [1] = Car1;
		iconOnOff [2] = Car2;
		iconOnOff [3] = Car3;
		iconOnOff [4] = Car4;

		if (iconOnOff [carNumber] == 1) {
			lockIcon[0].enabled = false;
			buy.interactable = false;
			buy.image.enabled = false;
			// Only the first lockIcon and CostText entries are used. The price label's parent
			// object is hidden or shown as a whole.
			CostText[0].transform.parent.transform.gameObject.SetActive (false);
		} else {
            CostText[0].transform.parent.transform.gameObject.SetActive(true);
			CostText[0].GetComponent <Text> ().text = (price[carNumber] + "");
			lockIcon[0].enabled = true;
			buy.interactable = true;
			buy.image.enabled = true;
		}
	}

	public void storeBttn()
	{
	}
}
