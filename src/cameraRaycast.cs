using UnityEngine;
using System;

/// <summary>
/// The level camera's state. RayCastButton reads isCamMove when it swaps the gear displays.
/// </summary>
[Serializable]
public class cameraRaycast : MonoBehaviour
{
	[NonSerialized]
	public static bool isCamMove;
}
