/*
 * While an object tagged Player overlaps this trigger, the left edge flag stays set, which blocks
 * ParkingTrigger from completing parking.
 */
using UnityEngine;



public class Parking_Left : MonoBehaviour 
{
	public void  OnTriggerEnter ( Collider ParkingArea)
	{
		if(ParkingArea.gameObject.tag == "Player")
		{
			ParkingTrigger.Isouter_LeftCollider = true;
		}
	}
	
	public void  OnTriggerExit ( Collider ParkingArea)
	{
		if(ParkingArea.gameObject.tag == "Player")
		{
			ParkingTrigger.Isouter_LeftCollider = false;
		}
	}
}
