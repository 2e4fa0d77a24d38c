/*
 * xUnit tests of SpawnScript and CollisionScript on a scene of their own. Load fills Engine.Assets
 * with prefabs, and sets scene 2 as a spawner with spawn points at x -40 and 40. It then loads
 * that scene. Each prefab has a Collider, a CollisionScript whose flags set its role, and a child
 * Part with a Rigidbody. The tests then let the spawner run, call its ScoreCheck, or place prefab
 * pairs on one spot and read the counters, the objects destroyed, and the effect copies.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The earlier spawner's scripts are in no scene of the example, so these tests load a small scene of
/// their own, with SpawnScript, its prefabs and a plain layer-8 shot.
/// </summary>
public class SpawnScriptTests : Scene
{
	/// <summary>
	/// Load reassigns these each time it runs.
	/// </summary>
	static GameObject sound, points, coins, zombie, tester, civilian, chain, flyer, coin, chest, cycle, tank, enemyShot, player, shot, bullet, wall;

	static GameObject Prefab(string name, int layer, System.Action<CollisionScript> flags)
	{
		var g = new GameObject(name) { layer = layer };
		g.AddComponent<Collider>();
		CollisionScript c = g.AddComponent<CollisionScript>();
		flags(c);
		c.pAudio = sound;
		// Every prefab points its effects at the same Points and Coins objects, so effects are
		// counted as Points(Clone) and Coins(Clone).
		c.points10 = c.points50 = c.pointsN50 = points.transform;
		c.coins = coins.transform;
		var part = new GameObject("Part");
		// The child Part lets a test see pieces released from their rigidbody and later destroyed.
		part.transform.parent = g.transform;
		part.AddComponent<Rigidbody>();
		return g;
	}

	static SpawnScript Load()
	{
		Engine.Assets(() =>
		{
			sound = new GameObject("Sound");
			sound.AddComponent<AudioSource>();
			points = new GameObject("Points");
			coins = new GameObject("Coins");
			zombie = Prefab("Zombie", 9, c => c.isZombie = true);
			tester = Prefab("Tester", 9, c => c.isZombie = c.isTester = true);
			civilian = Prefab("Civilian", 12, c => c.isCivilian = true);
			chain = Prefab("Chainsaw", 18, c => c.isChain = true);
			flyer = Prefab("Flyer", 9, c => c.isZombie = true);
			coin = Prefab("Coin", 0, c => c.isCoin = true);
			chest = Prefab("Chest", 0, c => c.isChest = true);
			// The chest also moves on its own; see the last check of the collision test.
			chest.AddComponent<MovementScript>().isChest = true;
			cycle = Prefab("Cycle", 18, c => { });
			player = Prefab("Player", 10, c => c.isPlayer = true);
			bullet = Prefab("Bullet", 8, c => c.isBullet = true);
			wall = Prefab("Wall", 13, c => c.isInvisWall = true);
			enemyShot = new GameObject("EnemyShot") { layer = 17 };
			tank = Prefab("Tank", 20, c => c.isTank = true);
			TankScript t = tank.AddComponent<TankScript>();
			t.bullet = enemyShot.transform;
			(t.tankGun = new GameObject("tankGun").transform).parent = tank.transform;
			(t.launcher = new GameObject("launcher").transform).parent = tank.transform;
			// The launcher sits 2 above the tank, which is one of the heights the fired shots are
			// checked against.
			t.launcher.localPosition = new Vector3(0, 2, 0);
			t.tankGun.gameObject.AddComponent<Rigidbody>();
			t.launcher.gameObject.AddComponent<Rigidbody>();
			shot = new GameObject("Shot") { layer = 8 };
			shot.AddComponent<Collider>();
		});
		Engine.scenes[2] = () =>
		{
			new GameObject("Jump").transform.position = new Vector3(20, 9, 25);
			SpawnScript s = new GameObject("Spawner").AddComponent<SpawnScript>();
			s.zombieLeft = s.zombieRight = zombie.transform;
			s.civLeft = s.civRight = civilian.transform;
			s.zombieChain = chain.transform;
			s.zombieFly = flyer.transform;
			s.coin = coin.transform;
			s.chest = chest.transform;
			s.cycle = cycle.transform;
			s.zombieTank = tank.transform;
			s.spawnLeft1 = new GameObject("left1").transform;
			s.spawnRight2 = new GameObject("right2").transform;
			s.spawnLeft3 = new GameObject("left3").transform;
			s.spawnRight4 = new GameObject("right4").transform;
			// Both left points stand at x -40 and both right points at x 40.
			s.spawnLeft1.position = s.spawnLeft3.position = new Vector3(-40, 0, 0);
			s.spawnRight2.position = s.spawnRight4.position = new Vector3(40, 0, 0);
		};
		Engine.Load(2);
		return GameObject.Find("Spawner").GetComponent<SpawnScript>();
	}

	static int Count(string name)
	{
		return Engine.objects.Count(g => g.name == name);
	}

	static GameObject Spawn(GameObject prefab, float x)
	{
		// Every copy starts at y 50, so a pair placed at the same x shares one position.
		return (GameObject)Object.Instantiate(prefab, new Vector3(x, 50, 0), Quaternion.identity);
	}

	[Fact]
	public void SpawnScriptRollsRoundsBossesHoldThemAndTheTankFires()
	{
		// A fixed seed makes the spawner's rolls repeat from run to run.
		Random.seed = 7;
		SpawnScript s = Load();
		s.checking = true;
		s.waitValue = 0.5f;
		s.randNum = 1;
		ScoreScript.score = 900;
		// With waitValue 0.5, the first zombie appears between 0.5 and 0.52 seconds in.
		Game.Wait(0.5f);
		Assert.Equal(0, Count("Zombie(Clone)"));
		Game.Wait(0.02f);
		Assert.Equal(1, Count("Zombie(Clone)"));
		s.waitValue = 0.1f;
		Game.Wait(4f);
		Assert.True(Count("Flyer(Clone)") > 0 && Count("Chainsaw(Clone)") > 0);
		// Setting randNum to 2 brings a boss round within eight seconds.
		s.randNum = 2;
		Game.Wait(8f);
		Assert.True(SpawnScript.bossBattleOn);
		Assert.Equal(1, Count("Tank(Clone)"));
		int zombies = Count("Zombie(Clone)");
		Game.Wait(2.02f);
		// During the boss round, no more zombies appear. The tank fires shots at y 2 or y 0.
		Assert.True(Count("Zombie(Clone)") <= zombies);
		Assert.True(Count("EnemyShot(Clone)") > 0);
		Assert.Contains(Engine.objects.Where(g => g.name == "EnemyShot(Clone)"), g => g.transform.position.y == 2 || g.transform.position.y == 0);
	}

	[Fact]
	public void SpawnScriptScoreCheckSetsRollRangeAndPaceFromTheScore()
	{
		SpawnScript s = Load();
		// Each score is checked at once, with no wait. 1100 gives range 25 and pace 0.45, 800
		// gives 25 and 0.5, and from 600 down the range is 30, with the pace falling by score to 1
		// at 50.
		foreach (var (score, range, wait) in new[] { (1100, 25, .45f), (800, 25, .5f), (600, 30, .6f), (400, 30, .7f), (200, 30, .8f), (50, 30, 1f) })
		{
			ScoreScript.score = score;
			s.StartCoroutine(s.ScoreCheck());
			Assert.Equal((range, wait), (s.randNum, s.waitValue));
		}
	}

	[Fact]
	public void CollisionScriptFlagsEachFollowTheirRule()
	{
		Load().enabled = false;
		// Pairs on one spot: chest and player, coin and player, civilian and player, zombie and
		// shot, tester and shot, chainsaw and shot, bullet and wall, zombie and player.
		GameObject[] pairs = { Spawn(chest, 0), Spawn(player, 0), Spawn(coin, 10), Spawn(player, 10), Spawn(civilian, 20), Spawn(player, 20),
			Spawn(zombie, 30), Spawn(shot, 30), Spawn(tester, 40), Spawn(shot, 40), Spawn(chain, 50), Spawn(shot, 50),
			Spawn(bullet, 60), Spawn(wall, 60), Spawn(zombie, 70), Spawn(player, 70) };
		GameObject part = pairs[6].transform.Cast<Transform>().First().gameObject;
		Game.Wait(0.02f);
		// After one frame, the chest and the coin together bring 11 coins and one Coins effect.
		Assert.Equal((11, 11, 1), (ScoreScript.coins, ScoreScript.totalCoins, Count("Coins(Clone)")));
		Assert.Equal((70, 1, 1), (ScoreScript.score, ScoreScript.civSaved, ScoreScript.zomKilled));
		Assert.Equal(4, Count("Points(Clone)"));
		// The collected, rescued, shot or killed objects are destroyed, while the players at 0, 10
		// and 20, the chainsaw, the wall and the zombie's Part remain.
		Assert.False(pairs[0] || pairs[2] || pairs[4] || pairs[6] || pairs[7] || pairs[8] || pairs[11] || pairs[12] || pairs[15]);
		Assert.True(pairs[1] && pairs[3] && pairs[5] && pairs[10] && pairs[13] && part);
		// The zombie's Part is released from its rigidbody and destroyed within another 0.5
		// seconds.
		Assert.False(part.rigidbody.isKinematic);
		Game.Wait(0.5f);
		Assert.False(part);

		GameObject civ = Spawn(civilian, 80);
		Spawn(shot, 80);
		Game.Wait(0.02f);
		// Shooting the civilian takes the score from 70 to 20 and counts one civilian killed.
		Assert.Equal((20, 1), (ScoreScript.score, ScoreScript.civKilled));
		Assert.False(civ);

		SpawnScript.bossBattleOn = true;
		GameObject boss = Spawn(tank, 90);
		for (int i = 0; i < 49; i++)
		{
			Spawn(shot, 90);
			Game.Wait(0.02f);
		}
		// The tank survives 49 shots, and the 50th destroys it. That raises the score from 20 to
		// 120, counts one boss and clears bossBattleOn.
		Assert.True(boss);
		Spawn(shot, 90);
		Game.Wait(0.02f);
		Assert.False(boss);
		Assert.Equal((120, 1), (ScoreScript.score, ScoreScript.bossKilled));
		Assert.False(SpawnScript.bossBattleOn);

		GameObject loose = Spawn(chest, 100);
		Game.Wait(1f);
		Assert.True(loose.activeSelf);
		// A lone chest moves from x 100 to 85 in one second.
		Assert.Equal(85, loose.transform.position.x, 3);
	}
}
