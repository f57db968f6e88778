/*
 * Connects the app store to the game's coins and ad setting. init hands the store both handlers,
 * so purchase results reach onPurchased and onPurchaseFailed only after init. A paid product id
 * adds its bag of coins or removes ads, and an unknown id grants nothing. A failure's message is
 * left in MainMenuBttn_Click.billingmessage for the menus to show.
 */
using AppStore;

public class Billingmanger
{
	public static void init()
	{
		Store.Connect(onPurchased, onPurchaseFailed);
	}

	public static void purchase(string id)
	{
		Store.Buy(id);
	}

	// The store calls this once a product is paid for.
	public static void onPurchased(string id)
	{
		if (id == "small_coins_bag")
		{
			GameData.AddCoins(1000);
		}
		if (id == "coins_bag_5000")
		{
			GameData.AddCoins(5000);
		}
		if (id == "coins_bag_10000")
		{
			GameData.AddCoins(10000);
		}
		if (id == "coins_bag_20000")
		{
			GameData.AddCoins(20000);
		}
		if (id == "remove_ad")
		{
			GameData.Removead();
		}
	}

	public static void onPurchaseFailed(string id, string message)
	{
		MainMenuBttn_Click.billingmessage = message;
	}
}
