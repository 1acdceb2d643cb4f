using UnityEngine;
using System;

#pragma warning disable 219


/// <summary>
/// The sound switch. While isMusicOn is true the scripts play no tap or level sounds.
/// </summary>
[Serializable]
public class soundSettings : MonoBehaviour
{
	[NonSerialized]
	public static bool isMusicOn;
}
