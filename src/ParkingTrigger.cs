/*
 * Detects when the player's car has come to rest wholly inside a parking bay, then runs a
 * three-stage countdown before completing the level. Four edge-trigger classes set the static
 * outer flags while the car touches them, and this trigger's own enter and exit set the inner
 * flag. Update needs the inner flag set, every outer flag clear, near-zero speed and a forward ray
 * hitting the object named ParkedoutTopTrigger. The static parked flag stops a second countdown
 * from starting while one is already running.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ParkingTrigger : MonoBehaviour
{

	/// <summary>
	/// Static so the edge-trigger components can set them without a reference, which means every
	/// ParkingTrigger instance shares them.
	/// </summary>
	public static bool Isouter_topCollider;
	public static bool Isouter_ButtomCollider;
	public static bool Isouter_LeftCollider;
	public static bool Isouter_RightCollider;

	public bool IsinnerCollider;
	/// <summary>
	/// Not assigned in this file, but Update dereferences it, so it must be set before the car
	/// enters the bay.
	/// </summary>
	public static GameObject PlayerCar;

	public static bool parked;

	bool vehicleStoped;
	bool vehicleStoped2;
	GamePlay parking;

	void  Start ()
	{
		IsinnerCollider = false;

		Isouter_topCollider = false;
		Isouter_ButtomCollider = false;
		Isouter_LeftCollider = false;
		Isouter_RightCollider = false;

	
		parking = (GamePlay)FindObjectOfType(typeof(GamePlay));

		parked = false;
	}


	void Update ()
	{
		if(IsinnerCollider == true && Isouter_topCollider == false && Isouter_ButtomCollider == false && Isouter_LeftCollider == false && Isouter_RightCollider == false)
		{
			// The countdown starts below 0.01 speed but aborts only above 0.05, so slight drift
			// during the countdown is tolerated.
			if(PlayerCar.GetComponent<Rigidbody>().velocity.magnitude<0.01f)
			{
				Vector3 fwd = PlayerCar.transform.TransformDirection(Vector3.forward);
				RaycastHit hit;

				Debug.Log(Physics.Raycast (PlayerCar.transform.position, fwd, out hit, 50));
				// The ray is 50 units long and cast along the car's forward axis.
				if (Physics.Raycast (PlayerCar.transform.position, fwd, out hit, 50))
				{
					if(hit.collider.gameObject.name == "ParkedoutTopTrigger" && parked==false)
					{
						Debug.Log("Parked");
						parked = true;

						StartCoroutine(levelComplete());

					}
				}
			}
		}
	}

	public void OnTriggerEnter (Collider ParkingArea)
	{
		if(ParkingArea.gameObject.tag == "Player")
		{
			IsinnerCollider = true;

		}
	}

	public void OnTriggerExit (Collider ParkingArea)
	{
		if(ParkingArea.gameObject.tag == "Player")
		{
			IsinnerCollider = false;
			GamePlay.parkingBG.GetComponent<Renderer>().material.color = Color.yellow;
			Debug.Log("carExit");
		}
	}

	IEnumerator levelComplete()
	{
		GamePlay.parkingBG.GetComponent<Renderer>().material.color = new Color32(102, 255, 255, 255);
		yield return new WaitForSeconds(1.0f);
		// Checked after each one-second stage: a speed above 0.05 turns the bay red, clears parked
		// so Update can start over, and ends the coroutine.
		if(PlayerCar.GetComponent<Rigidbody>().velocity.magnitude>0.05f)
		{
			GamePlay.parkingBG.GetComponent<Renderer>().material.color = Color.red;
			parked = false;
		}
		if(PlayerCar.GetComponent<Rigidbody>().velocity.magnitude>0.05f)
			yield break;

		GamePlay.parkingBG.GetComponent<Renderer>().material.color = new Color32(255, 255, 51, 255);
		yield return new WaitForSeconds(1.0f);
		if(PlayerCar.GetComponent<Rigidbody>().velocity.magnitude>0.05f)
		{
			GamePlay.parkingBG.GetComponent<Renderer>().material.color = Color.red;
			parked = false;
		}
		if(PlayerCar.GetComponent<Rigidbody>().velocity.magnitude>0.05f)
			yield break;

		GamePlay.parkingBG.GetComponent<Renderer>().material.color = new Color32(51, 255, 51, 255);
		yield return new WaitForSeconds(1.0f);

		// Runs only after all three seconds pass without movement; it then deactivates the parent
		// so this bay stops triggering.
		parking.enemyDown();
		parking.LeveComplete();
		parked = false;
		transform.parent.gameObject.SetActive(false);
	}
}
