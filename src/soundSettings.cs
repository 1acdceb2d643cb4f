using UnityEngine;
using System;

/// <summary>
/// The sound switch. While isMusicOn is true the scripts play no tap or level sounds.
/// </summary>
[Serializable]
public class soundSettings : MonoBehaviour
{
	[NonSerialized]
	public static bool isMusicOn;
}
