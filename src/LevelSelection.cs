using UnityEngine;
using System;

#pragma warning disable 219


[Serializable]
public class LevelSelection : MonoBehaviour
{
	public Texture2D[] starTexture;

	public Texture2D currentImage;

	public int Y;

	public int X;

	private string levelName;

	private string LevelStar;

	public virtual void Start()
	{
		levelName = "Lock";
		LevelStar = "Lock_";
		// Level 1 has no lock. GameObject.Find skips inactive objects, so each "LockN" must be
		// active at start.
		for (int i = 2; i <= 45; i++)
		{
			string text = levelName + i;
			int @int = PlayerPrefs.GetInt(text);
			GameObject gameObject = GameObject.Find(text);
			if (@int == 1)
			{
				gameObject.gameObject.SetActive(false);
			}
		}
		for (int j = 1; j <= 45; j++)
		{
			string text2 = LevelStar + j;
			int int2 = PlayerPrefs.GetInt(text2);
			GameObject gameObject2 = GameObject.Find(text2);
			if (int2 > 0)
			{
				// Stored stars are 1 to 3, so starTexture needs three entries.
				gameObject2.renderer.material.mainTexture = starTexture[int2 - 1];
			}
		}
	}
	
	public virtual void Update()
	{
	}
}
