/*
 * While an object tagged Player overlaps this trigger, the top edge flag stays set, blocking
 * ParkingTrigger's parking completion.
 */
using UnityEngine;


public class Parking_Top : MonoBehaviour 
{
	public void OnTriggerEnter (Collider ParkingArea)
	{
		if(ParkingArea.gameObject.tag == "Player")
		{
			ParkingTrigger.Isouter_topCollider = true;
		}
	}

	
	public void OnTriggerExit (Collider ParkingArea)
	{
		if(ParkingArea.gameObject.tag == "Player")
		{
			ParkingTrigger.Isouter_topCollider = false;
		}
	}
}
