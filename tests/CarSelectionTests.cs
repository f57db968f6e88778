/*
 * Drives the vehicle selection screen as a player would. Open seeds the prefs and runs one frame.
 * The tests then check how browsing with right, left and busselection shows each locked car's
 * price, what Buy takes or when it opens the store, which car Drive saves, and that Back and
 * Escape both ask for MainMenu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CarSelectionTests : Fresh
{
	CarSelection cars;

	/// <summary>
	/// Seeds coins, car1 owned and car 1 chosen, as the menu's first launch would, then builds the
	/// scene and runs one frame so Start fills in the screen.
	/// </summary>
	CarSelection Open(int coins)
	{
		PlayerPrefs.SetInt("Coin", coins);
		PlayerPrefs.SetInt("car1", 1);
		PlayerPrefs.SetInt("car", 1);
		cars = Scenes.Vehicleselect();
		Engine.Frame();
		return cars;
	}

	// What the player sees of the car on show: the price, or "" with the lock and Buy hidden.
	string Shown()
	{
		bool locked = cars.lockIcon[0].enabled;
		// The lock icon, the Buy graphic and the cost panel must agree, or the test fails here
		// before any price is compared.
		Assert.Equal(locked, cars.buy.image.enabled);
		Assert.Equal(locked, cars.CostText[0].transform.parent.gameObject.activeSelf);
		return locked ? cars.CostText[0].GetComponent<Text>().text : "";
	}

	[Fact]
	public void OpeningShowsCoinsAndCar1_AndTheCameraEasesTowardsIt()
	{
		Open(300);
		Assert.Equal("300", cars.TotalCoin.text);
		Assert.Equal(1, CarSelection.carNumber);
		Assert.Equal("", Shown());
		// Worked numbers: after one frame the camera is halfway, at -245.8 × 0.5 = -122.9; after
		// 20 more frames it is within 0.1 of -245.8. The last argument counts decimal places.
		Assert.Equal(-245.8f * 0.5f, cars._Camera.transform.position.x, 3);
		Scenes.Frames(20);
		Assert.Equal(-245.8f, cars._Camera.transform.position.x, 1);
		Assert.Equal(12f, cars._Camera.transform.position.y);
	}

	[Fact]
	public void BrowsingShowsEachLockedCarsOwnPrice()
	{
		Open(0);
		// Car 4 is marked owned after opening, so the third right press shows no price, while cars
		// 2 and 3 cost 10000 and 15000.
		PlayerPrefs.SetInt("car4", 1);
		cars.right_bttn();
		Assert.Equal("10000", Shown());
		cars.right_bttn();
		Assert.Equal("15000", Shown());
		cars.right_bttn();
		Assert.Equal("", Shown());
		cars.left_bttn();
		Assert.Equal("15000", Shown());
		cars.busselection(1);
		Assert.Equal("", Shown());
		cars.busselection(3);
		Assert.Equal("15000", Shown());
	}

	[Fact]
	public void BuyTakesThePrice_OrOpensTheStoreWhenShort()
	{
		// 12000 - 10000 = 2000 is left after buying car 2. Car 3 costs 15000, more than 2000, so
		// Buy opens the store and takes nothing.
		Open(12000);
		cars.busselection(2);
		cars.Buy_bttn();
		Assert.Equal(2000, PlayerPrefs.GetInt("Coin"));
		Assert.Equal("2000", cars.TotalCoin.text);
		Assert.Equal(1, PlayerPrefs.GetInt("car2"));
		Assert.Equal("", Shown());

		cars.busselection(3);
		cars.Buy_bttn();
		Assert.True(cars.storePanel.activeSelf);
		Assert.Equal(2000, PlayerPrefs.GetInt("Coin"));
		Assert.False(PlayerPrefs.HasKey("car3"));
	}

	[Fact]
	public void DriveSavesAnOwnedCar_KeepsTheEarlierChoiceForALockedOne()
	{
		Open(0);
		PlayerPrefs.SetInt("car2", 1);
		cars.busselection(2);
		cars.Drive_bttn();
		Assert.Equal(2, PlayerPrefs.GetInt("car"));
		Assert.Equal("LevelSelection", Application.loadedLevelName);
		// Cleared so that the next assert shows what the second Drive asked for, not the first.
		Application.loadedLevelName = null;
		cars.busselection(3);
		cars.Drive_bttn();
		Assert.Equal(2, PlayerPrefs.GetInt("car"));
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void BackAndEscapeAskForMainMenu()
	{
		Open(0);
		cars.Back_bttn();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Application.loadedLevelName = null;
		// Escape is seen by the next frame's Update and cleared at that frame's end.
		Engine.Press(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}
