/*
 * Drives the menu scenes through scripted taps, back presses and frame advances via the shared Do
 * helper, then checks scene names, object positions and flags, PlayerPrefs values, and the list of
 * sound, scene-load, URL and quit calls that Said returns. Each test starts on MenuPage and taps
 * Play to reach car selection, and CarStrip to reach level selection.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// 400 / 60 is about 6.67. Carousel checks use it as a one-step tolerance around the exact slot
	/// position, because the strip may stop up to this far short of the slot.
	/// </summary>
	const float Step = 400 / 60f;

	[Fact]
	public void PlayPlaysTheTapSoundAndOpensCarSelection()
	{
		Do("tap Play");
		Assert.Equal(new[] { "PlayOneShot btnTapSound", "LoadLevel CarSelection" }, Said());
		Assert.Equal("CarSelection", Application.loadedLevelName);
	}

	[Fact]
	public void BackButtonsGoBackOneScene()
	{
		Do("tap Play", "tap CarSelectionBack");
		Assert.Equal("MenuPage", Application.loadedLevelName);
		Do("tap Play", "tap CarStrip", "tap LevelSelectionBack");
		Assert.Equal("CarSelection", Application.loadedLevelName);
	}

	[Fact]
	public void CarCarouselSlidesToTheChosenSlot()
	{
		Do("tap Play", "tap CSRightSelect", "frames 40");
		// One right tap from slot 0 (x = 290) targets x = 97, so after 40 frames x must lie
		// between about 90.33 and 97. The chosen car number is also stored in PlayerPrefs under
		// "Color".
		Assert.InRange(Get("CarStrip").transform.position.x, 97 - Step, 97);
		Assert.Equal(1, MainController.carNumber);
		Assert.Equal(1, PlayerPrefs.GetInt("Color"));
		// Going right then left again must land back near 97, approached from the other side, so
		// the range here is 97 to about 103.67.
		Do("tap CSRightSelect", "frames 40", "tap CSLeftSelect", "frames 40");
		Assert.InRange(Get("CarStrip").transform.position.x, 97, 97 + Step);
		Assert.Equal(1, MainController.carNumber);
	}

	[Fact]
	public void CarCarouselStopsAtBothEnds()
	{
		Do("tap Play", "tap CSLeftSelect", "frames 10");
		// Tapping left while already on slot 0 does not move the strip at all, so an exact
		// equality holds.
		Assert.Equal(290, Get("CarStrip").transform.position.x);
		Assert.Equal(0, PlayerPrefs.GetInt("Color"));
		// Four right taps from slot 0 stop at the last slot (car 3, x = -289) rather than going
		// past it.
		Do("tap CSRightSelect", "tap CSRightSelect", "tap CSRightSelect", "tap CSRightSelect", "frames 120");
		Assert.InRange(Get("CarStrip").transform.position.x, -289 - Step, -289);
		Assert.Equal(3, MainController.carNumber);
	}

	[Fact]
	public void TappingTheStripConfirmsTheCar()
	{
		Do("tap Play", "tap CSRightSelect", "frames 40", "tap CarStrip");
		Assert.Equal(1, PlayerPrefs.GetInt("Color"));
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void LevelPagesMoveAndTheArrowsHideAtTheEnds()
	{
		Do("tap Play", "tap CarStrip", "frames 1", "tap Mode1Right", "tap Mode1Right");
		// Two right taps shift every page left by about 374 to 378 units, and the right arrow
		// hides on the last page.
		Assert.Equal(new float[] { -754, -380, -6 }, Pages());
		Assert.False(Get("Mode1Right").activeSelf);
		Assert.True(MainController.isNextLevel);
		Do("tap Mode1Left");
		Assert.Equal(new float[] { -380, -6, 373 }, Pages());
		Assert.True(Get("Mode1Right").activeSelf);
		Assert.False(MainController.isNextLevel);
		Do("tap Mode1Left");
		Assert.Equal(new float[] { -6, 373, 751 }, Pages());
		Assert.False(Get("Mode1Left").activeSelf);
	}

	[Fact]
	public void HiddenPageArrowsCannotBeTapped()
	{
		Do("tap Play", "tap CarStrip");
		// Said is called here only to discard the sounds and loads logged while opening the scene,
		// so the next check sees just the calls caused by the tap below.
		Said();
		Do("tap Mode1Left");
		Assert.Empty(Said());
		Do("tap Mode1Right", "tap Mode1Right");
		Said();
		Do("tap Mode1Right");
		Assert.Empty(Said());
		Assert.Equal(new float[] { -754, -380, -6 }, Pages());
	}

	static float[] Pages()
	{
		return new[] { "Mode1", "Mode2", "Mode3" }.Select(n => Get(n).transform.position.x).ToArray();
	}

	[Fact]
	public void LevelChooserShowsLocksAndStars()
	{
		// Setting "LockN" to 1 unlocks level N. A "Lock_N" value picks the star texture, as in
		// "Lock_1" = 3 giving star3. Level 3 has neither key, so it stays locked and shows no
		// texture.
		PlayerPrefs.SetInt("Lock2", 1);
		PlayerPrefs.SetInt("Lock_1", 3);
		PlayerPrefs.SetInt("Lock_2", 1);
		Do("tap Play", "tap CarStrip", "frames 1");
		Assert.False(Get("Lock2").activeSelf);
		Assert.True(Get("Lock3").activeSelf);
		Assert.Equal("star3", Get("Lock_1").renderer.material.mainTexture.name);
		Assert.Equal("star1", Get("Lock_2").renderer.material.mainTexture.name);
		Assert.Null(Get("Lock_3").renderer.material.mainTexture);
	}

	[Fact]
	public void LevelOneAlwaysStarts()
	{
		Do("tap Play", "tap CarStrip");
		GameObject loading = Get("Loading");
		Said();
		Do("tap Button1");
		// Starting a level turns on both the renderer and the collider of the Loading object
		// before the level scene is loaded.
		Assert.True(loading.renderer.enabled && loading.collider.enabled);
		Assert.Equal(new[] { "PlayOneShot btnTapSound", "LoadLevel loadLevel1" }, Said());
	}

	[Fact]
	public void ALockedLevelOnlyPlaysTheTapSoundAndAnUnlockedOneStarts()
	{
		Do("tap Play", "tap CarStrip");
		Said();
		Do("tap Button5");
		Assert.Equal(new[] { "PlayOneShot btnTapSound" }, Said());
		Assert.False(Get("Loading").renderer.enabled);
		PlayerPrefs.SetInt("Lock5", 1);
		Do("tap Button5");
		Assert.Equal(new[] { "PlayOneShot btnTapSound", "LoadLevel loadLevel5" }, Said());
	}

	[Fact]
	public void FacebookOpensTheFeedDialogWithSpacesEncoded()
	{
		Do("tap Facebook");
		string[] said = Said();
		Assert.Equal("PlayOneShot btnTapSound", said[0]);
		Assert.StartsWith("OpenURL https://www.facebook.com/dialog/feed?app_id=", said[1]);
		string url = said[1].Substring("OpenURL ".Length);
		// The share text must contain no raw spaces, and spaces must appear as %20.
		Assert.DoesNotContain(" ", url);
		Assert.Contains("%20", url);
	}

	[Fact]
	public void RateItOpensTheStoreAndMoreGamesOnlyPlaysTheTapSound()
	{
		Do("tap Rate It");
		string[] said = Said();
		Assert.Equal("PlayOneShot btnTapSound", said[0]);
		Assert.StartsWith("OpenURL https://play.google.com/store/apps/details?id=", said[1]);
		Do("tap More Games");
		Assert.Equal(new[] { "PlayOneShot btnTapSound" }, Said());
		Assert.Equal("MenuPage", Application.loadedLevelName);
	}

	[Fact]
	public void TheAndroidBackKeyQuits()
	{
		// The back command quits only on Android; on any other platform it does nothing.
		Application.platform = RuntimePlatform.LinuxPlayer;
		Do("back");
		Assert.False(Application.hasQuit);
		Application.platform = RuntimePlatform.Android;
		Do("back");
		Assert.Equal(new[] { "Quit" }, Said());
		Assert.True(Application.hasQuit);
	}
}
