/*
 * Checks purchases both ways. Through the store panel's buttons, every product comes back unpaid,
 * so the test expects the failure message to name the product and coins and the "AD" pref to stay
 * unchanged. Through Billingmanger.onPurchased called directly, coin bags add their amounts and
 * remove_ad sets the ad flag.
 */
using UnityEngine;
using Xunit;

public class BillingTests : Fresh
{
	[Fact]
	public void EveryPurchaseIsAnsweredUnpaid()
	{
		PlayerPrefs.SetInt("Coin", 500);
		PlayerPrefs.SetString("AD", "True");
		Billing store = Scenes.Vehicleselect().storePanel.GetComponent<Billing>();
		store.AddCoins();
		Assert.Contains("small_coins_bag", MainMenuBttn_Click.billingmessage);
		store.AddCoins_5000();
		store.AddCoins_10000();
		store.AddCoins_20000();
		store.Remove_ad();
		Assert.Contains("unpaid", MainMenuBttn_Click.billingmessage);
		Assert.Contains("remove_ad", MainMenuBttn_Click.billingmessage);
		Assert.Equal(500, GameData.coins);
		Assert.Equal("True", PlayerPrefs.GetString("AD"));
		Assert.False(GameData.IsRemoveadPurchased);
	}

	// Stands in for a store that was paid: it calls what the store calls on a paid purchase.
	[Fact]
	public void APaidProductGrantsWhatItsNameSays()
	{
		PlayerPrefs.SetInt("Coin", 500);
		Billingmanger.onPurchased("small_coins_bag");
		// Worked total: 500 + 1000 = 1500, then each bag adds to the running sum, so 1500 + 5000 =
		// 6500, then 16500, then 36500.
		Assert.Equal(1500, GameData.coins);
		Billingmanger.onPurchased("coins_bag_5000");
		Assert.Equal(6500, GameData.coins);
		Billingmanger.onPurchased("coins_bag_10000");
		Assert.Equal(16500, GameData.coins);
		Billingmanger.onPurchased("coins_bag_20000");
		Assert.Equal(36500, GameData.coins);
		Assert.False(GameData.IsRemoveadPurchased);
		Billingmanger.onPurchased("remove_ad");
		Assert.Equal("False", PlayerPrefs.GetString("AD"));
		Assert.True(GameData.IsRemoveadPurchased);
	}
}
