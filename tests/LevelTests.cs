/*
 * Plays level scenes through SceneTest and checks driving, biting, the opening panels, scoring by
 * tag, target counts, completion, failure, the moving cars, the countdown and the follow camera.
 * Play opens level2 with its mission panel closed. Hit drops the dinosaur on an object for one
 * frame. Clip and Targets read the model's current clip and the four GameManager target counters.
 * Input goes through Host frames, held keys, clicks and touches, so counts of frames stand for
 * time.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
	static string Clip () { return Find("DinoModel").animation.playing; }

	/// <summary>
	/// Index 0 holds target1, so a target number n from the tag theory is read at n - 1.
	/// </summary>
	static int[] Targets () { return new[] { GameManager.target1Destroyed, GameManager.target2Destroyed, GameManager.target3Destroyed, GameManager.target4Destroyed }; }

	[Fact]
	public void DriveMovesTurnsAndPlaysStepsRunAndIdle ()
	{
		Transform dino = Play().transform;
		Host.Frames(30, KeyCode.UpArrow);
		Assert.Equal(5, dino.position.z, 1);
		Assert.Equal(2, Printed("sound DinoStep"));
		Assert.Equal("run", Clip());
		Assert.Equal(0.5f, Find("DinoModel").animation["run"].speed);
		// Thirty frames forward reach z 5, so fifteen frames back at the same rate give 5 - 2.5 =
		// 2.5, and the run clip's speed turns from 0.5 to -0.5.
		Host.Frames(15, KeyCode.DownArrow);
		Assert.Equal(2.5, dino.position.z, 1);
		Assert.Equal(-0.5f, Find("DinoModel").animation["run"].speed);
		Host.Frames(45, KeyCode.LeftArrow);
		Assert.Equal(300, dino.eulerAngles.y, 1);
		// After 45 frames of left arrow the heading is 300 degrees; one frame with no key drops
		// the clip back to idle.
		Host.Frames(1);
		Assert.Equal("idle", Clip());
		// After turning, forward is the dinosaur's heading.
		Host.Frames(30, KeyCode.UpArrow);
		// Moving 5 along heading 300 gives x = 5 sin 300 = -4.33 and z = 2.5 + 5 cos 300 = 5.
		Assert.Equal(-4.33, dino.position.x, 1);
		Assert.Equal(5, dino.position.z, 1);
	}

	[Fact]
	public void BiteLungesAndLastsTwoSecondsAndATouchBitesOnlyWhenNotBiting ()
	{
		Controller controller = Play();
		Host.Frames(1, KeyCode.Space);
		Assert.Equal("bite", Clip());
		Assert.Equal(1, Printed("sound DinoShout"));
		Assert.True(controller.Jumping && Controller.Attacking);
		Assert.True(controller.transform.position.y > 0 && controller.transform.position.z > 0);
		// A touch while the bite runs prints no second shout. After 60 frames the bite still runs,
		// and by 62 it has ended, so the next touch bites again.
		Host.Touch(1100, 100);
		Assert.Equal(1, Printed("sound DinoShout"));
		Host.Frames(59);
		Assert.True(controller.Jumping);
		Host.Frames(2);
		Assert.False(controller.Jumping || Controller.Attacking);
		Host.Touch(1100, 100);
		Assert.Equal(2, Printed("sound DinoShout"));
		Assert.True(controller.Jumping);
	}

	[Fact]
	public void Level1ShowsHelpThenMissionAndClosingTheMissionStartsPlay ()
	{
		PlayerPrefs.SetInt("Level", 1);
		Host.Load("level1");
		Host.Frames(1);
		Controller controller = Find("Dino").GetComponent<Controller>();
		GUIText target = Find("GameManager").GetComponent<GameManager>().TextTarget;
		Assert.Equal(0, Time.timeScale);
		Assert.True(controller.helpbg.enabled && !controller.mission.enabled && !target.enabled);
		// Setting guiTime to 5 shows that closing the mission resets it to 60 for level 1. The
		// first click at the mission close point does nothing while help is up, and the help click
		// opens the mission.
		TimeManager.guiTime = 5;
		Host.Click(900, 570);
		Assert.True(controller.helpbg.enabled && !controller.mission.enabled);
		Host.Click(1030, 650);
		Assert.True(!controller.helpbg.enabled && controller.mission.enabled && target.enabled);
		Assert.Equal(0, Time.timeScale);
		Host.Click(900, 570);
		Assert.Equal(1, Time.timeScale);
		Assert.True(!controller.mission.enabled && !controller.missionclose.enabled && !target.enabled);
		Assert.Equal(60, TimeManager.guiTime);
	}

	[Fact]
	public void OtherLevelsOpenWithTheMissionPanelSizedToTheScreen ()
	{
		Screen.width = 1920;
		Screen.height = 1200;
		Host.Load("level2");
		Host.Frames(1);
		Controller controller = Find("Dino").GetComponent<Controller>();
		Assert.Equal(0, Time.timeScale);
		Assert.True(controller.mission.enabled && !controller.helpbg.enabled);
		// At 1920 by 1200 the panel is 768 wide, 40% of the width. The click just past (1344,
		// 840), 70% of each side, closes it.
		Assert.Equal(768, controller.mission.pixelInset.width);
		Assert.Equal(274.5f, controller.mission.pixelInset.height);
		Host.Click(1344 + 10, 840 + 10);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void DrivingIntoATreeScoresItOnce ()
	{
		Play();
		Host.Frames(60, KeyCode.UpArrow);
		Assert.Equal(10, PlayerPrefs.GetInt("LevelScore"));
		Assert.Equal(new[] { 1, 0, 0, 0 }, Targets());
		Assert.Equal(1, Printed("sound TreeSound"));
		// The tree is now tagged Secondtime, and the second Hit on it adds no score.
		Assert.Equal("Secondtime", Find("Tree").tag);
		Hit("Tree");
		Assert.Equal(10, PlayerPrefs.GetInt("LevelScore"));
	}

	[Theory]
	[InlineData("PalmTree", 5, 0, "Villas")]
	[InlineData("PoleMe", 50, 2, "SignBoard")]
	[InlineData("Fire", 50, 0, "Blast")]
	[InlineData("dummy", 0, 0, "Villas")]
	[InlineData("PowerPole", 10, 0, null)]
	[InlineData("ParkingCars", 50, 4, "CarCrash")]
	[InlineData("Gas_Tank", 10, 1, "Blast")]
	[InlineData("Villas", 50, 0, "Villas")]
	[InlineData("car2", 50, 4, "CarCrash")]
	[InlineData("Walls", 10, 0, "Wall")]
	[InlineData("Enemy", 150, 3, "HumanGuy")]
	public void EachTagScoresAndCountsItsTarget (string name, int score, int target, string sound)
	{
		// Each row gives a name, its score, the target counter it raises (0 for none) and its
		// sound. A null sound skips the sound check.
		Play();
		GameObject struck = Find(name);
		Hit(name);
		Assert.Equal(score, PlayerPrefs.GetInt("LevelScore"));
		for (int i = 1; i <= 4; i++) Assert.Equal(i == target ? 1 : 0, Targets()[i - 1]);
		if (sound != null) Assert.Equal(1, Printed("sound " + sound));
		Assert.Equal("Secondtime", struck.tag);
	}

	[Fact]
	public void WaterAndGroundClearEachOther ()
	{
		Controller controller = Play();
		// Putting the dinosaur at z -10 sets the water flag, and moving it back to the origin sets
		// the ground flag; each flag clears the other within two frames.
		controller.transform.position = new Vector3(0, 0, -10);
		Host.Frames(2);
		Assert.True(controller.inWater && !controller.onGround);
		controller.transform.position = Vector3.zero;
		Host.Frames(2);
		Assert.True(controller.onGround && !controller.inWater);
	}

	[Fact]
	public void TheLevelCompletesOnlyWhenEveryTargetIsReached ()
	{
		PlayerPrefs.SetInt("totalscore", 1000);
		Play();
		// These four raise targets 1, 1, 2 and 3, so the level stays open until ParkingCars
		// reaches target 4. The five scores 10 + 10 + 50 + 150 + 50 = 270 then go onto the 1000
		// already banked, giving 1270.
		foreach (string name in new[] { "Tree", "Gas_Tank", "PoleMe", "Enemy" }) Hit(name);
		Assert.False(GameManager.LevelCompleted);
		Assert.Equal("level2", Application.loadedLevelName);
		Hit("ParkingCars");
		Assert.True(GameManager.LevelCompleted);
		Assert.Equal(1270, PlayerPrefs.GetInt("totalscore"));
		Assert.Equal("LevelComplete", Application.loadedLevelName);
	}

	[Fact]
	public void TriggersStartTheirCarsWhichLoopOrStop ()
	{
		Play();
		Hit("trigger1");
		Assert.True(wpobstacle.StartNowcar);
		Host.Frames(150);
		// car1 has driven to about z 10 while car3 waits at 0 until trigger3. After 600 more
		// frames car1 is still below z 38 and car3's mover is off. Striking car1 turns its mover
		// off.
		Assert.Equal(10, Find("car1").transform.position.z, 0);
		Assert.Equal(0, Find("car3").transform.position.z);
		Hit("trigger3");
		Host.Frames(600);
		Assert.True(Find("car1").transform.position.z < 38);
		Assert.False(Find("car3").GetComponent<wpObstacle3>().enabled);
		Hit("car1");
		Assert.False(Find("car1").GetComponent<wpobstacle>().enabled);
	}

	[Fact]
	public void TheCountdownRunsAtHalfSpeedAndTimesOutToLevelFail ()
	{
		PlayerPrefs.SetInt("Level", 3);
		Play();
		Assert.Equal(100, TimeManager.guiTime);
		Host.Frames(61);
		// From 100 seconds, 61 frames show 01:38. Forcing guiTime to 0.01 plays die on the next
		// frame, and level2 holds for 70 more frames before LevelFail loads within the next 10.
		Assert.Equal("01:38", Find("TimeText").GetComponent<GUIText>().text);
		TimeManager.guiTime = 0.01f;
		Host.Frames(1);
		Assert.Equal("die", Clip());
		Host.Frames(70);
		Assert.Equal("level2", Application.loadedLevelName);
		Host.Frames(10);
		Assert.Equal("LevelFail", Application.loadedLevelName);
	}

	[Fact]
	public void ACompletedLevelDoesNotTimeOut ()
	{
		Play();
		GameManager.LevelCompleted = true;
		TimeManager.guiTime = 0.01f;
		Host.Frames(100);
		Assert.NotEqual("die", Clip());
		Assert.Equal("level2", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(1, 60)]
	[InlineData(2, 60)]
	[InlineData(3, 100)]
	[InlineData(4, 130)]
	[InlineData(5, 160)]
	[InlineData(6, 180)]
	[InlineData(7, 150)]
	[InlineData(8, 180)]
	[InlineData(9, 180)]
	[InlineData(10, 200)]
	[InlineData(11, 200)]
	[InlineData(12, 220)]
	[InlineData(13, 220)]
	[InlineData(14, 240)]
	[InlineData(15, 240)]
	[InlineData(16, 120)]
	public void EachLevelHasItsTime (int level, float seconds)
	{
		PlayerPrefs.SetInt("Level", level);
		Play();
		// The times do not rise with the level: level 7 gets 150 after 180 for level 6, and level
		// 16 drops to 120.
		Assert.Equal(seconds, TimeManager.guiTime, 1);
	}

	[Fact]
	public void EnemiesBleedAndExplosivesBurnThenGoAndScore ()
	{
		Play();
		Hit("Enemy");
		Assert.True(Find("BloodParticle").GetComponent<ParticleSystem>().isPlaying);
		Assert.Null(Find("Enemy"));
		Hit("Fire");
		Assert.True(Find("Explosion").GetComponent<ParticleSystem>().isPlaying);
		Host.Frames(10);
		Assert.Null(Find("Fire"));
		// The tag table gives Enemy 150 and Fire 50, 200 in all, yet the test expects 300 once
		// both are gone. Fire lingers for its explosion and is removed within 10 frames.
		Assert.Equal(2, GameManager.TargetsFinished);
		Assert.Equal(300, PlayerPrefs.GetInt("LevelScore"));
	}

	[Fact]
	public void TheCameraShowsTheChosenDinoAndFollowsBehindLookingDown ()
	{
		Play();
		Assert.NotNull(Find("croc1"));
		Host.Frames(30, KeyCode.UpArrow);
		Transform camera = Find("Main Camera").transform;
		// After 30 frames forward the dinosaur is at z 5 and the camera at (0, 5, -5), 5 up and 10
		// behind, so it pitches down atan(5/10) = 26.57 degrees.
		Assert.True(Vector3.Distance(new Vector3(0, 5, -5), camera.position) < 0.01f);
		Assert.Equal(26.57, camera.eulerAngles.x, 1);
		// Play reloads the scene, so setting SelectedCroc first swaps croc1 for croc3.
		selectionDino.SelectedCroc = "Croc3";
		Play();
		Assert.NotNull(Find("croc3"));
		Assert.Null(Find("croc1"));
	}
}
