/*
 * While an object tagged Player overlaps this trigger, the bottom edge flag stays set, which
 * blocks ParkingTrigger from completing parking.
 */
using UnityEngine;


public class Parking_Buttom : MonoBehaviour 
{
	public void OnTriggerEnter (Collider ParkingArea)
	{
		if(ParkingArea.gameObject.tag == "Player")
		{
			ParkingTrigger.Isouter_ButtomCollider = true;
		}
	}

	
	public void OnTriggerExit (Collider ParkingArea)
	{
		if(ParkingArea.gameObject.tag == "Player")
		{
			ParkingTrigger.Isouter_ButtomCollider = false;
		}
	}
}
