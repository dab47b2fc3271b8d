using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

// The game keeps static state (score, prefs, the loaded scene): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The user's side of the example: commands, taps, and what the scene shows.
/// </summary>
public static class Play
{
	public static void Run(params string[] lines)
	{
		foreach (string line in lines) Game.Run(line);
	}

	// Taps L or R for each letter, each followed by the 0.15 s that the next tap waits for.
	public static void Tap(string sides)
	{
		foreach (char side in sides) Run(side == 'L' ? "click ButtonLeft" : "click ButtonRight", "wait 0.2");
	}

	public static bool Active(string name)
	{
		return GameObject.Find(name) != null;
	}

	/// <summary>
	/// The object must be found; if it is hidden or missing, the call on null throws instead of
	/// returning null.
	/// </summary>
	public static T Get<T>(string name) where T : class
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	/// <summary>
	/// A unit quaternion with z equal to 1 has x, y and w at 0, which is a half turn about z: the
	/// bird lies upside down.
	/// </summary>
	public static bool Dead()
	{
		return GameObject.Find("BirdCharacter").transform.rotation.z == 1f;
	}
}

/// <summary>
/// What the game does, one test each, played through the example's scenes and commands as a
/// user would.
/// </summary>
public class GameTests
{
	[Fact]
	public void PlayerNameIsSavedAndShownAgain()
	{
		Game.Start("mainMenu");
		// Play stays hidden until a name has been confirmed.
		Assert.False(Active("Play"));
		Run("type Bob", "click ConfirmButton");
		Assert.Equal("Bob", PlayerPrefs.GetString("playerName"));
		Assert.True(Active("Play") && Active("title"));
		Assert.False(Active("PanelInputField"));
		// Going to the world screen and back rebuilds the menu, so the field has to be refilled
		// from the saved name.
		Run("click Play", "click ButtonBack");
		Assert.Equal("Bob", Get<InputField>("InputField").text);
	}

	[Fact]
	public void MenusLoadTheirScenesAndEscapeQuits()
	{
		Game.Start("mainMenu");
		Run("click ConfirmButton", "click Play");
		Assert.Equal("World1", Application.loadedLevelName);
		Run("click ButtonStage1");
		Assert.Equal("Level1.1", Application.loadedLevelName);
		// One tap scores 1, so the "0" after the replay shows that the score was reset.
		Tap("L");
		Run("click ButtonReplay");
		Assert.Equal("0", Get<Text>("Score").text);
		Run("click ButtonStages", "click ButtonEndless");
		Assert.Equal(22, Application.loadedLevel);
		Run("click ButtonMenu");
		Assert.Equal("mainMenu", Application.loadedLevelName);
		// Escape on the main menu ends the game, but inside a stage it only goes back to world
		// select.
		Run("key Escape");
		Assert.True(Game.Over);

		Game.Start("Level1.1");
		Run("key Escape");
		Assert.Equal("World1", Application.loadedLevelName);
	}

	[Fact]
	public void SoundButtonTogglesAndCountsPresses()
	{
		Game.Start("mainMenu");
		Run("click SoundButton");
		Assert.True(AudioListener.pause);
		Assert.True(Get<Image>("muteImage").enabled);
		Assert.False(Get<Image>("soundImage").enabled);
		Run("click SoundButton");
		Assert.False(AudioListener.pause);
		Assert.True(Get<Image>("soundImage").enabled);
		// Each press adds one to "ima", whatever the sound state, so two presses give 2.
		Assert.Equal(2, PlayerPrefs.GetInt("ima"));
	}

	[Fact]
	public void StageSelectShowsUnlockedStagesStarsAndLock()
	{
		Game.Start("mainMenu");
		// Unlocks stage 2 and gives stage 1 a rating of 0.5, which shows two of its three stars.
		PlayerPrefs.SetInt("Level1.2", 1);
		PlayerPrefs.SetFloat("Stage1.1", 0.5f);
		Run("click ConfirmButton", "click Play");
		Assert.True(Active("ButtonStage2"));
		Assert.False(Active("ButtonStage3"));
		Assert.False(Get<Image>("LockStage2").enabled);
		Assert.True(Get<Image>("LockStage3").enabled);
		Assert.True(Active("Star1_1") && Active("Star1_2"));
		Assert.False(Active("Star1_3") || Active("Star2_1"));
		Run("click LockStage3");
		Assert.True(Active("PanelLock"));
		Run("click ButtonCloseLock");
		Assert.False(Active("PanelLock"));
		// The stage screen's click sound stays disabled until a stage button is pressed.
		AudioSource click = Get<AudioSource>("StageManager");
		Assert.False(click.enabled);
		Run("click ButtonStage2");
		Assert.True(click.enabled);
		Assert.Equal("Level1.2", Application.loadedLevelName);
	}

	[Fact]
	public void SwipeSlidesOnePageAndHidesNewSign()
	{
		Game.Start("World1");
		Assert.True(Get<Image>("newSign").enabled);
		// A 300-unit drag to the left slides one page: world1 moves to -450, world2 reaches 0, and
		// both backgrounds follow.
		Run("swipe -300 0", "wait 0.6");
		Assert.Equal(-450f, Get<RectTransform>("world1").anchoredPosition.x);
		Assert.Equal(0f, Get<RectTransform>("world2").anchoredPosition.x);
		Assert.Equal(-13.51f, GameObject.Find("background1").transform.position.x);
		Assert.Equal(0f, GameObject.Find("background2").transform.position.x);
		Assert.Equal(1, PlayerPrefs.GetInt("newSign"));
		Assert.False(Get<Image>("newSign").enabled);
	}

	[Fact]
	public void TapsPeckTheFrontBlockAndMoveTheBird()
	{
		Game.Start("Level1.1");
		BirdMovement game = Get<BirdMovement>("GameManager");
		Assert.True(Active("LeftText"));
		Tap("L");
		// The first tap hides both hints and fades the tap button fully transparent.
		Assert.False(Active("LeftText") || Active("RightText"));
		Assert.Equal(0f, Get<Image>("ButtonLeft").color.a);
		Assert.Equal(10, game.WoodBlock.Count);
		// After a peck the tower drops, so the front block sits at y 0 with 10 blocks left.
		Assert.Equal(0f, ((GameObject)game.WoodBlock[0]).transform.position.y);
		Tap("R");
		Transform bird = GameObject.Find("BirdCharacter").transform;
		// A right tap moves the bird to x 1.5 and turns it half round about y, so rotation.y is 1.
		Assert.Equal(1.5f, bird.position.x);
		Assert.Equal(1f, bird.rotation.y);
		Assert.Equal("2", Get<Text>("Score").text);
		Assert.Equal(new[] { "attack", "normal", "attack", "normal" }, Get<Animator>("BirdCharacter").triggers);
	}

	[Fact]
	public void GoldBlockTakesThreeHits()
	{
		Game.Start("Level1.2");
		BirdMovement game = Get<BirdMovement>("GameManager");
		// After these two taps the front block is gold; it cracks on the first and second hits and
		// breaks on the third, so the count stays at 11 until then.
		Tap("LR");
		GameObject gold = (GameObject)game.WoodBlock[0];
		Tap("R");
		Assert.Equal("goldCrack1", gold.GetComponent<SpriteRenderer>().sprite.name);
		Tap("R");
		Assert.Equal("goldCrack2", gold.GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(11, game.WoodBlock.Count);
		Tap("R");
		Assert.Equal(10, game.WoodBlock.Count);
		Assert.True(Get<AudioSource>("BreakGoldSound").isPlaying);
	}

	[Fact]
	public void FrozenBlockFreezesTheBirdOnlyFromItsSide()
	{
		Game.Start("Level1.3");
		// Freezing happens once; the three further left taps must not add a second "frozen"
		// trigger, and Single counts matching items.
		Tap("LL");
		Assert.Contains("frozen", Get<Animator>("BirdCharacter").triggers);
		Tap("LLL");
		Assert.Single(Get<Animator>("BirdCharacter").triggers, "frozen");
	}

	[Fact]
	public void CherryBreaksBlocksByItselfAndAddsHealth()
	{
		Game.Start("Level1.4");
		BirdMovement game = Get<BirdMovement>("GameManager");
		// The third left tap takes the cherry: the controls hide while it breaks blocks for 3.5 s,
		// then come back.
		Tap("LLL");
		Run("wait 0.2");
		Assert.False(Active("ButtonLeft"));
		Run("wait 3.5");
		Assert.Equal(9, game.WoodBlock.Count);
		Assert.True(ScoreAdding.score >= 12);
		Assert.True(Get<HealthBar>("Main Camera").Health > 95f);
		Assert.True(Active("ButtonLeft") && Active("ButtonRight"));
		Assert.Contains("glow", Get<Animator>("BirdCharacter").triggers);

		// Near the top the cherry stops at the final block, which a tap then clears.
		Game.Start("Level1.8");
		Tap("LLRRRRRRRR");
		Run("wait 3.6");
		// The cherry stops in front of the final block rather than breaking it.
		Assert.Equal("finalBlock", ((GameObject)Get<BirdMovement>("GameManager").WoodBlock[0]).tag);
		Tap("R");
		Run("wait 3");
		Assert.True(Active("PanelStageClear"));
	}

	[Fact]
	public void DropBranchWarnsThenFallsAndKills()
	{
		Game.Start("Level1.5");
		Tap("LL");
		Image alert = Get<Image>("alertSign");
		Assert.True(alert.enabled);
		// The warning sits at y 160, and the branch appears between 2.5 and 3 s after it.
		Assert.Equal(160f, alert.rectTransform.anchoredPosition.y);
		Run("wait 2.5");
		Assert.False(Active("breakBranch(Clone)"));
		Run("wait 0.5");
		Assert.True(Active("breakBranch(Clone)"));
		Assert.False(alert.enabled);
		// Reports a collision between the branch and the bird, which kills the bird.
		Run("hit breakBranch(Clone) BirdCharacter");
		Assert.True(Active("PanelGameOverDropBranch"));
		Assert.True(Dead());

		// Near the top too; the left branch falls unturned.
		Game.Start("Level2.4");
		// Fixes the random draw so the branch side is repeatable; x -151 is the left side.
		Random.InitState(1);
		Tap("LLRRRRRRRR");
		Assert.Equal(-151f, Get<Image>("alertSign").rectTransform.anchoredPosition.x);
		Run("wait 3");
		Assert.Equal(Quaternion.identity, GameObject.Find("breakBranch(Clone)").transform.rotation);
		Assert.Equal(3, Get<BirdMovement>("GameManager").WoodBlock.Count);
	}

	[Fact]
	public void DeathsShowTheirPanelAndTakeTheControls()
	{
		Game.Start("Level1.1");
		// Two left taps on this layout hit a branch; a death hides the tap buttons, pause button
		// and health bar.
		Tap("LL");
		Assert.True(Active("PanelGameOverHitBranch"));
		Assert.True(Dead());
		Assert.False(Active("ButtonLeft") || Active("ButtonRight") || Active("PauseButton") || Active("HealthBar"));

		Game.Start("Level1.2");
		Tap("LL");
		Assert.True(Active("PanelGameOverHitGold"));

		Game.Start("Level1.6");
		Tap("LL");
		Assert.True(Active("PanelGameOverHitWorm"));
		Assert.False(Active("PanelGameOverHitBranch"));
		// Only the worm death runs, and the worm on the front block plays WormLeft.
		Assert.Equal(new[] { "WormLeft" }, Get<BirdMovement>("GameManager").WoodBlock.Cast<GameObject>().First()
			.transform.FindChild("worm-left").GetComponent<Animator>().triggers);
		Assert.True(Dead());
	}

	[Fact]
	public void FinalBlockClearsTheStageAndUnlocksTheNext()
	{
		Game.Start("Level1.1");
		// Ten taps leave the stage open, and three more reach the final block, so the score reads
		// 13.
		Tap("LRRLLLRRLL");
		Assert.False(Active("PanelScore"));
		Tap("LLL");
		Assert.True(Active("PanelScore"));
		Assert.Equal("13", Get<Text>("Score").text);
		Assert.True(Active("breakPieces(Clone)"));
		Run("wait 3");
		Assert.True(Active("PanelStageClear"));
		Assert.False(Active("finalBlock(Clone)") || Active("PauseButton"));
		Assert.Equal(1, PlayerPrefs.GetInt("Level1.2"));
		// The saved rating is at least 0.5 but below 0.99.
		Assert.InRange(PlayerPrefs.GetFloat("Stage1.1"), 0.5f, 0.99f);
		Run("click ButtonStages");
		Assert.True(Active("ButtonStage2"));
	}

	[Fact]
	public void HealthDrainsAfterTheFirstTapUntilTimeUp()
	{
		Game.Start("Level1.1");
		HealthBar bar = Get<HealthBar>("Main Camera");
		Image fill = Get<Image>("Image");
		Run("wait 1");
		// Health does not drain before the first tap.
		Assert.Equal(100f, bar.Health);
		Tap("L");
		Run("wait 1");
		// One second of drain leaves the fill between 0.9 and 0.97.
		Assert.InRange(fill.fillAmount, 0.9f, 0.97f);
		Assert.True(Get<Image>("StarRight").enabled);
		// By 9 s of drain the right star is gone and the centre one shows; by 25 s time is up.
		Run("wait 8");
		Assert.False(Get<Image>("StarRight").enabled);
		Assert.True(Get<Image>("StarCenter").enabled);
		Run("wait 16");
		Assert.True(Active("PanelTimeUp"));
		Assert.False(Active("HealthBar") || Active("PauseButton"));
		Assert.True(Dead());
	}

	[Fact]
	public void EndlessTowerRefillsAndItsDeathShowsAnInterstitial()
	{
		Game.Start("mainMenu");
		Run("click Endless");
		BirdMovementEndless game = Get<BirdMovementEndless>("GameManager");
		Tap("RRRR");
		// The endless tower adds blocks as they are pecked, so at least 8 remain after 4 taps.
		Assert.True(game.WoodBlock.Count >= 8);
		Assert.Equal("4", Get<Text>("Score").text);
		Tap("R");
		Assert.True(game.isDead && Dead());
		Assert.True(Get<BirdMotionEndless>("BirdCharacter").ShowMob);
		Run("click ButtonReplay");
		// Replay after an endless death shows the interstitial once, and closing it restores a
		// time scale of 1.
		Assert.Equal(1, GoogleMobileAdsManager.Instance.shown);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void PauseStopsTimeAndResumeGivesItBack()
	{
		Game.Start("Level1.1");
		Tap("L");
		Run("click PauseButton");
		Assert.True(Active("PanelPause"));
		Assert.False(Active("ButtonLeft"));
		float health = Get<HealthBar>("Main Camera").Health;
		// Health stays the same while paused, and starts draining again after Resume.
		Run("wait 2");
		Assert.Equal(health, Get<HealthBar>("Main Camera").Health);
		Run("click ButtonResume", "wait 1");
		Assert.False(Active("PanelPause"));
		Assert.True(Active("ButtonLeft"));
		Assert.True(Get<HealthBar>("Main Camera").Health < health);
	}

	[Fact]
	public void LoadingScreenShowsOnEachLoadForTwoSeconds()
	{
		Game.Start("mainMenu");
		SpriteRenderer image = Get<SpriteRenderer>("ImageLS");
		Run("wait 2.1");
		Assert.False(Active("ImageLS"));
		// After 2 s the loading image is hidden and its sprite has been changed.
		Assert.Equal("loading2", image.sprite.name);
		Run("click ConfirmButton", "click Play");
		Assert.True(Active("ImageLS") && Active("LoadingText"));
		Run("wait 2.1");
		Assert.False(Active("ImageLS"));
	}

	[Fact]
	public void StageRequestsAnInterstitialAndShowsItAfterAClear()
	{
		Game.Start("mainMenu");
		PlayerPrefs.SetInt("Level1.2", 1);
		Run("click ConfirmButton", "click Play", "click ButtonStage2");
		Assert.True(GoogleMobileAdsManager.Instance.interstitial.loaded);
		Run("click ButtonReplay");
		// A replay before any clear shows no ad.
		Assert.Equal(0, GoogleMobileAdsManager.Instance.shown);
		Tap("LRRRRRLLLRRRRRRRR");
		Run("wait 3", "click ButtonReplay");
		Assert.Equal(1, GoogleMobileAdsManager.Instance.shown);
		Assert.Equal(1f, Time.timeScale);

		// Scene 16 shows one on the way to the menu; with none loaded, time still runs there.
		Run("send Menu LoadLevel15");
		Tap("RR");
		Run("wait 3.6");
		Tap("LLLLLRRRRR");
		// With no ad loaded, ShowInterstitial returns early, so the time scale must still be 1
		// when the menu loads.
		GoogleMobileAdsManager.Instance.interstitial.Destroy();
		Run("wait 3", "click ButtonMenu");
		Assert.Equal("mainMenu", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void ScreensAreLoggedForListedScenesOnly()
	{
		Game.Start("mainMenu");
		// The main menu logs exactly one screen name, while a stage such as Level2.1 logs none.
		Assert.EndsWith(" - MainMenu", Assert.Single(GoogleAnalyticsV3.instance.screens));
		Game.Start("Level2.1");
		Assert.Empty(GoogleAnalyticsV3.instance.screens);
	}

	[Fact]
	public void PushNotificationsStartWithTheMenu()
	{
		// Clears values that earlier tests left in GameThrive's static fields, so the checks below
		// prove that the menu called Init.
		GameThrive.Init(null, null, null);
		Game.Start("mainMenu");
		Assert.Equal("YOUR_GAMETHRIVE_APP_ID", GameThrive.appId);
		Assert.NotNull(GameThrive.handler);
		Assert.True(GoogleMobileAdsManager.Instance.interstitial.loaded);
	}

	[Fact]
	public void TickedClearDataErasesSavedPrefs()
	{
		Game.Start("mainMenu");
		Run("type Bob", "click ConfirmButton", "click Play", "click ButtonBack");
		Assert.Equal("Bob", PlayerPrefs.GetString("playerName"));
		// Ticks clearPref after the scene is built but before its first frame, so the single Frame
		// call below runs ClearData with it set.
		Engine.builder = name => { Scenes.Build(name); GameObject.Find("ClearData").GetComponent<ClearData>().clearPref = true; };
		Engine.Open("mainMenu");
		Engine.Frame();
		Assert.False(PlayerPrefs.HasKey("playerName"));
	}

	[Fact]
	public void AppPauseMutesTheListener()
	{
		Game.Start("World1");
		Run("pause");
		// "pause" and "resume" send the app pause and resume events, which disable and re-enable
		// the camera's listener.
		Assert.False(Get<AudioListener>("Main Camera").enabled);
		Run("resume");
		Assert.True(Get<AudioListener>("Main Camera").enabled);
	}

	[Fact]
	public void BonusPanelSpinsScalesAndSlides()
	{
		Game.Start("Level1.1");
		Transform panel = GameObject.Find("BonusPanel").transform;
		Run("send Bonus RotateItSelf", "wait 2.5");
		// At 2.5 s the panel is still mid-turn.
		Assert.NotEqual(1f, panel.rotation.w);
		Run("wait 2.6");
		Assert.Equal(1f, panel.position.x);
		Assert.Equal(1.2f, panel.localScale.x);
		// A finished turn can end with w at -1 or 1 for the same rotation, hence Abs; 3 rounds to
		// three decimals.
		Assert.Equal(1f, System.Math.Abs(panel.rotation.w), 3);
		Run("send Bonus ScaleItSelf", "wait 5.1");
		Assert.Equal(1.2f, GameObject.Find("BonusText").transform.localScale.y);
	}

	[Fact]
	public void BackgroundFollowsTheWorld()
	{
		Game.Start("Level1.9");
		// Each world sets its background by a trigger: forest for world 1, snow for world 2.
		Assert.Equal(new[] { "forestTrigger" }, Get<Animator>("Background").triggers);
		Game.Start("Level2.1");
		Assert.Equal(new[] { "snowTrigger" }, Get<Animator>("Background").triggers);
	}

	[Fact]
	public void RevivePanelAppearsAndChecksTheScore()
	{
		Game.Start("Level1.1");
		Assert.False(Active("PanelRevive") || Active("PanelGameOver"));
		Run("send Revive ReviveAppear");
		Assert.True(Active("ButtonRevive"));
		StringWriter log = new StringWriter();
		TextWriter error = System.Console.Error;
		// Routes error output into a string so the "checkCoin" log can be checked; finally
		// restores the original writer even if an assert fails.
		System.Console.SetError(log);
		try
		{
			Run("click ButtonRevive");
			// With a score of 0, Revive does not check coins; with a score of 100, it does.
			Assert.DoesNotContain("checkCoin", log.ToString());
			ScoreAdding.score = 100;
			Run("click ButtonRevive");
			Assert.Contains("checkCoin", log.ToString());
		}
		finally { System.Console.SetError(error); }
	}

	[Fact]
	public void ScoreLabelFollowsTheScoreAndResetsWithTheScene()
	{
		Game.Start("Level1.1");
		Assert.Equal("0", Get<Text>("Score").text);
		Tap("LRR");
		Assert.Equal("3", Get<Text>("Score").text);
		// Replay reloads the scene, and the label starts again at "0".
		Run("click ButtonReplay");
		Assert.Equal("0", Get<Text>("Score").text);
	}
}
