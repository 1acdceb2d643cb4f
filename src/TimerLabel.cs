using UnityEngine;
using System;

/// <summary>
/// The level timer. timeR counts down from the seconds allowed for the level; LevelClear gives
/// stars for the time used.
/// </summary>
[Serializable]
public class TimerLabel : MonoBehaviour
{
	[NonSerialized]
	public static float timeR;

	/// <summary>
	/// Seconds allowed for each of the 45 levels, indexed by level number minus one.
	/// </summary>
	[NonSerialized]
	public static float[] gameTimeAllowed = new float[]
	{
		60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60,
		60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60,
		60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60, 60
	};

	public virtual void Start()
	{
		// The level number follows the 9-character "loadLevel" prefix, as LevelClear reads it.
		string loadedLevelName = Application.loadedLevelName;
		int level = int.Parse(loadedLevelName.Substring(9, loadedLevelName.Length - 9));
		timeR = gameTimeAllowed[level - 1];
	}

	/// <summary>
	/// Scaled time, so the timer stands still while the game is paused or the level is cleared.
	/// </summary>
	public virtual void Update()
	{
		timeR -= Time.deltaTime;
	}
}
