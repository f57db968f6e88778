/*
 * While an object tagged Player overlaps this trigger, the right edge flag stays set, which blocks
 * ParkingTrigger from completing parking.
 */
using UnityEngine;



public class Parking_Right : MonoBehaviour 
{
	public void  OnTriggerEnter ( Collider ParkingArea)
	{
		if(ParkingArea.gameObject.tag == "Player")
		{
			ParkingTrigger.Isouter_RightCollider = true;
		}
	}
	
	public void  OnTriggerExit ( Collider ParkingArea)
	{
		if(ParkingArea.gameObject.tag == "Player")
		{
			ParkingTrigger.Isouter_RightCollider = false;
		}
	}
}
