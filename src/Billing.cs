/*
 * Calls Billingmanger.init once on Awake; each public method then passes one fixed product id
 * string to Billingmanger.purchase, and nothing here reads a result.
 */
using UnityEngine;

public class Billing : MonoBehaviour 
{
	void  Awake ()
	{
		Billingmanger.init();
	}
	
	public void  AddCoins ()
	{
		Billingmanger.purchase ("small_coins_bag"); 
	}
	
	public void  AddCoins_5000 ()
	{
		Billingmanger.purchase ("coins_bag_5000"); 
	}
	
	public void  AddCoins_10000 ()
	{
		Billingmanger.purchase ("coins_bag_10000"); 
	}
	
	public void  AddCoins_20000 ()
	{
		Billingmanger.purchase ("coins_bag_20000"); 
	}

	public void  Remove_ad ()
	{
		Billingmanger.purchase ("remove_ad"); 
	}

}
