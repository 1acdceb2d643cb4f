/*
 * Tests clearing a level by parking. Each test plays a level through PlayLevel and reports wheels
 * with enter commands, then checks what the tests expect: time stopping, the result panel with
 * stars for the time used, and the Lock_ and Lock prefs that keep the stars and unlock the next
 * level.
 */
using UnityEngine;
using Xunit;

public class ClearTests : GameTest
{
	/// <summary>
	/// The tests expect this point to lie on the result panel's next button.
	/// </summary>
	const string Next = "touch 555 285";

	void ParkAllFourWheels()
	{
		Do("enter WheelFL", "enter WheelFR", "enter WheelRL", "enter WheelRR");
	}

	[Fact]
	public void FourWheelsInTheSpotClearTheLevel()
	{
		// isNextLevel is static and outlives other tests, so it is cleared first.
		MainController.isNextLevel = false;
		PlayLevel(3);
		// 300 frames are 5 s at 1/60 s each, leaving 55 of level 3's 60 s.
		Do("frames 300");
		ParkAllFourWheels();
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new[] { "resultPanel", "stars3", "nextButton", "levelsButton", "retryButton" }, Drawn());
		Assert.Equal(3, PlayerPrefs.GetInt("Lock_3"));
		Assert.Equal(1, PlayerPrefs.GetInt("Lock4"));
		Said();
		Do(Next);
		Assert.Equal(new[] { "PlayOneShot btnTapSound", "LoadLevel loadLevel4" }, Said());
		Assert.Equal(1, Time.timeScale);
		Assert.False(MainController.isNextLevel);
	}

	[Fact]
	public void FewerThanFourWheelsClearNothing()
	{
		PlayLevel(3);
		Do("enter WheelFL", "enter WheelFR", "enter WheelRL");
		Collider spot = Get("ParkingSpot").collider;
		// These calls run with no frame between them, so the count reaches four and falls back to
		// three before any script looks.
		Physics.TriggerEnter(spot, Get("WheelRR").collider);
		Physics.TriggerExit(spot, Get("WheelFL").collider);
		Do("frames 1");
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain("resultPanel", Drawn());
		Assert.Equal(0, PlayerPrefs.GetInt("Lock4"));
	}

	[Theory]
	[InlineData(14.9f, 3)]
	[InlineData(15f, 2)]
	[InlineData(30f, 1)]
	[InlineData(46.1f, 1)]
	[InlineData(46.2f, 0)]
	public void StarsComeFromTheTimeUsed(float used, int stars)
	{
		PlayLevel(3);
		// Time stands still, so the timer keeps the value set here.
		Time.timeScale = 0;
		// gameTimeAllowed[2] is level 3's 60 s, so a used time of 15 leaves timeR at 45.
		TimerLabel.timeR = TimerLabel.gameTimeAllowed[2] - used;
		ParkAllFourWheels();
		Assert.Contains("stars" + stars, Drawn());
		Assert.Equal(stars, PlayerPrefs.GetInt("Lock_3"));
		Assert.Equal(stars > 0 ? 1 : 0, PlayerPrefs.GetInt("Lock4"));
	}

	[Fact]
	public void AWorseClearKeepsTheSavedStars()
	{
		PlayerPrefs.SetInt("Lock_3", 3);
		PlayLevel(3);
		// 1200 frames are 20 s, which the test expects to earn two stars, below the three already
		// saved.
		Do("frames 1200");
		ParkAllFourWheels();
		Assert.Contains("stars2", Drawn());
		Assert.Equal(3, PlayerPrefs.GetInt("Lock_3"));
	}

	[Fact]
	public void TheLastLevelHasNoNextButton()
	{
		PlayLevel(45);
		ParkAllFourWheels();
		Assert.DoesNotContain("nextButton", Drawn());
		Said();
		// No next button is drawn here, so the touch says nothing and the scene stays.
		Do(Next);
		Assert.Empty(Said());
		Assert.Equal("loadLevel45", Application.loadedLevelName);
	}

	[Fact]
	public void NextFromLevelFifteenFlagsTheNextLevel()
	{
		MainController.isNextLevel = false;
		PlayLevel(15);
		ParkAllFourWheels();
		Do(Next);
		Assert.True(MainController.isNextLevel);
		Assert.Equal("loadLevel16", Application.loadedLevelName);
	}
}
