/*
 * xUnit tests of ScoreScript's progress handling, sent as messages to the ScoreBox. They cover
 * save, load and reset, the achievement thresholds, the box's survival across a level load, and
 * the fade's timing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScoreTests : Scene
{
	[Fact]
	public void ScoreBoxKeepsProgressThroughSaveLoadAndResetAcrossScenes()
	{
		GameObject box = GameObject.Find("ScoreBox(Clone)");
		ScoreScript.coins = 70;
		ScoreScript.zomKilled = 12;
		ScoreScript.score = 40;
		box.SendMessage("ScoreSave");
		ScoreScript.coins = ScoreScript.zomKilled = 0;
		box.SendMessage("LoadScores");
		Assert.Equal(70, ScoreScript.coins);
		Assert.Equal(12, ScoreScript.zomKilled);
		// The run's score itself is not saved: once the hiScore key is removed, no score= text is
		// left.
		Assert.DoesNotContain("score=", Saved().Replace("hiScore=", ""));

		box.SendMessage("Reset");
		box.SendMessage("ScoreSave");
		Assert.Equal(0, ScoreScript.coins);
		Assert.Contains("coins=0", Saved());

		Engine.Load(0);
		// Loading level 0 again leaves a single ScoreBox, the same instance.
		Assert.Single(Engine.objects, g => g.name == "ScoreBox(Clone)");
		Assert.Same(box, GameObject.Find("ScoreBox(Clone)"));
	}

	[Fact]
	public void ScoreSaveAwardsEachAchievementAtItsThresholdOnly()
	{
		var rules = new (System.Action<int> set, int threshold, string achievement)[] {
			(v => ScoreScript.zomKilled = v, 100, "achievement1"), (v => ScoreScript.zomKilled = v, 500, "achievement2"),
			(v => ScoreScript.civSaved = v, 50, "achievement3"), (v => ScoreScript.hiScore = v, 500, "achievement4"),
			(v => ScoreScript.hiScore = v, 1000, "achievement5"), (v => ScoreScript.hiScore = v, 1500, "achievement6"),
			(v => ScoreScript.bossKilled = v, 1, "achievement7"), (v => ScoreScript.bossKilled = v, 10, "achievement8"),
			(v => ScoreScript.totalCoins = v, 100, "achievement9"), (v => ScoreScript.totalCoins = v, 1000, "achievement10"),
			(v => ScoreScript.totalShots = v, 1000, "achievement11"), (v => ScoreScript.score = v, 1000, "achievement12") };
		GameObject box = GameObject.Find("ScoreBox(Clone)");
		// Each rule is tried from a reset at threshold - 1, then at the threshold, then back at 0,
		// and the flag must stay earned. For example, zomKilled 99 gives no achievement1 and 100
		// gives it.
		foreach (var rule in rules)
		{
			box.SendMessage("Reset");
			ScoreScript.score = 0;
			rule.set(rule.threshold - 1);
			box.SendMessage("ScoreSave");
			Assert.True(Flag(rule.achievement) == 0, rule.achievement + " below its threshold");
			rule.set(rule.threshold);
			box.SendMessage("ScoreSave");
			Assert.True(Flag(rule.achievement) == 1, rule.achievement + " at its threshold");
			rule.set(0);
			box.SendMessage("ScoreSave");
			Assert.True(Flag(rule.achievement) == 1, rule.achievement + " stays");
		}
		box.SendMessage("Reset");
		ScoreScript.zomKilled = 100;
		ScoreScript.score = 1200;
		ScoreScript.civKilled = 1;
		// With 100 zombies killed the soldier unlocks, but achievement12 is withheld even at score
		// 1200 because a civilian was killed.
		box.SendMessage("ScoreSave");
		Assert.Equal(1, ScoreScript.soldierUnlocked);
		Assert.Equal(0, ScoreScript.achievement12);
	}

	static int Flag(string name)
	{
		// Reads a public static int field of ScoreScript by its name.
		return (int)typeof(ScoreScript).GetField(name).GetValue(null);
	}

	[Fact]
	public void FadeOutCoversAndHidesTheTextsThenFadeInShowsThem()
	{
		Game.Wait(0.5f);
		Assert.Equal(0, Alpha());
		GameObject fade = Get("Fade");
		fade.SendMessage("FOut");
		// FOut hides the texts at once. The alpha is between 0.3 and 0.45 after 0.06 seconds and 1
		// after 0.12. FIn shows the texts and runs the same way down to 0.
		Assert.False(Get("HiScore").activeSelf);
		Assert.False(Get("Coins").activeSelf);
		Game.Wait(0.06f);
		Assert.InRange(Alpha(), 0.3f, 0.45f);
		Game.Wait(0.06f);
		Assert.Equal(1, Alpha());
		fade.SendMessage("FIn");
		Assert.True(Get("HiScore").activeSelf && Get("Coins").activeSelf);
		Game.Wait(0.06f);
		Assert.InRange(Alpha(), 0.35f, 0.45f);
		Game.Wait(0.06f);
		Assert.Equal(0, Alpha());
	}
}
