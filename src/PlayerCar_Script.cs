using UnityEngine;
using System;

/// <summary>
/// The player's car. MainController.Start clears its inputs at each level.
/// </summary>
[Serializable]
public class PlayerCar_Script : MonoBehaviour
{
	[NonSerialized]
	public static float motorInputTouch;

	[NonSerialized]
	public static float brakeValue;

	/// <summary>
	/// The car is ready once its level runs. This is done in Update, since MainController.Start clears
	/// isReady and the order of the Start calls is not fixed.
	/// </summary>
	public virtual void Update()
	{
		MainController.isReady = true;
	}
}
