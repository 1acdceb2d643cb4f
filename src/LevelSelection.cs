/*
 * At start, the level-selection scene shows saved progress: it hides the lock object of each level
 * from 2 to 45 whose "Lock" key holds 1, and gives each level with stars its star texture, finding
 * objects by names equal to the keys.
 */
using UnityEngine;
using System;

[Serializable]
public class LevelSelection : MonoBehaviour
{
	public Texture2D[] starTexture;

	public Texture2D currentImage;

	public int Y;

	public int X;

	private string lockKeyPrefix;

	private string starKeyPrefix;

	public virtual void Start()
	{
		lockKeyPrefix = "Lock";
		starKeyPrefix = "Lock_";
		for (int i = 2; i <= 45; i++)
		{
			string lockName = lockKeyPrefix + i;
			int unlocked = PlayerPrefs.GetInt(lockName);
			GameObject lockObject = GameObject.Find(lockName);
			if (unlocked == 1)
			{
				lockObject.SetActive(false);
			}
		}
		for (int j = 1; j <= 45; j++)
		{
			string starName = starKeyPrefix + j;
			int stars = PlayerPrefs.GetInt(starName);
			GameObject starObject = GameObject.Find(starName);
			if (stars > 0)
			{
				// A stored count of 1 uses starTexture[0], so the index is the star count minus
				// one.
				starObject.renderer.material.mainTexture = starTexture[stars - 1];
			}
		}
	}
	
	public virtual void Update()
	{
	}
}
