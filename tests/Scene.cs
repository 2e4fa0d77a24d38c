using System;
using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the program as the example does, on a PlayerPrefs file of its own.
/// </summary>
public abstract class Scene
{
	protected Scene()
	{
		Start("");
	}

	protected static void Start(string prefs)
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
		File.WriteAllText(PlayerPrefs.path, prefs);
		ScoreScript.score = ScoreScript.civKilled = ScoreScript.shotsFired = ScoreScript.level = 0;
		ScoreScript.myClip = null;
		SpawnScript.bossBattleOn = false;
		Game.Start();
	}

	protected static GameObject Get(string name)
	{
		return Game.Named(name, false);
	}

	protected static Vector3 At(string name)
	{
		return Get(name).transform.position;
	}

	protected static float Alpha()
	{
		return Get("Fade").guiTexture.color.a;
	}

	protected static void Screen(string button)
	{
		Game.Tap(button);
		Game.Wait(0.2f);
	}

	/// <summary>
	/// Into the game from the menu, with the character tile tapped if one is given, past the pools' warm-up
	/// and before the first spawn.
	/// </summary>
	protected static Pool InGame(string level = "Backyard", string character = null)
	{
		Screen("Play");
		if (character != null) Game.Tap(character);
		Screen(level);
		Game.Wait(0.36f);
		return Get("ScriptBox").GetComponent<Pool>();
	}

	protected static void Put(GameObject g, float x, float y = 0)
	{
		g.transform.position = new Vector3(x, y, 0);
		g.SetActiveRecursively(true);
	}

	protected static string Saved()
	{
		return File.ReadAllText(PlayerPrefs.path);
	}
}
