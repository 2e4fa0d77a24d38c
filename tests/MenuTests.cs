/*
 * xUnit tests of the menu scene. Each test starts from prefs text in PlayerPrefs' key=value lines,
 * taps menu buttons, and checks what follows. It checks the camera, the fade, the texts, shop
 * previews and purchases, achievement locks, and the level load.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void StartOpensTheMenuOnTheSavedProgressAndFadesIn()
	{
		// The prefs text is read as key=value lines. The saved coins and hiScore appear in the
		// texts after the first frame.
		Start("coins=700\nhiScore=1200\n");
		Assert.True(GameObject.Find("ScoreBox(Clone)"));
		Assert.Equal(1, Alpha());
		Game.Wait(0.02f);
		Assert.Equal("1200", Get("HiScore").guiText.text);
		Assert.Equal("700", Get("Coins").guiText.text);
		Game.Wait(0.2f);
		// The fade starts opaque, is partly clear 0.22 seconds in and fully clear by 0.52 seconds.
		Assert.InRange(Alpha(), 0.1f, 0.9f);
		Game.Wait(0.3f);
		Assert.Equal(0, Alpha());
	}

	[Fact]
	public void MenuButtonsFadeAndMoveTheCameraBetweenScreens()
	{
		ScoreScript.score = 40;
		ScoreScript.civKilled = 1;
		ScoreScript.shotsFired = 3;
		foreach (var (button, x) in new[] { ("Extras", -100f), ("Achievements", 300f), ("Back", 0f), ("Shop", 100f), ("Back", 0f), ("Play", 200f) })
		{
			Game.Tap(button);
			Assert.False(Get("HiScore").activeSelf || Get("Coins").activeSelf);
			Game.Wait(0.2f);
			Assert.Equal(new Vector3(x, 1, -50), Camera.main.transform.position);
			Assert.True(Get("HiScore").activeSelf && Get("Coins").activeSelf);
		}
		// Walking through the menu clears the run counters set before it.
		Assert.Equal(0, ScoreScript.score + ScoreScript.civKilled + ScoreScript.shotsFired);
		Screen("Back");
		Game.Tap("Quit");
		Game.Wait(0.16f);
		// Quit takes effect between 0.16 and 0.2 seconds after the tap.
		Assert.False(Engine.quit);
		Game.Wait(0.04f);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ResetClearsAndSavesTheProgress()
	{
		Start("coins=700\nzomKilled=120\nachievement1=1\n");
		Screen("Extras");
		// Reset zeroes the progress and writes it to the file straight away.
		Game.Tap("Reset");
		Assert.Equal(0, ScoreScript.coins + ScoreScript.zomKilled + ScoreScript.achievement1);
		Assert.Contains("coins=0", Saved());
		Assert.Contains("achievement1=0", Saved());
	}

	[Fact]
	public void AchievementsScreenLiftsEarnedLocksAndPreviewsImages()
	{
		Start("achievement2=1\nachievement3=1\n");
		Screen("Extras");
		Screen("Achievements");
		// Earned achievements 2 and 3 lift their locks to (0, 0, 30) and unlock the archer and the
		// ninja. Lock1 stays, and the soldier stays locked.
		Assert.Equal(new Vector3(0, 0, 30), At("Lock2"));
		Assert.Equal(new Vector3(0, 0, 30), At("Lock3"));
		Assert.NotEqual(30, At("Lock1").z);
		Assert.Equal(1, ScoreScript.archerUnlocked);
		Assert.Equal(1, ScoreScript.ninjaUnlocked);
		Assert.Equal(0, ScoreScript.soldierUnlocked);
		// Tapping a lock or an achievement tile shows that achievement's image in Preview.
		Game.Tap("Lock1");
		Assert.Equal("a1", Get("Preview").renderer.material.name);
		Game.Tap("Achieve2");
		Assert.Equal("a2", Get("Preview").renderer.material.name);
	}

	[Fact]
	public void ShopPreviewShowsTheChosenModelAndParksTheLastOne()
	{
		Screen("Shop");
		Game.Tap("SNinja");
		// The chosen model moves to (80, 3.5, -15) and the one shown before it is parked at (100,
		// 0, 20). SomeKid is shown at first.
		Assert.Equal(new Vector3(80, 3.5f, -15), At("Ninjag"));
		Assert.Equal(new Vector3(100, 0, 20), At("SomeKidg"));
		Game.Tap("SCity1");
		Assert.Equal(new Vector3(80, 3.5f, -15), At("Cityg"));
		Assert.Equal(new Vector3(100, 0, 20), At("Ninjag"));
		Game.Tap("Wall");
		Assert.Equal(new Vector3(78, 1, -10), At("free"));
	}

	[Fact]
	public void BuyingTakesThePriceOnlyWhereTheCoinsReachIt()
	{
		Screen("Shop");
		foreach (var (button, flag, price) in new[] { ("BMagician1", "magicianBought", 300), ("BMonkey1", "monkeyBought", 300),
			("BPirate1", "pirateBought", 800), ("BChicken1", "chickenBought", 1000), ("BBeach1", "beachBought", 100), ("BCity1", "cityBought", 500) })
		{
			// With coins one short of the price, nothing changes. With price + 5, the price is
			// taken and the flag set. For the magician, 299 stays 299, and 305 leaves 5.
			ScoreScript.coins = price - 1;
			Game.Tap(button);
			Assert.Equal(price - 1, ScoreScript.coins);
			Assert.Equal(0, (int)typeof(ScoreScript).GetField(flag).GetValue(null));
			ScoreScript.coins = price + 5;
			Game.Tap(button);
			Assert.Equal(5, ScoreScript.coins);
			Assert.Equal(1, (int)typeof(ScoreScript).GetField(flag).GetValue(null));
		}
		ScoreScript.coins = 5000;
		// The soldier, ninja and archer buttons take nothing and unlock nothing, even with 5000
		// coins.
		foreach (string button in new[] { "BSoldier1", "BNinja1", "BArcher1" }) Game.Tap(button);
		Assert.Equal(5000, ScoreScript.coins);
		Assert.Equal(0, ScoreScript.soldierUnlocked + ScoreScript.ninjaUnlocked + ScoreScript.archerUnlocked);
	}

	[Fact]
	public void BuyingAnItemAgainTakesNoCoins()
	{
		Start("coins=700\n");
		Screen("Shop");
		Game.Tap("BMagician1");
		Game.Tap("BMagician1");
		// Only the first tap takes the price: 700 - 300 = 400.
		Assert.Equal(400, ScoreScript.coins);
		Assert.Equal(1, ScoreScript.magicianBought);
	}

	[Fact]
	public void OwnedItemsAnimateFromTheNextOnceASecondCheck()
	{
		Start("ninjaUnlocked=1\nmonkeyBought=1\n");
		Game.Wait(0.02f);
		// After the first frame, the two owned items' tiles animate and the others don't.
		Assert.True(Get("x2").animation.enabled && Get("x5").animation.enabled);
		Assert.False(Get("x1").animation.enabled || Get("x9").animation.enabled);
		ScoreScript.cityBought = 1;
		Game.Wait(0.5f);
		// cityBought set mid-run is not picked up 0.52 seconds in but is by 1.07 seconds.
		Assert.False(Get("x9").animation.enabled);
		Game.Wait(0.55f);
		Assert.True(Get("x9").animation.enabled);
	}

	[Fact]
	public void ChosenCharacterIsWornAndHeardInTheGame()
	{
		Screen("Play");
		Game.Tap("SNinja1");
		// The character tile sets the head material, the audio clip and the BOX frame's place. In
		// the game, these carry over to the head, leg and bullet materials and to the shot sound.
		Assert.Equal("head3", ScoreScript.head.name);
		Assert.Equal("ninjaaudio", ScoreScript.myClip.name);
		Assert.Equal(new Vector3(15, 15, 1), Get("BOX").transform.localPosition);
		Screen("Backyard");
		Assert.Equal("head3", Get("PlayerHead").renderer.material.name);
		Assert.Equal("legN2", Get("PlayerLeg2").renderer.material.name);
		Assert.Equal("bullet3", Get("RightShot(Clone)").renderer.material.name);
		Game.Tap("Left");
		Assert.Equal("ninjaaudio", Get("PlayerSpawner").audio.clip.name);
	}

	[Fact]
	public void LevelButtonSetsTheLevelAndLoadsTheGameSceneAfterAFifthOfASecond()
	{
		Screen("Play");
		Game.Tap("Beach");
		// The Beach tap stops the menu music at once and sets level 2 and its material. The game
		// scene loads between 0.18 and 0.2 seconds after the tap.
		Assert.False(Get("Menu").audio.isPlaying);
		Assert.Equal(2, ScoreScript.level);
		Assert.Equal("beachmat", ScoreScript.setting.name);
		Game.Wait(0.18f);
		Assert.Equal(0, Application.loadedLevel);
		Game.Wait(0.02f);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("beachmat", Get("Background(Clone)").renderer.material.name);
	}
}
