// The engine's scenes, made in code: each holds just the objects that the scripts find by name or
// tag, their colliders' screen rectangles (in pixels of a 1024 x 600 screen, top left first), and
// the scripts with their public fields set as the inspector would. Textures and clips are blank
// placeholders named for what they are.
using System;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// RunFrame calls this through Application.sceneBuilder after clearing the loaded list, so each
	/// scene is built from nothing. An unknown name leaves the scene empty.
	/// </summary>
	public static void Build(string name)
	{
		if (name == "MenuPage")
		{
			Everywhere();
			Menu();
		}
		else if (name == "CarSelection")
		{
			Everywhere();
			CarSelection();
		}
		else if (name == "LevelSelection")
		{
			// LevelSelection takes the RayCastButton made by Everywhere so that it can set its
			// arrow buttons.
			LevelSelection(Everywhere());
		}
		else if (name.StartsWith("loadLevel") && int.TryParse(name.Substring(9), out int level) && level >= 1 && level <= 45)
		{
			// This branch is reached for loadLevel1 to loadLevel45: the nine characters of
			// "loadLevel" are cut off and the rest must parse into range. Names such as
			// loadLevel46 or loadLevelX print "no scene" instead. All 45 levels share one layout.
			Everywhere();
			Level();
		}
		else
		{
			Console.WriteLine("no scene named " + name);
		}
	}

	/// <summary>
	/// These objects are made first in every scene, so they come before the scene's own objects.
	/// The RayCastButton is returned so a caller can set more of its fields.
	/// </summary>
	static RayCastButton Everywhere()
	{
		// Camera.main takes the first active object that has a Camera, and that is always this
		// one.
		new GameObject("Main Camera").AddComponent<Camera>();
		new GameObject("IntroSound").AddComponent<AudioSource>();
		RayCastButton buttons = new GameObject("RayCastButton").AddComponent<RayCastButton>();
		buttons.btnTapSound = Clip("btnTapSound");
		buttons.crashMesgTexture = Texture("pausePanel");
		buttons.crashMesgBtnTexture1 = Texture("resumeButton");
		buttons.crashMesgBtnTexture2 = Texture("levelsButton");
		buttons.crashMesgBtnTexture3 = Texture("restartButton");
		return buttons;
	}

	static void Menu()
	{
		// Play is centred on the 1024-pixel width: 412 + 200 / 2 = 512.
		Button("Play", 412, 180, 200, 80);
		Button("Rate It", 412, 290, 200, 60);
		Button("More Games", 412, 370, 200, 60);
		Button("Facebook", 20, 520, 60, 60);
	}

	static void CarSelection()
	{
		GameObject strip = Button("CarStrip", 312, 150, 400, 250);
		strip.transform.position = new Vector3(290, 0, 0);
		// Turned so that its forward is world -x.
		strip.transform.eulerAngles = new Vector3(0, -90, 0);
		Shown("Car1").AddComponent<RandomCarColor>();
		Shown("Car2").AddComponent<RandomCarColor1>();
		GameObject twoMaterials = Shown("Car3");
		// Car3 gets two materials because the tests expect RandomCarColor05 to recolour only the
		// second one, leaving the first white.
		twoMaterials.renderer.materials = new[] { new Material(), new Material() };
		twoMaterials.AddComponent<RandomCarColor05>();
		Shown("Car4").AddComponent<RandomCarColor>();
		Button("CSRightSelect", 900, 250, 80, 100);
		Button("CSLeftSelect", 44, 250, 80, 100);
		Button("CarSelectionBack", 20, 20, 80, 50);
	}

	static void LevelSelection(RayCastButton buttons)
	{
		new GameObject("LevelSelection").AddComponent<LevelSelection>().starTexture =
			new[] { Texture("star1"), Texture("star2"), Texture("star3") };
		// The loop runs i from 1 to 45, the same range Build accepts. For example, Button10 starts
		// row two at 80 + 9 % 9 * 96 = 80, 120 + 9 / 9 * 80 = 200, and Button9 ends row one at x
		// 848.
		for (int i = 1; i <= 45; i++)
		{
			// Nine a row, five rows.
			Button("Button" + i, 80 + (i - 1) % 9 * 96, 120 + (i - 1) / 9 * 80, 80, 60);
			// Lock objects exist from level 2 on, while Lock_ objects exist for all 45 levels.
			// Their names match the Lock and Lock_ prefs keys the tests read.
			if (i > 1)
			{
				Shown("Lock" + i);
			}
			Shown("Lock_" + i);
		}
		Shown("Mode1").transform.position = new Vector3(-6, 0, 0);
		Shown("Mode2").transform.position = new Vector3(373, 0, 0);
		Shown("Mode3").transform.position = new Vector3(751, 0, 0);
		buttons.rightButton = Button("Mode1Right", 944, 270, 60, 60);
		buttons.leftButton = Button("Mode1Left", 20, 270, 60, 60);
		// Mode1Left starts inactive, so Raycast misses it and GameObject.Find does not return it.
		buttons.leftButton.SetActive(false);
		Button("LevelSelectionBack", 20, 20, 80, 50);
		// Loading is made last and covers the whole screen, so Raycast would give it every tap. It
		// therefore starts hidden, with its collider off.
		GameObject loading = Button("Loading", 0, 0, 1024, 600);
		loading.renderer.enabled = false;
		loading.collider.enabled = false;
	}

	static void Level()
	{
		new GameObject("MainController").AddComponent<MainController>();
		new GameObject("TimerLabel").AddComponent<TimerLabel>();
		// Out of the way of the pause dialog and the result panel.
		Button("PauseGame", 944, 20, 60, 60);
		Button("PlayAgain", 944, 100, 60, 60);
		Button("LevelSelect", 944, 180, 60, 60);
		Button("GearBox", 20, 420, 100, 160);
		Shown("GearD");
		// GearR and GearRt start hidden, and the tests expect a GearBox tap to swap all four
		// displays.
		Shown("GearR").renderer.enabled = false;
		Shown("GearDt");
		Shown("GearRt").renderer.enabled = false;
		GameObject car = Shown("PlayerCar");
		car.AddComponent<RandomCarColor>();
		car.AddComponent<PlayerCar_Script>();
		// The wheels are tagged Wheel so ParkingSpot counts them. Their screen rectangles stay
		// empty, so Raycast never hits them and they reach the spot only through trigger calls.
		foreach (string wheel in new[] { "WheelFL", "WheelFR", "WheelRL", "WheelRR" })
		{
			GameObject o = new GameObject(wheel);
			o.tag = "Wheel";
			o.AddComponent<Collider>();
		}
		// The spot needs a collider so the host's enter and leave commands can find it. Its
		// rectangle is empty too.
		GameObject spot = new GameObject("ParkingSpot");
		spot.AddComponent<Collider>();
		spot.AddComponent<ParkingSpot>();
		LevelClear clear = new GameObject("LevelClear").AddComponent<LevelClear>();
		clear.crashMesgTexture = Texture("resultPanel");
		clear.crashMesgBtnTexture1 = Texture("nextButton");
		clear.crashMesgBtnTexture2 = Texture("levelsButton");
		clear.crashMesgBtnTexture3 = Texture("retryButton");
		// There are four star textures, stars0 to stars3, one for each star count the tests
		// expect.
		clear.crashMesgStarTexture = Enumerable.Range(0, 4).Select(i => Texture("stars" + i)).ToArray();
		clear.LevelUp = Clip("LevelUp");
		clear.btnTapSound = Clip("btnTapSound");
	}

	/// <summary>
	/// The default Renderer is enabled and holds one white material.
	/// </summary>
	static GameObject Shown(string name)
	{
		GameObject o = new GameObject(name);
		o.AddComponent<Renderer>();
		return o;
	}

	/// <summary>A shown object tagged with its name, its collider over the given rectangle.</summary>
	static GameObject Button(string name, float x, float y, float width, float height)
	{
		GameObject o = Shown(name);
		o.tag = name;
		// The rectangle's x, y is its top-left corner. Contains includes the left and top edges
		// but not the right and bottom ones.
		o.AddComponent<Collider>().screenRect = new Rect(x, y, width, height);
		return o;
	}

	static Texture2D Texture(string name)
	{
		// The textures are blank but named, so the gui command and the tests can tell the draws
		// apart.
		return new Texture2D { name = name };
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}
}
