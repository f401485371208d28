/*
 * Drives the Menu and DinoSelection scenes by clicks at fixed points on SceneTest's 1280 by 800
 * screen. It checks the sound toggle, dino stepping, unlocks by total score and where a selection
 * leads. The sound button is at (1160, 690), the step arrow at (1160, 370) and the selection point
 * at (640, 400).
 */
using UnityEngine;
using Xunit;

public class MenuTests : SceneTest
{
	static GUITexture SoundButton () { return Find("SoundButton").guiTexture; }

	/// <summary>
	/// The shown dino's Animator holds anim 1 and the others hold 5.
	/// </summary>
	static int Anim (int dino) { return Find("Dino" + dino).GetComponent<Animator>().GetInteger("anim"); }

	/// <summary>
	/// Steps up to the dino with the arrow that counts up, waiting out its 1.2 s lock each time.
	/// </summary>
	static void StepTo (int dino)
	{
		// Stepping to dino n takes n - 1 clicks, so StepTo(1) clicks nothing.
		for (int i = 1; i < dino; i++)
		{
			Host.Click(1160, 370);
			Host.Frames(37);
		}
	}

	[Fact]
	public void TheSoundButtonFlipsSoundAndTheStoredChoiceStays ()
	{
		Host.Load("Menu");
		Host.Frames(1);
		Assert.Equal("On", PlayerPrefs.GetString("Sound"));
		Assert.Equal("SoundOn", SoundButton().texture.name);
		Host.Click(1160, 690);
		Assert.Equal("Off", PlayerPrefs.GetString("Sound"));
		Assert.Equal(0, AudioListener.volume);
		// Reloading the menu shows the stored Off on the button, so the choice outlives the scene.
		Host.Load("Menu");
		Host.Frames(1);
		Assert.Equal("SoundOff", SoundButton().texture.name);
		Host.Click(1160, 690);
		Assert.Equal("On", PlayerPrefs.GetString("Sound"));
		Assert.Equal(1, AudioListener.volume);
		Assert.Equal("SoundOn", SoundButton().texture.name);
	}

	[Fact]
	public void AnythingButOnIsMutedAndPlaysNoSound ()
	{
		PlayerPrefs.SetInt("OneTimeSoundCheck", 1);
		// Only the exact On unmutes: lowercase on leaves volume 0, and the bite in level2 prints
		// no shout.
		PlayerPrefs.SetString("Sound", "on");
		Host.Load("Menu");
		Host.Frames(1);
		Assert.Equal(0, AudioListener.volume);
		Play();
		Host.Frames(1, KeyCode.Space);
		Assert.Equal(0, Printed("sound DinoShout"));
	}

	[Fact]
	public void ArrowsStepTheDinosAndAClickSelectsTheShownOne ()
	{
		PlayerPrefs.SetInt("totalscore", 25000);
		Host.Load("DinoSelection");
		Host.Frames(1);
		Assert.Equal(new[] { 1, 5, 5 }, new[] { Anim(1), Anim(2), Anim(5) });
		Assert.Null(Find("next"));
		Assert.Equal("true", PlayerPrefs.GetString("isDino2Lock"));
		Host.Click(1160, 370);
		// The second click falls inside the first step's lock, so only Dino2 becomes the shown
		// dino. Seventy frames later its run clip has given way to bite.
		Host.Click(1160, 370);
		Assert.Equal(new[] { 5, 1, 5 }, new[] { Anim(1), Anim(2), Anim(3) });
		Assert.NotNull(Find("next"));
		Assert.Equal("run", Find("Dino2").animation.playing);
		Host.Frames(70);
		Assert.Equal("bite", Find("Dino2").animation.playing);
		Assert.NotNull(Find("points2"));
		Host.Click(640, 400);
		Assert.Equal("Croc2", selectionDino.SelectedCroc);
		Assert.Equal("LevelSelection", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(2, 24999, "Menu")]
	[InlineData(2, 25000, "LevelSelection")]
	[InlineData(3, 49999, "Menu")]
	[InlineData(3, 50000, "LevelSelection")]
	[InlineData(4, 99999, "Menu")]
	[InlineData(4, 100000, "LevelSelection")]
	[InlineData(5, 124999, "Menu")]
	[InlineData(5, 125000, "LevelSelection")]
	public void EachDinoUnlocksAtItsScoreElseShowsNotEnoughMoneyAndGoesToMenu (int dino, int score, string scene)
	{
		// Each pair of rows sits one point below and exactly at the price of dinos 2 to 5: 25000,
		// 50000, 100000 and 125000. Short of the price, notEnoughMoney appears, and 15 frames
		// later the Menu loads.
		PlayerPrefs.SetInt("totalscore", score);
		Host.Load("DinoSelection");
		StepTo(dino);
		Assert.Equal(dino < 5, Find("previous") != null);
		Host.Click(640, 400);
		Assert.Equal(scene == "Menu", Find("notEnoughMoney") != null);
		Host.Frames(15);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void AnEarlierUnlockStaysAndComingFromLevelCompleteGoesToLoading ()
	{
		// With no score, OneTimeDino 2 and isDino3Lock false leave Dino3 selectable, and ComeFrom
		// LevelComplete sends the selection through Loading.
		PlayerPrefs.SetInt("OneTimeDino", 2);
		PlayerPrefs.SetString("isDino3Lock", "false");
		PlayerPrefs.SetString("ComeFrom", "LevelComplete");
		Host.Load("DinoSelection");
		StepTo(3);
		Host.Click(640, 400);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("LevelSelection", Loading.LevelToGo);
		// Clearing LevelToGo shows that the second selection, made without stepping, sets it
		// again.
		Loading.LevelToGo = null;
		Host.Load("DinoSelection");
		Host.Click(640, 400);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Equal("LevelSelection", Loading.LevelToGo);
	}
}
