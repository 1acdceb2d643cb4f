/*
 * Holds game state shared across scripts as static fields and resets most of them in Start,
 * because static values persist across scene loads; isNextLevel is not reset here.
 */
using UnityEngine;
using System;

[Serializable]
public class MainController : MonoBehaviour
{
	[NonSerialized]
	public static int wheelHit;

	[NonSerialized]
	public static int carNumber;

	[NonSerialized]
	public static bool isSelected;

	[NonSerialized]
	public static bool isCarCrashed;

	[NonSerialized]
	public static bool isCarAudio;

	[NonSerialized]
	public static bool startSound;

	[NonSerialized]
	public static bool isNextLevel;

	[NonSerialized]
	public static bool isReady;

	public virtual void Start()
	{
		wheelHit = 0;
		carNumber = 0;
		isSelected = false;
		isCarCrashed = false;
		isCarAudio = false;
		startSound = false;
		isReady = false;
		// Also clears the car script's throttle and brake inputs.
		PlayerCar_Script.motorInputTouch = 0;
		PlayerCar_Script.brakeValue = 0;
	}
	
	public virtual void Update()
	{
	}
}
