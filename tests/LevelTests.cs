/*
 * Tests a level's controls and the static flags the scripts share. Each level start is expected to
 * clear the flags, the car scene gives each car a colour, and GearBox swaps the gear displays
 * until the level is cleared. The pause dialog stops time and answers only a finger, and every way
 * out of it leaves time running.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void EachLevelStartsWithItsFlagsCleared()
	{
		// The flags are set after the car scene opens and before Button1 loads the level, so only
		// the level's start can clear them.
		Do("tap Play", "tap CarStrip");
		MainController.wheelHit = 4;
		MainController.carNumber = 2;
		MainController.isSelected = MainController.isCarCrashed = MainController.isCarAudio = MainController.startSound = true;
		// isNextLevel is set too, but it is expected to survive the start.
		MainController.isNextLevel = true;
		PlayerCar_Script.motorInputTouch = PlayerCar_Script.brakeValue = 1;
		Do("tap Button1", "frames 1");
		Assert.Equal(0, MainController.wheelHit + MainController.carNumber);
		Assert.False(MainController.isSelected || MainController.isCarCrashed || MainController.isCarAudio || MainController.startSound);
		Assert.Equal(0, PlayerCar_Script.motorInputTouch + PlayerCar_Script.brakeValue);
		Assert.True(MainController.isNextLevel);
		Assert.DoesNotContain("resultPanel", Drawn());
	}

	[Fact]
	public void EachCarGetsOneOfItsColours()
	{
		// Tapping Play loads CarSelection at the end of its frame, and the extra frame runs the
		// colour scripts' Start.
		Do("tap Play", "frames 1");
		foreach (string car in new[] { "Car1", "Car2", "Car4" })
		{
			Color color = Get(car).renderer.material.color;
			Assert.Equal(1, color.a);
			// Alpha stays 1, and the colour is expected to differ from the default white.
			Assert.NotEqual(new Color(1, 1, 1, 1), color);
		}
		Material[] materials = Get("Car3").renderer.materials;
		Assert.Equal(new Color(1, 1, 1, 1), materials[0].color);
		Assert.NotEqual(new Color(1, 1, 1, 1), materials[1].color);
	}

	[Fact]
	public void GearBoxSwapsTheDisplaysUntilTheLevelIsOver()
	{
		PlayLevel(1);
		Do("tap GearBox");
		Assert.Equal(new[] { false, true, false, true }, Gears());
		Do("tap GearBox");
		Assert.Equal(new[] { true, false, true, false }, Gears());
		// Once the four wheels are in, the test expects GearBox taps to change nothing.
		Do("enter WheelFL", "enter WheelFR", "enter WheelRL", "enter WheelRR", "tap GearBox");
		Assert.Equal(new[] { true, false, true, false }, Gears());
	}

	static bool[] Gears()
	{
		return new[] { Get("GearD").renderer.enabled, Get("GearR").renderer.enabled, Get("GearDt").renderer.enabled, Get("GearRt").renderer.enabled };
	}

	[Fact]
	public void PauseStopsTimeUntilResumed()
	{
		PlayLevel(1);
		// With timeScale 0, deltaTime is 0, so these 60 frames leave timeR unchanged.
		Do("tap PauseGame", "frames 60");
		Assert.Contains("pausePanel", Drawn());
		Assert.Equal(0, Time.timeScale);
		float time = TimerLabel.timeR;
		// The tests use this point as the resume button. After resuming, 60 frames take 60 * 1/60
		// = 1 s off the timer, within a tolerance of 0.01 for float sums.
		Do("touch 515 225", "frames 60");
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain("pausePanel", Drawn());
		Assert.Equal(time - 1, TimerLabel.timeR, 0.01);
	}

	[Fact]
	public void TheDialogAnswersAFingerAndNotAMouse()
	{
		PlayLevel(1);
		// A click presses with no finger, so touchCount is 0 and the dialog is expected to stay.
		Do("tap PauseGame", "click 515 225");
		Assert.Equal(0, Time.timeScale);
		Assert.Contains("pausePanel", Drawn());
		Do("touch 515 225", "frames 1");
		Assert.DoesNotContain("pausePanel", Drawn());
	}

	[Theory]
	[InlineData(515, 225, "loadLevel1", false)]
	[InlineData(400, 295, "LevelSelection", true)]
	[InlineData(620, 295, "loadLevel1", true)]
	public void TimeRunsAgainAfterEachWayOutOfTheDialog(float x, float y, string scene, bool loads)
	{
		PlayLevel(1);
		Do("tap PauseGame");
		Said();
		// Each row touches the point the tests use for resume, levels or restart. The scene
		// changes at the end of that same frame.
		Do("touch " + x + " " + y);
		Assert.Equal(1, Time.timeScale);
		// Restart also ends in loadLevel1, so only the printed LoadLevel line tells it apart from
		// resume.
		Assert.Equal(loads, System.Array.IndexOf(Said(), "LoadLevel " + scene) >= 0);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void PlayAgainReloadsAndLevelSelectLeavesWithTimeRunning()
	{
		PlayLevel(2);
		Do("tap PauseGame");
		Said();
		// PlayAgain is tapped while paused, and time is expected to run again before the reload.
		Do("tap PlayAgain");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new[] { "PlayOneShot btnTapSound", "LoadLevel loadLevel2" }, Said());
		Do("tap PauseGame", "tap LevelSelect");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}
}
