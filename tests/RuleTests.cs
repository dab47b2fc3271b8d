/*
 * Checks game rules end to end. Each fact loads a scene with Game.Start, drives it with the Play
 * helpers Tap and Run, then asserts on component fields, PlayerPrefs and which objects are active.
 * Every fact restarts its scene, and the endless fact restarts once per score.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>
/// The rules that the game rests on: branch hits, star bands, best score, unlock keys, endless
/// patterns, the cherry's immunity and the swipe limits.
/// </summary>
public class RuleTests
{
	[Fact]
	public void BranchKillsOnlyFromItsOwnSide()
	{
		Game.Start("Level1.1");
		BirdMovement game = Get<BirdMovement>("GameManager");
		// The two runs differ only in the last tap. The surviving run ends with 8 blocks and the
		// fatal one with 9, so the tap that hits a branch removes no block.
		Tap("LRR");
		Assert.False(game.isDead);
		Assert.Equal(8, game.WoodBlock.Count);

		Game.Start("Level1.1");
		game = Get<BirdMovement>("GameManager");
		Tap("LRL");
		Assert.True(game.isDead);
		Assert.Equal(9, game.WoodBlock.Count);
		Assert.True(Active("PanelGameOverHitBranch"));
	}

	[Fact]
	public void TapsWaitForTheBreakingBlock()
	{
		Game.Start("Level1.1");
		// Three clicks sent together must count once, giving score 1, so taps made while a block
		// breaks do not each score.
		Run("click ButtonLeft", "click ButtonLeft", "click ButtonRight", "wait 0.2");
		Assert.Equal(1, ScoreAdding.score);
		Assert.Equal(10, Get<BirdMovement>("GameManager").WoodBlock.Count);
	}

	[Fact]
	public void RightWormPlaysItsOwnAnimation()
	{
		Game.Start("Level1.6");
		Tap("LRRRR");
		Assert.True(Active("PanelGameOverHitWorm"));
		GameObject worm = (GameObject)Get<BirdMovement>("GameManager").WoodBlock[0];
		// WoodBlock[0] holds the worm block, and its worm-right Animator must have received
		// exactly one trigger, WormRight.
		Assert.Equal(new[] { "WormRight" }, worm.transform.FindChild("worm-right").GetComponent<Animator>().triggers);
	}

	[Fact]
	public void StageSelectStarsFollowScoreBands()
	{
		Game.Start("mainMenu");
		float[] best = { 0.2f, 0.5f, 0.8f, 1f };
		for (int i = 0; i < best.Length; i++) PlayerPrefs.SetFloat("Stage1." + (i + 1), best[i]);
		Run("click ConfirmButton", "click Play");
		string stars = string.Join(" ", Enumerable.Range(1, 4).Select(k =>
			string.Concat(Enumerable.Range(1, 3).Select(j => Active("Star" + k + "_" + j) ? "*" : "-"))));
		// Bests of 0.2, 0.5, 0.8 and 1 give one, two, three and three stars, so 0.8 already earns
		// the full three.
		Assert.Equal("*-- **- *** ***", stars);
	}

	[Fact]
	public void HealthBarStarsFollowTheFill()
	{
		Game.Start("Level1.1");
		HealthBar bar = Get<HealthBar>("Main Camera");
		string Stars() => string.Concat(new[] { "StarLeft", "StarCenter", "StarRight" }.Select(s => Get<Image>(s).enabled ? "*" : "-"));
		Assert.Equal("***", Stars());
		bar.Health = 50f;
		// The short wait lets the stars catch up with the new Health value before they are read.
		Run("wait 0.05");
		Assert.Equal("**-", Stars());
		bar.Health = 20f;
		Run("wait 0.05");
		Assert.Equal("*--", Stars());
		bar.Health = 100f;
		Run("wait 0.05");
		// Going back to 100 must turn all three stars on again, not just leave the earlier ones
		// off.
		Assert.Equal("***", Stars());
	}

	[Fact]
	public void OnlyTheBestFillIsKept()
	{
		Game.Start("Level1.1");
		HealthBar bar = Get<HealthBar>("Main Camera");
		bar.Health = 60f;
		Run("wait 0.05");
		PlayerPrefs.SetFloat("Stage1.1", 0.7f);
		bar.StoreScore();
		Assert.Equal(0.7f, PlayerPrefs.GetFloat("Stage1.1"));
		PlayerPrefs.SetFloat("Stage1.1", 0.5f);
		bar.StoreScore();
		// StoreScore keeps the larger of the saved value and the fill. 0.7 beats the 0.6 from
		// Health 60, while 0.5 is replaced by 0.6.
		Assert.Equal(0.6f, PlayerPrefs.GetFloat("Stage1.1"));
	}

	[Fact]
	public void WorldTwoUnlockKeysOpenButtonsNinePlaces()
	{
		Game.Start("mainMenu");
		PlayerPrefs.SetInt("Level2.3", 1);
		PlayerPrefs.SetInt("Level1.4", 2);
		Run("click ConfirmButton", "click Play");
		// The key Level2.3 opens ButtonStage12, which is 3 plus 9, and hides its lock image.
		Assert.True(Active("ButtonStage12"));
		Assert.False(Get<Image>("LockStage12").enabled);
		Assert.False(Active("ButtonStage3") || Active("ButtonStage4") || Active("ButtonStage13"));
	}

	// Refills come from patterns 1-6 at a low score, which use prefabs 0-7 only, and from
	// patterns 19-24 past 400, which all hold a cherry, worm or drop-branch block.
	[Fact]
	public void EndlessRefillPatternDependsOnScore()
	{
		string[] special = { "cherryBlockLeft", "cherryBlockRight", "wormLeftBlock", "wormRightBlock", "dropBranch" };
		foreach (int score in new[] { 0, 500 })
		{
			Game.Start("EndlessLevel");
			BirdMovementEndless game = Get<BirdMovementEndless>("GameManager");
			ScoreAdding.score = score;
			// Seeding Random with the score makes the pattern choice repeat on every run.
			Random.InitState(score);
			Tap("RR");
			Assert.Equal(14, game.WoodBlock.Count);
			// After two taps, blocks from index 6 on are the refill whose tags are checked:
			// special ones are expected at 500 and none at 0.
			bool hard = game.WoodBlock.Cast<GameObject>().Skip(6).Any(b => special.Contains(b.tag));
			Assert.Equal(score > 400, hard);
		}
	}

	[Fact]
	public void CherryMakesTheFallingBranchHarmless()
	{
		Game.Start("Level2.9");
		Tap("LL");
		Tap(new string('L', 13));
		Tap("L");
		Run("wait 0.3");
		Assert.True(Active("breakBranch(Clone)"));
		// A simulated branch hit must leave the bird alive and switch the branch's collider off.
		Run("hit breakBranch(Clone) BirdCharacter");
		Assert.False(Get<BirdMovement>("GameManager").isDead);
		Assert.False(Active("PanelGameOverDropBranch"));
		Assert.False(Get<BoxCollider2D>("breakBranch(Clone)").enabled);
	}

	[Fact]
	public void SwipesTooShortTooSteepLockedOrPastTheEdgeDoNothing()
	{
		Game.Start("World1");
		RectTransform world1 = Get<RectTransform>("world1");
		Run("swipe -150 0", "swipe -300 300", "swipe -300 0", "wait 0.6");
		Assert.Equal(0f, world1.anchoredPosition.x);
		Run("wait 0.5", "swipe 300 0", "wait 1.1");
		Assert.Equal(0f, world1.anchoredPosition.x);
		Run("swipe -300 0", "wait 1.1", "swipe -300 0", "wait 1.1");
		// Two accepted left swipes, spaced 1.1 seconds apart, move world1 to -450.
		Assert.Equal(-450f, world1.anchoredPosition.x);
		Run("swipe 300 0", "wait 0.6");
		Assert.Equal(0f, world1.anchoredPosition.x);
		// The background is compared to four decimal places, since it moves as a float.
		Assert.Equal(0f, GameObject.Find("background1").transform.position.x, 4);
	}
}
