/*
 * Static helpers over PlayerPrefs that keep the coin total and the ad-removal flag.
 */
using UnityEngine;

public class GameData
{
 


	public static int coins{
		get{ 
			if(PlayerPrefs.HasKey("Coin"))
			{
				return PlayerPrefs.GetInt("Coin");
			}
			return 0;
		}
	}

	/// <summary>
	/// Adds to the current total, which is 0 if the key is missing; a negative amount deducts.
	/// </summary>
	public static void AddCoins( int amount )
	{
		PlayerPrefs.SetInt("Coin", coins+amount);
	}

	public static void Removead()
	{

		PlayerPrefs.SetInt("Remove_ad", 1);
		PlayerPrefs.SetString("AD", "False");

	}

	public static bool IsRemoveadPurchased{
		get{ 
			// Only whether the key exists matters, and the stored value is never read.
			if(PlayerPrefs.HasKey("Remove_ad"))
			{
				return true;
			}
			return false;
		}
	}


}
