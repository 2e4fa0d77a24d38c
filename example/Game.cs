// Plays the part of the engine's player and of the scene files: builds the prefabs with blank placeholder
// art, the menu (scene 0) and the game (scene 1), runs frames of 0.02 s and turns taps into touches.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Everything here is built from code: Start registers the prefab builder and both scene builders
/// with the engine and loads the menu, and the other public methods then drive play one command at
/// a time.
/// </summary>
public static class Game
{
	/// <summary>
	/// These prefabs are made once in Prefabs and shared by both scene builders. They are held
	/// outside every scene, so scenes reference them or copy them.
	/// </summary>
	static GameObject scoreBox, player, leftShot, rightShot, background;
	static GameObject zombieLeft, zombieRight, civLeft, civRight, coin, flyer, chainsaw, tank, cycle, enemyShot;
	static GameObject zombieDeath, civDeath, tankDeath, flyerDeath, points10, points50, pointsNeg50, jumpSign, watchOutSign;

	public static void Start()
	{
		// Reset comes first so that a second Start clears the old scene, coroutines, pending
		// destroys and touches before the prefabs are rebuilt.
		Engine.Reset();
		// Prefabs must be built inside Assets, or they would join the scene and be awoken and
		// updated like live objects.
		Engine.Assets(Prefabs);
		Engine.scenes[0] = Menu;
		Engine.scenes[1] = Level;
		// Load runs the menu builder and then Awake on its behaviours. Start and Update wait for
		// the first Frame.
		Engine.Load(0);
	}

	/// <summary>
	/// A scene object; with a collider where the scripts touch or tap it.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, GameObject parent = null, int layer = 0, bool collider = false)
	{
		var g = new GameObject(name);
		g.layer = layer;
		// The parent is set before localPosition, so x, y and z are taken relative to the parent.
		// For example, a tile at local (5, 5) under Tiles at (195, -15) ends up at (200, -10).
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(x, y, z);
		if (collider) g.AddComponent<Collider>();
		return g;
	}

	static GameObject Button(string name, float x, float y, float z = 0, GameObject parent = null)
	{
		return Make(name, x, y, z, parent, 0, true);
	}

	/// <summary>
	/// Adds a component and gives each unassigned public Material and AudioClip field a blank one named
	/// after the field, as the scene's saved references would.
	/// </summary>
	static T Add<T>(GameObject g) where T : Component
	{
		T c = g.AddComponent<T>();
		// Only fields still null after AddComponent are filled, so a value set in the component's
		// own initialiser is kept, and fields of other types are left alone. spawnplayer's
		// pausedTex, for one, becomes a Material named pausedTex, which Level then puts on the
		// pause button.
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.GetValue(c) == null))
		{
			if (f.FieldType == typeof(Material)) f.SetValue(c, new Material(f.Name));
			else if (f.FieldType == typeof(AudioClip)) f.SetValue(c, new AudioClip(f.Name));
		}
		return c;
	}

	static GameObject Paint(GameObject g)
	{
		// The material takes the object's name, so Show can tell which placeholder art an object
		// carries.
		g.AddComponent<Renderer>().material = new Material(g.name);
		return g;
	}

	static GameObject Part(string name, float x, float y, GameObject parent)
	{
		// Parts sit under the player with no collider of their own, so only the player's box meets
		// triggers.
		GameObject g = Make(name, x, y, 0, parent);
		g.AddComponent<Rigidbody>();
		return g;
	}

	static GameObject Mover(string name, int layer, bool isLeft = false, bool isRight = false)
	{
		// Every mover has a collider and a MovementScript. Only isLeft and isRight are set here,
		// so callers set isCoin, isFly, isChain or isCycle on the returned object afterwards.
		GameObject g = Make(name, 0, 0, 0, null, layer, true);
		MovementScript m = g.AddComponent<MovementScript>();
		m.isLeft = isLeft;
		m.isRight = isRight;
		return g;
	}

	static void Prefabs()
	{
		// The player is on layer 10 with a collider. Its parts share its root, so the engine never
		// pairs them with the player's own box.
		player = Make("PlayerPrefab", 0, 0, 0, null, 10, true);
		Add<PlayerCollision>(player);
		player.AddComponent<Animation>();
		GameObject head = Paint(Part("PlayerHead", 0, 1, player));
		GameObject torso = Paint(Part("PlayerTorso", 0, 0, player));
		GameObject gun = Paint(Part("PlayerGun", 0.5f, 0, player));
		gun.AddComponent<Animation>();
		GameObject leg1 = Paint(Part("PlayerLeg1", -0.2f, -1, player));
		GameObject leg2 = Paint(Part("PlayerLeg2", 0.2f, -1, player));
		GameObject emitter = Paint(Part("Emitter", 0.5f, 0.3f, player));
		// ShotLeft and ShotRight get neither art nor collider. They only mark points 1.5 units to
		// either side of the player.
		Part("ShotLeft", -1.5f, 0, player);
		Part("ShotRight", 1.5f, 0, player);
		leftShot = Paint(Mover("LeftShot", 8, false, true));
		rightShot = Paint(Mover("RightShot", 8, true));
		background = Paint(Make("Background", 0, 0, 0));

		// ScoreScript is handed the player parts, both shots and the background so it can repaint
		// them with the chosen materials. These references point into the prefabs, not into scene
		// copies.
		scoreBox = Make("ScoreBox", 0, 0, 0);
		ScoreScript s = Add<ScoreScript>(scoreBox);
		s.playerHead = head.transform;
		s.playerTorso = torso.transform;
		s.playerGun = gun.transform;
		s.playerLeg1 = leg1.transform;
		s.playerLeg2 = leg2.transform;
		s.playerEmitter = emitter.transform;
		s.projectile = leftShot.transform;
		s.projectile2 = rightShot.transform;
		s.background = background.transform;

		// Zombies go on layer 9, civilians on 12, chainsaw and cycle on 18, the tank on 20, enemy
		// shots on 17 and player shots on 8. Left and right variants differ only in name and
		// direction flag.
		zombieLeft = Mover("ZombieLeft", 9, true);
		zombieRight = Mover("ZombieRight", 9, false, true);
		Add<ZombieCollision>(zombieLeft);
		Add<ZombieCollision>(zombieRight);
		civLeft = Mover("CivLeft", 12, true);
		civRight = Mover("CivRight", 12, false, true);
		Add<CivTrigger>(civLeft);
		Add<CivTrigger>(civRight);
		coin = Mover("Coin", 0);
		coin.GetComponent<MovementScript>().isCoin = true;
		Add<CoinTrigger>(coin);
		flyer = Mover("Flyer", 9);
		flyer.GetComponent<MovementScript>().isFly = true;
		Add<flyerDeath>(flyer);
		chainsaw = Mover("Chainsaw", 18);
		chainsaw.GetComponent<MovementScript>().isChain = true;
		Add<chainTrigger>(chainsaw);
		cycle = Mover("Cycle", 18);
		cycle.GetComponent<MovementScript>().isCycle = true;
		// The tank has no MovementScript. Its launcher and gun are children at (1, 1) and (1, 0)
		// from it, so they follow its position.
		tank = Make("Tank", 0, 0, 0, null, 20, true);
		TankTrigger t = Add<TankTrigger>(tank);
		t.launcher = Make("launcher", 1, 1, 0, tank).transform;
		t.tankGun = Make("tankGun", 1, 0, 0, tank).transform;
		enemyShot = Mover("EnemyShot", 17);
		// Each effect carries only a DeathKill. Pool receives them all in Level.
		zombieDeath = Effect("ZombieDeath");
		civDeath = Effect("CivDeath");
		tankDeath = Effect("TankDeath");
		flyerDeath = Effect("FlyerDeath");
		points10 = Effect("Points10");
		points50 = Effect("Points50");
		pointsNeg50 = Effect("PointsNeg50");
		jumpSign = Effect("JumpSign");
		watchOutSign = Effect("WatchOut");
	}

	static GameObject Effect(string name)
	{
		GameObject g = Make(name, 0, 0, 0);
		g.AddComponent<DeathKill>();
		return g;
	}

	/// <summary>
	/// The fade object, with the two texts that it hides and shows.
	/// </summary>
	static void FadeObject(GameObject hi, GameObject coins)
	{
		// Both scene builders call this, and later lookups fetch the fade by the name Fade with
		// GameObject.Find, which returns the first active match. The GUITexture is added here
		// because MenuScript reads it through guiTexture.
		GameObject g = Make("Fade", 0, 0, 0);
		g.AddComponent<GUITexture>();
		g.AddComponent<Fade>();
		FadeScript f = g.AddComponent<FadeScript>();
		f.hi = hi;
		f.coin = coins;
	}

	static GameObject Text<T>(string name) where T : Component
	{
		GameObject g = Make(name, 0, 0, 0);
		// The GUIText goes on first, so the script's object already has its text when the scene's
		// Awake pass runs.
		g.AddComponent<GUIText>();
		Add<T>(g);
		return g;
	}

	static void Menu()
	{
		// The menu camera stands at z -50 and the level camera at -35. Tap measures screen points
		// from whichever camera is main.
		Make("Main Camera", 0, 1, -50).AddComponent<Camera>();
		Make("Manage", 0, 0, 0).AddComponent<Manage>().scorebox = scoreBox.transform;
		GameObject hi = Text<HiScoreGui>("HiScore");
		hi.GetComponent<HiScoreGui>().isHiScore = true;
		GameObject coins = Text<HiScoreGui>("Coins");
		coins.GetComponent<HiScoreGui>().isCoins = true;
		FadeObject(hi, coins);

		GameObject menu = Make("Menu", 0, 0, 0);
		// The menu music counts as already playing from the start.
		menu.AddComponent<AudioSource>().isPlaying = true;
		MenuScript m = Add<MenuScript>(menu);
		// Find succeeds here because FadeObject has just put an active Fade into this scene.
		m.fadeObject = GameObject.Find("Fade").guiTexture;

		Button("Play", 0, 5);
		Button("Extras", 0, 2);
		Button("Shop", 0, -1);
		Button("Quit", 0, -4);

		// The extras page sits at x -100, away from the main buttons near x 0. Several scenes have
		// a button named Back, and Named picks the one nearest the camera in x, so the camera must
		// be moved to a page before its buttons can be tapped.
		Button("Reset", -100, 4);
		Button("Achievements", -100, 0);
		Button("Back", -100, -4);

		string[] characters = { "SomeKid", "Soldier", "Ninja", "Archer", "Magician", "Monkey", "Pirate", "Chicken" };
		// Select buttons are S plus a character name, placed 2 apart from x 88. For example,
		// SNinja (index 2) sits at x 92.
		for (int i = 0; i < 8; i++) Button("S" + characters[i], 88 + 2 * i, 8);
		Button("SCity1", 106, 8);
		Button("SBeach1", 108, 8);
		string[] items = { "Soldier", "Ninja", "Archer", "Magician", "Monkey", "Pirate", "Chicken", "Beach", "City" };
		// Buy buttons B...1 run on a row at y -8. Each gets an x marker with its Animation
		// disabled, stored by reflection in MenuScript's x1 to x9, so those public fields must
		// exist. For example, BCity1 (i = 8) sits at x 104 with marker x9.
		for (int i = 0; i < 9; i++)
		{
			Button("B" + items[i] + "1", 88 + 2 * i, -8);
			GameObject x = Make("x" + (i + 1), 88 + 2 * i, -10, 5);
			x.AddComponent<Animation>().enabled = false;
			typeof(MenuScript).GetField("x" + (i + 1)).SetValue(m, x.transform);
		}
		Button("Wall", 110, 0);
		Button("Back", 100, -12);
		// There is one model per character plus Beach and City, each stored in the MenuScript
		// field named after it plus g, such as Ninjag. All start at (100, 0, 20).
		foreach (string model in characters.Concat(new[] { "Beach", "City" }))
			typeof(MenuScript).GetField(model + "g").SetValue(m, Make(model + "g", 100, 0, 20).transform);
		// Only SomeKidg is moved into view, and it becomes the starting temp.
		m.SomeKidg.position = new Vector3(80, 3.5f, -15);
		m.temp = m.SomeKidg;
		m.free = Make("free", 100, 0, 20).transform;

		Button("Backyard", 190, 10);
		Button("Beach", 200, 10);
		Button("City", 210, 10);
		GameObject grid = Make("Tiles", 195, -15, 0);
		// The tiles run four to a row, 10 apart, relative to the Tiles parent. For example, i = 5
		// gives SMonkey1 at local (5, 5).
		for (int i = 0; i < 8; i++) Button("S" + characters[i] + "1", -5 + 10 * (i % 4), 15 - 10 * (i / 4), 0, grid);
		// BOX starts on the first tile's spot, one unit behind it in z.
		m.BOX = Make("BOX", -5, 15, 1, grid).transform;
		Button("Back", 200, -14);

		AchieveUnlock unlock = Make("Unlocker", 300, 0, 0).AddComponent<AchieveUnlock>();
		// The twelve achievements are laid out in two rows of six, 2 apart from x 290. Each
		// Achieve button sits at z 5 and its Lock at z 0 on the same x and y, so their boxes never
		// overlap. For example, i = 7 gives x 292, y 2.
		for (int i = 0; i < 12; i++)
		{
			Button("Achieve" + (i + 1), 290 + 2 * (i % 6), 6 - 4 * (i / 6), 5);
			// Each Lock button's transform goes into AchieveUnlock's field lock1 to lock12 by
			// reflection.
			typeof(AchieveUnlock).GetField("lock" + (i + 1)).SetValue(unlock, Button("Lock" + (i + 1), 290 + 2 * (i % 6), 6 - 4 * (i / 6)).transform);
		}
		m.preview = Paint(Make("Preview", 310, 0, 0)).transform;
		Button("Back", 300, -10);
	}

	static void Level()
	{
		GameObject camera = Make("Main Camera", 0, 1, -35);
		camera.AddComponent<Camera>();
		camera.AddComponent<cameramove>();
		GameObject coins = Text<HiScoreGui>("Coins");
		coins.GetComponent<HiScoreGui>().isCoins = true;
		// In the level, the fade works on the Score text instead of a hi-score text.
		FadeObject(Text<ScoreGui>("Score"), coins);
		Text<FPS>("FPS");
		Make("BackgroundSpawner", 0, 0, 10).AddComponent<spawnbackground>().background1 = background.transform;

		GameObject controls = Make("Controls", 0, 0, 0);
		Button("Jump", 0, -8, 1, controls);
		Button("Left", -10, -8, 1, controls);
		Button("Right", 10, -8, 1, controls);
		// Pause is a painted button, so its placeholder material can be swapped for spawnplayer's
		// pausedTex further down.
		GameObject pause = Paint(Button("Pause", 15, 12, 1, controls));
		GameObject panel = Make("Buttons", 0, 1, 20);
		Button("Retry", -5, 0, 0, panel);
		Button("Home", 5, 0, 0, panel);

		GameObject spawner = Make("PlayerSpawner", 0, 0, 0);
		spawner.AddComponent<AudioSource>();
		// spawnplayer is given the player and shot prefabs along with scene objects. Add has
		// already filled its unset materials and clips when pausedTex is read from it.
		spawnplayer s = Add<spawnplayer>(spawner);
		s.player = player.transform;
		s.projectile = leftShot;
		s.projectile2 = rightShot;
		s.button = panel.transform;
		s.pausebutton = pause.transform;
		pause.renderer.material = s.pausedTex;
		s.coverObject = Make("coverObject", -34, 23, 40).transform;
		s.gameOver = Make("gameOver", 0, 10, 40).transform;
		// The menu's Fade was killed by the load, so this Find returns the Fade made in this
		// scene.
		s.fadeObject = GameObject.Find("Fade").transform;
		s.controlButtons = controls.transform;

		tutorial t = Make("tutorial", 0, 0, 0).AddComponent<tutorial>();
		t.tap1 = Make("tap1", -20, 2, 20).transform;
		t.tap2 = Make("tap2", 20, 2, 20).transform;
		t.tap3 = Make("tap3", 0, 2, 20).transform;

		GameObject box = Make("ScriptBox", 0, 100, 0);
		box.AddComponent<AudioSource>();
		Pool p = Add<Pool>(box);
		p.audio1 = box;
		p.zLeft = zombieLeft;
		p.zRight = zombieRight;
		p.cLeft = civLeft;
		p.cRight = civRight;
		p.coin = coin;
		p.zFly = flyer;
		p.zChain = chainsaw;
		p.zTank = tank;
		p.zCycle = cycle;
		p.zDeath = zombieDeath;
		p.cDeath = civDeath;
		p.points10 = points10;
		p.points50 = points50;
		p.pointsNeg50 = pointsNeg50;
		p.tankDeath = tankDeath;
		p.enemyBullet = enemyShot;
		p.flyDeath = flyerDeath;
		p.jump = jumpSign;
		p.watchOut = watchOutSign;
		// The spawn points sit two units apart on each side, inside the detectors at 70 and the
		// walls at 75.
		p.left1 = Make("left1", -60, 0, 0);
		p.left2 = Make("left2", -62, 0, 0);
		p.right1 = Make("right1", 60, 0, 0);
		p.right2 = Make("right2", 62, 0, 0);
		p.jumpArea = Make("JumpArea", 0, 6, 0).transform;
		p.watchOutArea = Make("WatchOutArea", -6, 6, 0).transform;

		// Detectors are on layer 13 with isInvis set. The walls are on layer 0 without it.
		Make("DetectorLeft", -70, 0, 0, null, 13, true).AddComponent<TriggerScript>().isInvis = true;
		Make("DetectorRight", 70, 0, 0, null, 13, true).AddComponent<TriggerScript>().isInvis = true;
		Make("WallLeft", -75, 0, 0, null, 0, true).AddComponent<TriggerScript>();
		Make("WallRight", 75, 0, 0, null, 0, true).AddComponent<TriggerScript>();
	}

	/// <summary>
	/// Of the scene's objects of that name, the live one nearest the camera in x, else any.
	/// </summary>
	public static GameObject Named(string name, bool live = true)
	{
		// This needs an active camera to read its x. Active objects sort before inactive ones,
		// then by x distance from the camera. With Back buttons at x -100, 100, 200 and 300 and
		// the camera at x 190, the one at 200 wins.
		float x = Camera.main.transform.position.x;
		return Engine.objects.Where(g => g.name == name && (g.activeSelf || !live))
			.OrderBy(g => !g.activeSelf).ThenBy(g => Math.Abs(g.transform.position.x - x)).FirstOrDefault();
	}

	/// <summary>
	/// A frame with a touch Began at the object's screen point, then a frame with it Ended.
	/// </summary>
	public static bool Tap(string name)
	{
		GameObject g = Named(name);
		if (g == null) return false;
		// The screen point is the object's offset from the camera in x and y, so a ray from that
		// point comes back to the object.
		Vector3 at = g.transform.position - Camera.main.transform.position;
		foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended })
		{
			Engine.touches = new[] { new Touch { phase = phase, position = new Vector2(at.x, at.y) } };
			// Each phase gets its own 0.02 s frame, so every tap advances game time by two frames.
			Engine.Frame(0.02f);
		}
		// Touches are cleared so that later frames, such as those run by Wait, see no touch.
		Engine.touches = new Touch[0];
		return true;
	}

	public static void Wait(float seconds)
	{
		// Seconds are rounded to whole frames, and the loop stops early once the game quits. For
		// example, wait 1 runs 50 frames, while 0.01 gives 0.5, which rounds to even and runs
		// none; negative values also run none.
		for (int i = (int)Math.Round(seconds / 0.02f); i > 0 && !Engine.quit; i--) Engine.Frame(0.02f);
	}

	public static string Show(string name)
	{
		// Inactive objects count here too, so hidden panels can be inspected.
		GameObject g = Named(name, false);
		if (g == null) return "no object named " + name;
		string line = name + ": active " + g.activeSelf + ", position " + g.transform.position;
		// Reading material may swap in a copy owned by this renderer, with the same name and
		// scale, so the printed values are unchanged.
		if (g.renderer) line += ", material " + (g.renderer.material ? g.renderer.material.name + " (scale x " + g.renderer.material.mainTextureScale.x + ")" : "none");
		if (g.animation) line += ", animation " + (g.animation.clip ?? "none") + (g.animation.enabled ? " (enabled)" : " (disabled)");
		if (g.guiText) line += ", text " + g.guiText.text;
		// Alpha is printed with two decimals in the invariant culture, so 0.5 shows as 0.50.
		if (g.guiTexture) line += ", alpha " + g.guiTexture.color.a.ToString("F2", CultureInfo.InvariantCulture);
		return line;
	}

	public static string Status()
	{
		// Every figure comes from ScoreScript's static fields, which neither scene loads nor
		// Engine.Reset clear.
		return "level " + Application.loadedLevel + " | camera " + (Camera.main ? Camera.main.transform.position.ToString() : "none")
			+ " | score " + ScoreScript.score + " hiScore " + ScoreScript.hiScore + " coins " + ScoreScript.coins
			+ " totalCoins " + ScoreScript.totalCoins + " civKilled " + ScoreScript.civKilled + " civSaved " + ScoreScript.civSaved
			+ " zomKilled " + ScoreScript.zomKilled + " bossKilled " + ScoreScript.bossKilled
			+ " shotsFired " + ScoreScript.shotsFired + " totalShots " + ScoreScript.totalShots;
	}

	/// <summary>
	/// Runs one typed command: tap NAME, wait SECONDS or show NAME; the status line follows.
	/// </summary>
	public static string Command(string line)
	{
		// The line is split at the first space only, so "tap Main Camera" gives the argument "Main
		// Camera".
		string[] words = line.Trim().Split(new[] { ' ' }, 2);
		string argument = words.Length > 1 ? words[1].Trim() : "";
		float seconds;
		// A tap that finds its object falls through to the plain status line. A missing argument
		// or an unreadable number ends in the unknown-command reply.
		if (words[0] == "tap" && argument != "")
		{
			if (!Tap(argument)) return "no live object named " + argument + "\n" + Status();
		}
		else if (words[0] == "wait" && float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
			Wait(seconds);
		else if (words[0] == "show" && argument != "")
			return Show(argument) + "\n" + Status();
		else
			return "unknown command: " + line + " (tap NAME, wait SECONDS, show NAME)\n" + Status();
		return Status();
	}
}
