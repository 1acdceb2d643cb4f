/*
 * Shows the level-complete panel and saves progress. Update waits for the shared
 * MainController.wheelHit count to reach 4, then runs once: it pauses the game, grades the time
 * used into 0 to 3 stars, sets the panel rectangles and stores stars and the next level's unlock
 * in PlayerPrefs. OnGUI draws the panel every frame, and its buttons load the next level, the
 * level-selection scene or the current level again, each first restoring the time scale.
 */
using UnityEngine;
using System;

[Serializable]
public class LevelClear : MonoBehaviour
{
	private Rect crashMessage;

	private Rect crashMessageBtn1;

	private Rect crashMessageBtn2;

	private Rect crashMessageBtn3;

	private Rect crashMesgStar;

	public Texture2D crashMesgTexture;

	public Texture2D crashMesgBtnTexture1;

	public Texture2D crashMesgBtnTexture2;

	public Texture2D crashMesgBtnTexture3;

	public Texture2D[] crashMesgStarTexture;

	public bool lvlClear;

	/// <summary>
	/// Index into crashMesgStarTexture from 0 to 3, so that array needs at least four entries.
	/// </summary>
	private int starVal;

	private string lockKeyPrefix;

	private string starKeyPrefix;

	public GameObject go;

	public AudioClip btnTapSound;

	public AudioClip LevelUp;

	public virtual void Start()
	{
		lvlClear = false;
	}
	
	public virtual void OnGUI()
	{
		string boxStyle = string.Empty;
		string buttonStyle = string.Empty;
		GUI.Box(crashMessage, crashMesgTexture, boxStyle);
		GUI.Box(crashMesgStar, crashMesgStarTexture[starVal], boxStyle);
		// A click counts only while exactly one touch is on the screen.
		if (GUI.Button(crashMessageBtn1, crashMesgBtnTexture1, buttonStyle) && Input.touchCount == 1)
		{
			go = GameObject.Find("IntroSound");
			if (!soundSettings.isMusicOn)
			{
				go.audio.PlayOneShot(btnTapSound);
			}
			MainController.isSelected = false;
			// Time scale was set to 0 on clear, and it carries over a scene load unless it is
			// reset here.
			Time.timeScale = 1f;
			string loadedLevelName = Application.loadedLevelName;
			// Scene names are "loadLevel" plus a number, so skipping 9 characters turns
			// "loadLevel12" into "12" for int.Parse.
			string levelNumber = loadedLevelName.Substring(9, loadedLevelName.Length - 9);
			int nextLevel = int.Parse(levelNumber);
			nextLevel++;
			if (nextLevel >= 16)
			{
				MainController.isNextLevel = true;
			}
			Application.LoadLevel("loadLevel" + nextLevel);
		}
		if (GUI.Button(crashMessageBtn2, crashMesgBtnTexture2, buttonStyle) && Input.touchCount == 1)
		{
			go = GameObject.Find("IntroSound");
			if (!soundSettings.isMusicOn)
			{
				go.audio.volume = 0.5f;
				go.audio.PlayOneShot(btnTapSound);
			}
			MainController.isSelected = false;
			Time.timeScale = 1f;
			Application.LoadLevel("LevelSelection");
		}
		if (GUI.Button(crashMessageBtn3, crashMesgBtnTexture3, buttonStyle) && Input.touchCount == 1)
		{
			go = GameObject.Find("IntroSound");
			if (!soundSettings.isMusicOn)
			{
				go.audio.PlayOneShot(btnTapSound);
			}
			MainController.isSelected = false;
			Time.timeScale = 1f;
			Application.LoadLevel(Application.loadedLevelName);
		}
	}
	
	public virtual void Update()
	{
		// isSelected and lvlClear are both set below, so this block runs once per clear.
		if (MainController.wheelHit == 4 && !lvlClear && !MainController.isSelected)
		{
			MainController.isCarCrashed = true;
			MainController.isSelected = true;
			go = GameObject.Find("IntroSound");
			if (!soundSettings.isMusicOn)
			{
				go.audio.volume = 0.2f;
				go.audio.PlayOneShot(LevelUp);
			}
			lvlClear = true;
			Time.timeScale = 0;
			string loadedLevelName = Application.loadedLevelName;
			string levelNumber = loadedLevelName.Substring(9, loadedLevelName.Length - 9);
			int level = int.Parse(levelNumber);
			// Time used is the allowance minus the time TimerLabel has left; level 3 reads entry
			// 2.
			float timeUsed = TimerLabel.gameTimeAllowed[level - 1] - TimerLabel.timeR;
			print(timeUsed);
			// With 120 allowed: 20 used is under 30 and gives 3 stars, 50 is under 60 and gives 2,
			// 80 is under about 92.3 and gives 1, and 100 gives 0.
			if (!(timeUsed >= TimerLabel.gameTimeAllowed[level - 1] / 4))
			{
				starVal = 3;
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app&hl=en");
			}
			else if (!(timeUsed >= TimerLabel.gameTimeAllowed[level - 1] / 2))
			{
				starVal = 2;
			}
			else if (!(timeUsed >= TimerLabel.gameTimeAllowed[level - 1] / 1.3f))
			{
				starVal = 1;
			}
			else
			{
				starVal = 0;
			}
			crashMessage = new Rect(260, 100, 600, 310);
			crashMesgStar = new Rect(425, 180, 270, 70);
			// In loadLevel45 crashMessageBtn1 is never assigned, so it stays an empty Rect.
			if (Application.loadedLevelName != "loadLevel45")
			{
				crashMessageBtn1 = new Rect(455, 260, 200, 50);
				crashMessageBtn2 = new Rect(345, 320, 200, 50);
				crashMessageBtn3 = new Rect(575, 320, 200, 50);
			}
			if (Application.loadedLevelName == "loadLevel45")
			{
				crashMessageBtn2 = new Rect(345, 320, 200, 50);
				crashMessageBtn3 = new Rect(575, 320, 200, 50);
			}
			lockKeyPrefix = "Lock";
			starKeyPrefix = "Lock_";
			string starKey = starKeyPrefix + levelNumber;
			int nextLevel = int.Parse(levelNumber);
			nextLevel++;
			string unlockKey = lockKeyPrefix + nextLevel;
			// An unset key reads as 0, so a 0-star finish never saves or unlocks the next level,
			// and later runs save only when they beat the stored stars.
			int savedStars = PlayerPrefs.GetInt(starKey);
			if (starVal > savedStars)
			{
				PlayerPrefs.SetInt(starKey, starVal);
				PlayerPrefs.SetInt(unlockKey, 1);
				PlayerPrefs.Save();
			}
		}
	}
}
