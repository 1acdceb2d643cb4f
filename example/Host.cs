// The start: does the engine's part. It loads MenuPage, then reads a person's commands from
// standard input, one a line, and runs frames as they need; see README.md.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
	public static void Main()
	{
		Start("PlayerPrefs.txt");
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine()) != null)
		{
			Do(line.Trim());
		}
	}

	/// <summary>The game starts on a phone: time runs, the prefs are read back from the file (null: none), and
	/// MenuPage is loaded.</summary>
	public static void Start(string prefsFile)
	{
		Application.platform = RuntimePlatform.Android;
		Application.hasQuit = false;
		Application.sceneBuilder = Scenes.Build;
		// Time.timeScale is a global that survives loads, so a pause left by an earlier run would
		// otherwise hold every later timer still.
		Time.timeScale = 1;
		PlayerPrefs.Open(prefsFile);
		// Without this, the first RunFrame would still run the scripts of an earlier start before
		// its queued load cleared them.
		GameObject.loaded.Clear();
		Application.LoadLevel("MenuPage");
		// LoadLevel only records the name. This frame runs no scripts, since the list is empty,
		// and then builds MenuPage, whose scripts start on the next frame.
		Application.RunFrame();
	}

	public static void Do(string line)
	{
		// The line is split into at most two parts, so names with spaces, such as "Rate It" or
		// "More Games", stay whole in rest.
		string[] words = line.Split(' ', 2);
		string rest = words.Length > 1 ? words[1] : "";
		// Only touch and click read these. A missing second number throws
		// IndexOutOfRangeException, and text that is not a number throws FormatException.
		string[] numbers = rest.Split(' ');
		switch (words[0])
		{
			case "tap":
				// The name only chooses the point. What the press hits is left to the scripts that
				// read Input.
				Collider collider = Object(rest)?.collider;
				if (collider == null)
				{
					Console.WriteLine("nothing to tap named " + rest);
					return;
				}
				// The tap lands at the centre of the collider's rectangle. For Play, at 412, 180
				// with size 200 x 80, that is 512, 220.
				Input.Tap(collider.screenRect.x + collider.screenRect.width / 2, collider.screenRect.y + collider.screenRect.height / 2);
				Application.RunFrame();
				break;
			case "touch":
				Input.Tap(float.Parse(numbers[0], CultureInfo.InvariantCulture), float.Parse(numbers[1], CultureInfo.InvariantCulture));
				Application.RunFrame();
				break;
			case "click":
				Input.Click(float.Parse(numbers[0], CultureInfo.InvariantCulture), float.Parse(numbers[1], CultureInfo.InvariantCulture));
				Application.RunFrame();
				break;
			case "frames":
				// A count of zero or less runs no frame.
				for (int i = int.Parse(rest); i > 0; i--)
				{
					Application.RunFrame();
				}
				break;
			case "back":
				// The key is held only through the next frame, because Input.EndFrame releases it.
				Input.Hold(KeyCode.Escape);
				Application.RunFrame();
				break;
			case "enter":
			case "leave":
				Collider wheel = Object(rest)?.collider;
				// Only level scenes have a ParkingSpot. Anywhere else this prints a message and
				// runs no frame.
				Collider spot = Object("ParkingSpot")?.collider;
				if (wheel == null || spot == null)
				{
					Console.WriteLine("no wheel " + rest + " or parking spot here");
					return;
				}
				if (words[0] == "enter")
				{
					// ParkingSpot counts the wheel only if its tag is Wheel. The frame after it
					// lets scripts react to the new count.
					Physics.TriggerEnter(spot, wheel);
				}
				else
				{
					Physics.TriggerExit(spot, wheel);
				}
				Application.RunFrame();
				break;
			case "show":
				GameObject o = Object(rest);
				Console.WriteLine(o == null ? "nothing named " + rest : Describe(o));
				break;
			case "gui":
				// RunFrame clears GUI.drawn before each OnGUI pass, so this lists only the last
				// frame's drawing.
				foreach ((Texture texture, Rect rect) in GUI.drawn)
				{
					Console.WriteLine(texture.name + " at " + rect.x + ", " + rect.y + " size " + rect.width + " x " + rect.height);
				}
				break;
			case "prefs":
				// The listing is sorted by key, because the dictionary keeps no sorted order.
				foreach (var pref in PlayerPrefs.All.OrderBy(p => p.Key))
				{
					Console.WriteLine(pref.Key + " = " + pref.Value);
				}
				break;
			default:
				Console.WriteLine("commands: tap NAME, touch X Y, click X Y, frames N, back, enter NAME, leave NAME, show NAME, gui, prefs");
				break;
		}
	}

	/// <summary>An object of the loaded scene, hidden ones too.</summary>
	static GameObject Object(string name)
	{
		// With duplicate names the object made last wins, which is the one Raycast treats as on
		// top. GameObject.Find, by contrast, takes the first active match.
		return GameObject.loaded.LastOrDefault(o => o.name == name);
	}

	static string Describe(GameObject o)
	{
		Vector3 p = o.transform.position;
		// Each coordinate prints with at most two decimals, using the current culture's decimal
		// separator.
		string text = o.name + ": " + (o.activeSelf ? "active" : "inactive") + ", at " + p.x.ToString("0.##") + " " + p.y.ToString("0.##") + " " + p.z.ToString("0.##");
		if (o.renderer != null)
		{
			text += ", renderer " + (o.renderer.enabled ? "shown" : "hidden");
			foreach (Material m in o.renderer.materials)
			{
				// Each 0 to 1 channel is scaled to 0 to 255 and rounded, so the default white
				// material prints 255 255 255 255.
				text += ", colour " + string.Join(" ", new[] { m.color.r, m.color.g, m.color.b, m.color.a }.Select(c => Math.Round(c * 255)));
				if (m.mainTexture != null)
				{
					text += ", texture " + m.mainTexture.name;
				}
			}
		}
		if (o.collider != null)
		{
			text += ", collider " + (o.collider.enabled ? "on" : "off");
		}
		return text;
	}
}
