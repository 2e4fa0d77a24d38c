/*
 * xUnit tests of the game scene. Each test drives the program through Scene's helpers: it taps
 * named buttons with Game.Tap and advances time with Game.Wait, then reads the results from
 * Engine.objects, ScoreScript statics and the Pool component on ScriptBox. Most tests enter
 * through InGame and then set pool.enabled to false. After that, only the objects the test places
 * with Put, or the spawn coroutines it starts itself, act. Tests run one at a time, and Scene's
 * constructor gives each a fresh prefs file and cleared score statics.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : Scene
{
	/// <summary>
	/// Pooled objects stay in Engine.objects while switched off, so a count by name alone includes
	/// idle copies. This counts only the active ones.
	/// </summary>
	static int Live(string name)
	{
		return Engine.objects.Count(g => g.name == name && g.activeSelf);
	}

	[Fact]
	public void GameSceneStartsWithBackgroundPlayerPoolsTutorialAndFade()
	{
		Screen("Play");
		Screen("Backyard");
		Assert.Equal("yardmat", Get("Background(Clone)").renderer.material.name);
		Assert.True(Get("PlayerPrefab(Clone)").activeSelf);
		// All ten left-zombie copies exist, whether or not they are active.
		Assert.Equal(10, Engine.objects.Count(g => g.name == "ZombieLeft(Clone)"));
		Assert.Equal(1, Alpha());
		// The camera rotation is spoiled here, so the identity check further on shows that the
		// game scene sets it back.
		Camera.main.transform.rotation = new Quaternion { x = 1 };
		Game.Wait(0.04f);
		// The ten copies are live 0.04 seconds in, held at y 100. By 0.34 seconds all of them are
		// off again.
		Assert.Equal(10, Live("ZombieLeft(Clone)"));
		Assert.Equal(100, At("ZombieLeft(Clone)").y);
		Game.Wait(0.3f);
		Assert.Equal(0, Live("ZombieLeft(Clone)"));
		// On Backyard, tap1 sits at z -5 at this point, while in the City run below it is at z 20
		// after the same 0.34 seconds.
		Assert.Equal(-5, At("tap1").z);
		Game.Wait(0.7f);
		Assert.Equal(0, Alpha());
		Assert.Equal(Quaternion.identity, Camera.main.transform.rotation);
		Assert.True(Pool.spawning);
		Game.Wait(0.3f);
		Pool pool = Get("ScriptBox").GetComponent<Pool>();
		// Exactly one object across the five enemy pools is active 1.34 seconds in, which is the
		// first spawn.
		Assert.Single(pool.zL.Concat(pool.zR).Concat(pool.cL).Concat(pool.cR).Concat(pool.flyers), g => g.activeSelf);

		// Restarts the program mid-test on a fresh empty prefs file.
		Start("");
		Screen("Play");
		Screen("City");
		Game.Wait(0.34f);
		Assert.Equal(20, At("tap1").z);
	}

	[Fact]
	public void LeftAndRightFireTurnAndCountShots()
	{
		// Taps the SSomeKid1 character tile before the level is chosen.
		InGame("Backyard", "SSomeKid1");
		Game.Tap("Left");
		Assert.Equal(1, ScoreScript.shotsFired);
		Assert.Equal(1, ScoreScript.totalShots);
		Assert.Equal("ShootAnimLeft", Get("PlayerGun").animation.clip);
		// A negative texture scale on x mirrors the head, so a left shot turns the player left. A
		// right tap sets the torso back to +1.
		Assert.Equal(-1, Get("PlayerHead").renderer.material.mainTextureScale.x);
		GameObject shot = Engine.objects.Single(g => g.name == "LeftShot(Clone)" && g.activeSelf);
		// The left shot starts just left of the player, between x -2.1 and -1.6.
		Assert.InRange(shot.transform.position.x, -2.1f, -1.6f);
		Game.Tap("Right");
		Assert.Equal(1, Get("PlayerTorso").renderer.material.mainTextureScale.x);
		Assert.Equal(1, Live("RightShot(Clone)"));
		Assert.Equal(2, ScoreScript.totalShots);
		Game.Wait(1f);
		// One second later the gun is back on its default clip, and by three seconds the first
		// shot has been switched off.
		Assert.Equal("PlayerGun Animation", Get("PlayerGun").animation.clip);
		Game.Wait(2f);
		Assert.False(shot.activeSelf);
		Game.Tap("Left");
		Game.Tap("Pause");
		Game.Tap("Retry");
		// The last tap was Left, which leaves the head at -1. Retry must restore +1 on the object
		// and on the stored ScoreScript.head material.
		Assert.Equal(1, Get("PlayerHead").renderer.material.mainTextureScale.x);
		Assert.Equal(1, ScoreScript.head.mainTextureScale.x);
	}

	[Fact]
	public void JumpPlaysThePlayersJump()
	{
		InGame();
		Game.Tap("Jump");
		Assert.Equal("Jumping", Get("PlayerPrefab(Clone)").animation.clip);
	}

	/// <summary>
	/// Pause sets timeScale to 0 and brings the Buttons panel to z -25. A second tap restores
	/// timeScale 1, returns the panel to z 20, and swaps the Pause label material back.
	/// </summary>
	[Fact]
	public void PauseStopsTimeAndShowsTheRetryHomePanelUntilTappedAgain()
	{
		InGame();
		Game.Tap("Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(new Vector3(0, 1, -25), At("Buttons"));
		Assert.Equal("playText", Get("Pause").renderer.material.name);
		Game.Tap("Pause");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new Vector3(0, 1, 20), At("Buttons"));
		Assert.Equal("pausedTex", Get("Pause").renderer.material.name);
	}

	[Fact]
	public void WhilePausedOnlyThePanelAnswers()
	{
		InGame();
		Game.Tap("Pause");
		// While paused, taps on the game buttons fire no shot and start no player clip. Left
		// counts again only after the second Pause.
		foreach (string button in new[] { "Left", "Right", "Jump" }) Game.Tap(button);
		Assert.Equal(0, ScoreScript.shotsFired);
		Assert.Null(Get("PlayerPrefab(Clone)").animation.clip);
		Game.Tap("Pause");
		Game.Tap("Left");
		Assert.Equal(1, ScoreScript.shotsFired);
	}

	[Fact]
	public void RetrySavesClearsTheRunAndReloadsTheGame()
	{
		InGame();
		GameObject player = Get("PlayerPrefab(Clone)");
		ScoreScript.score = 30;
		ScoreScript.civKilled = 1;
		ScoreScript.zomKilled = 7;
		SpawnScript.bossBattleOn = true;
		Game.Tap("Pause");
		Game.Tap("Retry");
		Assert.Equal(1, Time.timeScale);
		// Retry saves the progress counters to the file and clears the run counters.
		Assert.Contains("zomKilled=7", Saved());
		Assert.Equal(0, ScoreScript.score + ScoreScript.civKilled + ScoreScript.shotsFired);
		Assert.False(SpawnScript.bossBattleOn);
		Assert.Equal(1, Application.loadedLevel);
		// The old player reference now tests false, so the reload destroyed it, and a new
		// PlayerPrefab(Clone) exists.
		Assert.False(player);
		Assert.True(Get("PlayerPrefab(Clone)"));
	}

	[Fact]
	public void HomeFadesOutThenSavesAndReturnsToTheMenuKeepingTheScoreBox()
	{
		InGame();
		GameObject box = GameObject.Find("ScoreBox(Clone)");
		ScoreScript.score = 30;
		ScoreScript.zomKilled = 7;
		Game.Tap("Pause");
		Game.Tap("Home");
		Assert.Equal(1, Time.timeScale);
		// Home fades the screen out first. At 0.44 seconds the fade is opaque but level 1 is still
		// loaded, and by 0.48 seconds the menu, level 0, is in.
		Game.Wait(0.44f);
		Assert.Equal(1, Alpha());
		Assert.Equal(1, Application.loadedLevel);
		Game.Wait(0.04f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Contains("zomKilled=7", Saved());
		Assert.Equal(0, ScoreScript.score);
		// The same ScoreBox instance survives the level change, keeping zomKilled while score is
		// cleared.
		Assert.Same(box, GameObject.Find("ScoreBox(Clone)"));
		Assert.Equal(7, ScoreScript.zomKilled);
	}

	[Fact]
	public void SpawnsComeFromThePoolsWithTheirSigns()
	{
		Pool pool = InGame();
		pool.enabled = false;
		// Each coroutine's first step runs at once, so the spawn positions can be read straight
		// away: left spawns at x -60, right at 60, coins at 62 and flyers at -62.
		pool.StartCoroutine(pool.SpawnzL());
		pool.StartCoroutine(pool.SpawncR());
		pool.SpawnCoin();
		pool.StartCoroutine(pool.SpawnFly());
		pool.StartCoroutine(pool.SpawnChain());
		Assert.Equal(new Vector3(-60, 0, 0), pool.zL[0].transform.position);
		Assert.Equal(new Vector3(60, 0, 0), pool.cR[0].transform.position);
		Assert.Equal(new Vector3(62, 0, 0), pool.coinss[0].transform.position);
		Assert.Equal(new Vector3(-62, 0, 0), pool.flyers[0].transform.position);
		Assert.Equal(new Vector3(60, 0, 0), pool.chains[0].transform.position);
		// A chainsaw spawn also shows a jump sign at JumpArea.
		Assert.Equal(At("JumpArea"), pool.jumps[0].transform.position);
		Assert.True(pool.zL[0].activeSelf && pool.chains[0].activeSelf && pool.jumps[0].activeSelf);
		pool.StartCoroutine(pool.SpawnTank());
		// A tank spawn shows a watch-out sign first. The tank is still off at 0.98 seconds and
		// stands at x -60 after 1.02 seconds.
		Assert.True(pool.watchOuts[0].activeSelf);
		Game.Wait(0.98f);
		Assert.False(pool.tanks[0].activeSelf);
		Game.Wait(0.04f);
		Assert.Equal(new Vector3(-60, 0, 0), pool.tanks[0].transform.position);
		pool.StartCoroutine(pool.SpawnCycle());
		// The cycle pool's first copy is live after 1.02 seconds and a second after another
		// second.
		Game.Wait(1.02f);
		Assert.True(pool.cycles[0].activeSelf);
		Game.Wait(1f);
		Assert.True(pool.cycles[1].activeSelf);
	}

	[Fact]
	public void ScoreCheckSetsPaceAndRangeByLevelAndScore()
	{
		Pool pool = InGame();
		pool.enabled = false;
		foreach (var (level, score, wait, range) in new[] { (1, 50, 1f, 6), (1, 150, 1f, 6), (1, 250, .7f, 6), (1, 800, .5f, 6), (1, 1100, .5f, 7),
			(1, 1400, .5f, 13), (2, 50, .8f, 6), (2, 250, .6f, 6), (2, 800, .5f, 6), (2, 1400, .5f, 13), (3, 1500, .5f, 6), (3, 1600, .4f, 13), (5, 1100, .5f, 7) })
		{
			pool.curLevel = level;
			ScoreScript.score = score;
			pool.StartCoroutine(pool.ScoreCheck());
			Game.Wait(2.02f);
			Assert.Equal((wait, range), (pool.wait, pool.rangeValue));
		}
	}

	[Fact]
	public void FullPoolsSpawnNothing()
	{
		Pool pool = InGame();
		pool.enabled = false;
		// Puts every left zombie, the first seven left civilians and the first eighteen coins
		// active at y 50, clear of the spawn height y 0.
		foreach (GameObject g in pool.zL.Concat(pool.cL.Take(7)).Concat(pool.coinss.Take(18))) Put(g, 0, 50);
		pool.StartCoroutine(pool.SpawnzL());
		pool.StartCoroutine(pool.SpawncL());
		pool.SpawnCoin();
		Assert.DoesNotContain(pool.zL.Concat(pool.cL).Concat(pool.coinss), g => g.transform.position.y == 0);
		// cL[7] and coinss[18] are still free, yet the spawns are expected to leave them off, so
		// seven busy civilians or eighteen busy coins already block a spawn.
		Assert.False(pool.cL[7].activeSelf || pool.coinss[18].activeSelf);
		Put(pool.cL[7], 0, 50);
		foreach (GameObject g in Pool.enemyBullets) Put(g, 0, 50);
		Pool.Shoot(pool.left1.transform);
		// With every enemy bullet busy, Shoot moves none to x -60.
		Assert.DoesNotContain(Pool.enemyBullets, g => g.transform.position.x == -60);
	}

	[Fact]
	public void ShotsScoreOnZombiesAndFlyersAndCostOnCivilians()
	{
		Pool pool = InGame();
		pool.enabled = false;
		// A zombie placed at x -6 meets a left shot. After 0.1 seconds it scores 10 and one zombie
		// kill, and its death and points effects are gone 0.5 seconds later.
		Put(pool.zL[0], -6);
		Game.Tap("Left");
		Game.Wait(0.1f);
		Assert.False(pool.zL[0].activeSelf);
		Assert.Equal((10, 1), (ScoreScript.score, ScoreScript.zomKilled));
		Assert.Equal(1, Live("ZombieDeath(Clone)"));
		Assert.Equal(1, Live("Points10(Clone)"));
		Game.Wait(0.5f);
		Assert.Equal(0, Live("ZombieDeath(Clone)") + Live("Points10(Clone)"));
		Put(pool.flyers[0], -6);
		Game.Tap("Left");
		Game.Wait(0.1f);
		// A flyer kill adds 10 to the score but leaves zomKilled at 1.
		Assert.Equal((20, 1), (ScoreScript.score, ScoreScript.zomKilled));
		Assert.Equal(1, Live("FlyerDeath(Clone)"));
		ScoreScript.score = 100;
		Put(pool.cL[0], -6);
		Game.Tap("Left");
		Game.Wait(0.1f);
		// Shooting a civilian takes 50 from the score, 100 to 50, and counts one civilian killed.
		Assert.Equal((50, 1), (ScoreScript.score, ScoreScript.civKilled));
		Assert.Equal((1, 1), (Live("CivDeath(Clone)"), Live("PointsNeg50(Clone)")));
	}

	[Fact]
	public void ThePlayerRescuesCiviliansAndCollectsCoins()
	{
		Pool pool = InGame();
		pool.enabled = false;
		// A civilian and a coin placed at x 3 reach the player within 0.2 seconds. Together they
		// raise the score to 60, count one rescue and one coin, and show one Points50 effect.
		Put(pool.cR[0], 3);
		Put(pool.coinss[0], 3, 0.5f);
		Game.Wait(0.2f);
		Assert.Equal((60, 1, 1, 1), (ScoreScript.score, ScoreScript.civSaved, ScoreScript.coins, ScoreScript.totalCoins));
		Assert.False(pool.cR[0].activeSelf || pool.coinss[0].activeSelf);
		Assert.Equal(1, Live("Points50(Clone)"));
	}

	[Fact]
	public void ChainsawSwallowsShotsAndTheTankTakesFortyHitsAndFires()
	{
		Pool pool = InGame();
		pool.enabled = false;
		Put(pool.chains[0], 6);
		Game.Tap("Right");
		Game.Wait(0.1f);
		// A chainsaw at x 6 absorbs the right shot: it stays active, no shot remains live and
		// nothing is scored.
		Assert.True(pool.chains[0].activeSelf);
		Assert.Equal(0, Live("RightShot(Clone)") + ScoreScript.score);
		pool.chains[0].active = false;
		GameObject tank = pool.tanks[0];
		Put(tank, 6);
		Game.Tap("Right");
		Game.Wait(0.2f);
		// One right tap at the tank scores 10 and leaves its health at 38.
		Assert.Equal((10, 38), (ScoreScript.score, tank.GetComponent<TankTrigger>().health));
		Game.Wait(1.8f);
		GameObject fired = Pool.enemyBullets.Single(g => g.activeSelf);
		// About two seconds in, the tank has fired exactly one enemy bullet, from x 7.
		Assert.Equal(7, fired.transform.position.x);
		tank.GetComponent<TankTrigger>().health = 1;
		Pool.spawning = true;
		Game.Tap("Right");
		Game.Wait(0.2f);
		Assert.False(tank.activeSelf);
		// The killing shot switches the tank off, counts one boss, resets its health to 40 for
		// reuse and clears Pool.spawning, which was set just before.
		Assert.Equal((1, 40), (ScoreScript.bossKilled, tank.GetComponent<TankTrigger>().health));
		Assert.False(Pool.spawning);
		Assert.Equal(1, Live("TankDeath(Clone)"));
	}

	[Fact]
	public void DetectorsAndWallsSwitchOffWhatLeaves()
	{
		Pool pool = InGame();
		pool.enabled = false;
		// A right zombie and civilian at x -66 and a coin at x -73 are switched off within 0.2
		// seconds. The zombie and civilian show death effects, and the score does not change.
		Put(pool.zR[0], -66);
		Put(pool.cR[0], -66, 0.5f);
		Put(pool.coinss[0], -73);
		Game.Wait(0.2f);
		Assert.False(pool.zR[0].activeSelf || pool.cR[0].activeSelf || pool.coinss[0].activeSelf);
		Assert.Equal(1, Live("ZombieDeath(Clone)"));
		Assert.Equal(1, Live("CivDeath(Clone)"));
		Assert.Equal(0, ScoreScript.score);
	}

	[Fact]
	public void ZombieBreaksThePlayerAndDieEndsTheRun()
	{
		Pool pool = InGame();
		pool.enabled = false;
		ScoreScript.score = 70;
		ScoreScript.hiScore = 50;
		GameObject player = Get("PlayerPrefab(Clone)");
		// A right zombie at x 1.5 reaches the player within 0.04 seconds and ends the run.
		Put(pool.zR[0], 1.5f);
		Game.Wait(0.04f);
		Assert.Equal(new Vector3(-34, 23, -30), At("coverObject"));
		Assert.Equal(new Vector3(0, 10, -25), At("gameOver"));
		Assert.Equal(new Vector3(0, 1, -25), At("Buttons"));
		Assert.Equal(30, At("Controls").z);
		// hiScore rises from 50 to 70 because the score, 70, beats it.
		Assert.Equal(70, ScoreScript.hiScore);
		// The head's rigidbody stops being kinematic and the gun's clip is cleared.
		Assert.False(Get("PlayerHead").rigidbody.isKinematic);
		Assert.Null(Get("PlayerGun").animation.clip);
		Game.Wait(0.96f);
		// The player is still active 1.0 seconds after the hit and is off, head included, by 1.04
		// seconds.
		Assert.True(player.activeSelf);
		Game.Wait(0.04f);
		Assert.False(player.activeSelf || Get("PlayerHead").activeSelf);
		ScoreScript.score = 60;
		player.SetActiveRecursively(true);
		Put(pool.zR[1], 1.5f);
		Game.Wait(0.04f);
		// A second death with score 60 leaves hiScore at 70, so it only ever rises.
		Assert.Equal(70, ScoreScript.hiScore);
	}

	[Fact]
	public void TextsShowScoreCoinsAndFrameRate()
	{
		InGame();
		ScoreScript.score = 40;
		ScoreScript.coins = 12;
		Game.Wait(0.02f);
		Assert.Equal("40", Get("Score").guiText.text);
		Assert.Equal("12", Get("Coins").guiText.text);
		ScoreScript.score = -20;
		Game.Wait(0.04f);
		// A negative score is clamped to 0 within 0.04 seconds, and the text follows.
		Assert.Equal(0, ScoreScript.score);
		Assert.Equal("0", Get("Score").guiText.text);
		Game.Wait(0.5f);
		// The frame-rate text shows two decimals.
		Assert.Equal("50.00", Get("FPS").guiText.text);
		// An FPS component on an object with nothing else added is expected to disable itself
		// after one frame.
		FPS bare = new GameObject("Bare").AddComponent<FPS>();
		Game.Wait(0.02f);
		Assert.False(bare.enabled);
	}

	[Fact]
	public void SavedProgressComesBackInANewRun()
	{
		ScoreScript.totalCoins = 120;
		ScoreScript.zomKilled = 130;
		ScoreScript.magicianBought = 1;
		GameObject.Find("ScoreBox(Clone)").SendMessage("ScoreSave");
		ScoreScript.totalCoins = ScoreScript.zomKilled = ScoreScript.magicianBought = ScoreScript.achievement1 = 0;
		// Reassigning the path drops PlayerPrefs' cached dictionary, so Game.Start rereads the
		// saved file.
		PlayerPrefs.path = PlayerPrefs.path;
		Game.Start();
		Assert.Equal((120, 130, 1), (ScoreScript.totalCoins, ScoreScript.zomKilled, ScoreScript.magicianBought));
		// zomKilled 130 reaches achievement1's threshold of 100, and totalCoins 120 reaches
		// achievement9's threshold of 100.
		Assert.Equal((1, 1), (ScoreScript.achievement1, ScoreScript.achievement9));
	}
}
