using UnityEngine;
using System;

/// <summary>
/// The level's parking spot, a trigger. It counts the wheels in it in MainController.wheelHit;
/// LevelClear clears the level at four.
/// </summary>
[Serializable]
public class ParkingSpot : MonoBehaviour
{
	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.tag == "Wheel")
		{
			MainController.wheelHit++;
		}
	}

	public virtual void OnTriggerExit(Collider other)
	{
		if (other.tag == "Wheel")
		{
			MainController.wheelHit--;
		}
	}
}
