/*
 * Keeps the game's running score, lifetime totals, achievement flags and purchase flags in static
 * fields, together with the materials and clip chosen for the player. LoadScores, ScoreSave and
 * Reset walk the kept name list by reflection, so each name must match a public static int field.
 * ScoreSave first raises achievement flags from thresholds, then writes every kept value to
 * PlayerPrefs. SetChar and SetLevel copy the static materials onto the player's part transforms
 * and the background that this instance holds.
 */
using UnityEngine;

public class ScoreScript : MonoBehaviour {
	
	public static int score;
	public static int hiScore;
	public static int coins;
	public static int totalCoins;
	public static int civKilled;
	public static int civSaved;
	public static int zomKilled;
	public static int bossKilled;
	public static int shotsFired;
	public static int totalShots;
	public static int level;
	public static int achievement1, achievement2, achievement3, achievement4, achievement5, achievement6;
	public static int achievement7, achievement8, achievement9, achievement10, achievement11, achievement12;
	public static int soldierUnlocked, ninjaUnlocked, archerUnlocked;
	public static int magicianBought, monkeyBought, pirateBought, chickenBought, beachBought, cityBought;
	
	public static Material setting;
	public static Material head;
	public static Material torso;
	public static Material weapon;
	public static Material leg1;
	public static Material leg2;
	public static Material bullet;
	public static Material emitter1;
	public static AudioClip myClip;
	
	//parts of the player prefab, its projectiles and the background prefab
	public Transform playerHead;
	public Transform playerTorso;
	public Transform playerGun;
	public Transform playerLeg1;
	public Transform playerLeg2;
	public Transform playerEmitter;
	public Transform projectile;
	public Transform projectile2;
	public Transform background;
	
	//the values kept in PlayerPrefs, each under its field's name
	static string[] kept = {"hiScore", "coins", "totalCoins", "civSaved", "zomKilled", "bossKilled", "totalShots",
		"achievement1", "achievement2", "achievement3", "achievement4", "achievement5", "achievement6",
		"achievement7", "achievement8", "achievement9", "achievement10", "achievement11", "achievement12",
		"soldierUnlocked", "ninjaUnlocked", "archerUnlocked",
		"magicianBought", "monkeyBought", "pirateBought", "chickenBought", "beachBought", "cityBought"};
	
	void Awake() {
		// This keeps the score object, with the transforms it holds, through scene loads.
		DontDestroyOnLoad(gameObject);
	}
	
	void LoadScores() {
		// A key that was never saved reads as 0, so a first run starts every kept value at zero.
		foreach (string key in kept)
			typeof(ScoreScript).GetField(key).SetValue(null, PlayerPrefs.GetInt(key, 0));
	}
	
	void ScoreSave() {
		// The thresholds only ever set flags to 1 and never clear one, so an earned achievement
		// stays earned. Reaching 100 zombie kills also unlocks the soldier.
		if (zomKilled >= 100) {
			achievement1 = 1;
			soldierUnlocked = 1;
		}
		if (zomKilled >= 500) achievement2 = 1;
		if (civSaved >= 50) achievement3 = 1;
		if (hiScore >= 500) achievement4 = 1;
		if (hiScore >= 1000) achievement5 = 1;
		if (hiScore >= 1500) achievement6 = 1;
		if (bossKilled >= 1) achievement7 = 1;
		if (bossKilled >= 10) achievement8 = 1;
		if (totalCoins >= 100) achievement9 = 1;
		if (totalCoins >= 1000) achievement10 = 1;
		if (totalShots >= 1000) achievement11 = 1;
		// This uses the current run's score and civKilled, which are not kept. For example, score
		// 1200 with civKilled 0 earns it, but civKilled 1 does not.
		if (score >= 1000 && civKilled == 0) achievement12 = 1;
		foreach (string key in kept)
			PlayerPrefs.SetInt(key, (int)typeof(ScoreScript).GetField(key).GetValue(null));
		PlayerPrefs.Save();
	}
	
	void Reset() {
		// Only the kept values are zeroed. score, civKilled, shotsFired, level and the materials
		// stay as they are.
		foreach (string key in kept)
			typeof(ScoreScript).GetField(key).SetValue(null, 0);
	}
	
	void SetChar() {
		// Every transform field needs a Renderer here. A static material that was never set is
		// assigned as null.
		playerHead.renderer.material = head;
		playerTorso.renderer.material = torso;
		playerGun.renderer.material = weapon;
		playerLeg1.renderer.material = leg1;
		playerLeg2.renderer.material = leg2;
		playerEmitter.renderer.material = emitter1;
		projectile.renderer.material = bullet;
		projectile2.renderer.material = bullet;
	}
	
	void SetLevel() {
		background.renderer.material = setting;
	}
}
