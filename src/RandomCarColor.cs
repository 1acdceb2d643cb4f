/*
 * Gives the object one of seven fixed RGBA colours, picked at random once in Start and written to
 * its renderer's material.
 */
using UnityEngine;
using System;

[Serializable]
public class RandomCarColor : MonoBehaviour
{
	/// <summary>
	/// Each of the seven arrays holds red, green, blue and alpha as 0 to 255 values, cast to bytes
	/// for Color32.
	/// </summary>
	private int[] rgbArr1;

	private int[] rgbArr2;

	private int[] rgbArr3;

	private int[] rgbArr4;

	private int[] rgbArr5;

	private int[] rgbArr6;

	private int[] rgbArr7;

	public RandomCarColor()
	{
		rgbArr1 = new[] { 8, 114, 14, 255 };
		rgbArr2 = new[] { 244, 219, 0, 255 };
		rgbArr3 = new[] { 12, 132, 165, 255 };
		rgbArr4 = new[] { 144, 10, 20, 255 };
		rgbArr5 = new[] { 0, 39, 184, 255 };
		rgbArr6 = new[] { 189, 93, 13, 255 };
		rgbArr7 = new[] { 126, 52, 182, 255 };
	}

	public virtual void Start()
	{
		// The integer overload of Random.Range excludes its maximum, so the index is 0 to 6 and
		// exactly one branch below matches.
		int colourIndex = UnityEngine.Random.Range(0, 7);
		if (colourIndex == 0)
		{
			// Reading renderer.material gives this object its own material instance, so other
			// objects that share the material keep their colour.
			base.gameObject.renderer.material.color = new Color32((byte)rgbArr1[0], (byte)rgbArr1[1], (byte)rgbArr1[2], (byte)rgbArr1[3]);
		}
		if (colourIndex == 1)
		{
			base.gameObject.renderer.material.color = new Color32((byte)rgbArr2[0], (byte)rgbArr2[1], (byte)rgbArr2[2], (byte)rgbArr2[3]);
		}
		if (colourIndex == 2)
		{
			base.gameObject.renderer.material.color = new Color32((byte)rgbArr3[0], (byte)rgbArr3[1], (byte)rgbArr3[2], (byte)rgbArr3[3]);
		}
		if (colourIndex == 3)
		{
			base.gameObject.renderer.material.color = new Color32((byte)rgbArr4[0], (byte)rgbArr4[1], (byte)rgbArr4[2], (byte)rgbArr4[3]);
		}
		if (colourIndex == 4)
		{
			base.gameObject.renderer.material.color = new Color32((byte)rgbArr5[0], (byte)rgbArr5[1], (byte)rgbArr5[2], (byte)rgbArr5[3]);
		}
		if (colourIndex == 5)
		{
			base.gameObject.renderer.material.color = new Color32((byte)rgbArr6[0], (byte)rgbArr6[1], (byte)rgbArr6[2], (byte)rgbArr6[3]);
		}
		if (colourIndex == 6)
		{
			base.gameObject.renderer.material.color = new Color32((byte)rgbArr7[0], (byte)rgbArr7[1], (byte)rgbArr7[2], (byte)rgbArr7[3]);
		}
	}
	
	public virtual void Update()
	{
	}
}
