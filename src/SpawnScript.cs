/*
 * Spawns enemies, civilians, coins and bosses on a timer whose pace and mix follow the score.
 * LateUpdate keeps at most one Spawn and one ScoreCheck coroutine alive, guarded by the spawning
 * and checking flags. ScoreCheck sets randNum and waitValue every 3 seconds, and each Spawn pass
 * reads them. The static bossBattleOn flag stops new passes during a boss; the tank boss clears it
 * from outside this class.
 */
using UnityEngine;
using System.Collections;

public class SpawnScript : MonoBehaviour {

	//declare spawning prefabs
	public Transform zombieLeft;
	public Transform zombieRight;
	public Transform civLeft;
	public Transform civRight;
	public Transform zombieChain;
	public Transform zombieFly;
	public Transform coin;
	public Transform chest;
	public Transform cycle;
	public Transform zombieTank;

	//declare spawning transforms
	public Transform spawnLeft1;
	public Transform spawnRight2;
	public Transform spawnLeft3;
	public Transform spawnRight4;

	//declare spawning timer variables
	public bool spawning = false;
	public bool chainspawned;
	/// <summary>
	/// Static, so it is shared with other scripts and is not reset when the scene reloads.
	/// </summary>
	public static bool bossBattleOn = false;
	public static float movSpeed = 800f;
	/// <summary>
	/// Exclusive upper bound of each roll. At 25 rolls run 0 to 24, so civilians (20 and up) fall
	/// from 10 in 30 to 5 in 25.
	/// </summary>
	public int randNum;
	public float waitValue = 0.5f;

	//declare local variables
	public AudioClip chainSound;
	public Transform levelUp;
	public GameObject jump;
	public bool checking = false;

	void Awake () 
	{
		// initialize variables
		jump = GameObject.Find ("Jump");
	}
	
	void LateUpdate () 
	{
		if (!bossBattleOn && !spawning)
			//enemies spawn in groups/or get stalled for the boss in order to provide variety and control over the enemies
			StartCoroutine (Spawn ()); 

		if (!checking)
			//as your score increase the level increases and more enemie spawns
			StartCoroutine (ScoreCheck ());
	}

	/// <summary>
	/// The spawning flag stays true across every yield below, so a chainsaw or cycle sequence
	/// blocks new passes until it ends.
	/// </summary>
	public IEnumerator Spawn ()
	{
		spawning = true;
		// The first ScoreCheck sets randNum before this wait ends, so the roll below never sees
		// its unset default.
		yield return new WaitForSeconds (waitValue);
		int spawnNum = Random.Range (0, 2);
		if (spawnNum == 0)
		{
			int rand = Random.Range (0, randNum);
			// Below 20 a zombie spawns. A roll of 5 also gives a chest, and a roll under 4 also
			// gives a flyer, next to that zombie.
			if (rand < 20) // zombie drawn
			{
				Transform zombie = (Transform) Instantiate (zombieLeft, spawnLeft1.position, Quaternion.identity);
				Destroy (zombie.gameObject, 4f);
			}
			else if (rand > 19 && rand < 30) // civilian draw
			{
				Transform civilian = (Transform) Instantiate (civLeft, spawnLeft1.position, Quaternion.identity);
				Destroy (civilian.gameObject, 4f);
				Transform coin1 = (Transform) Instantiate (coin, spawnRight4.position, Quaternion.identity);
				Destroy (coin1.gameObject, 6f);
			}
			if (rand == 5) // treasure chest
			{
				Transform chest1 = (Transform) Instantiate (chest, spawnRight4.position, Quaternion.identity);
				Destroy (chest1.gameObject, 6f);
			}
			// Needs the score above 700 as well, so at first the extra checks only add chests.
			if (ScoreScript.score > 700 && rand < 4) // drawn if reach a certain point amount
			{
				Transform flyer = (Transform) Instantiate (zombieFly, spawnLeft3.position, transform.rotation);
				Destroy (flyer.gameObject, 6f);
			}
		}

		else if (spawnNum == 1)
		{
			int rand = Random.Range (0, randNum);
			if (rand < 20) // zombie drawn
			{
				Transform zombie = (Transform) Instantiate (zombieRight, spawnRight2.position, Quaternion.identity);
				Destroy (zombie.gameObject, 4f);
			}
			else if (rand > 19 && rand < 30) // civilian draw
			{
				Transform civilian = (Transform) Instantiate (civRight, spawnRight2.position, Quaternion.identity);
				Destroy (civilian.gameObject, 4f);
				Transform coin1 = (Transform) Instantiate (coin, spawnRight4.position, Quaternion.identity);
				Destroy (coin1.gameObject, 6f);
			}
			// A roll of 0 also spawns a right zombie. The jump object moves to z 1 for 1.5
			// seconds, then back to z 25.
			if (rand == 0 && ScoreScript.score > 600 && !chainspawned) // chain saw boss draw
			{
				jump.transform.position = new Vector3 (20,9,1);
				Transform chainZombie = (Transform) Instantiate (zombieChain, spawnRight2.position, Quaternion.identity);
				chainspawned = true;
				Destroy (chainZombie.gameObject, 4f);
				yield return new WaitForSeconds (0.5f);
				AudioSource.PlayClipAtPoint (chainSound, transform.position);
				yield return new WaitForSeconds (1f);
				jump.transform.position = new Vector3 (20,9,25);
				chainspawned = false;
			}
			else if (rand == 1 && !bossBattleOn && ScoreScript.score > 700) // zombie tank boss draw
			{
				bossBattleOn = true;
				yield return new WaitForSeconds (1f);
				Instantiate (zombieTank, spawnLeft1.position, Quaternion.identity);
			}

			else if (rand == 2 && !bossBattleOn && ScoreScript.score > 800) //moto cycle boss draw
			{
				bossBattleOn = true;
				jump.transform.position = new Vector3 (20,9,1);
				yield return new WaitForSeconds (2f);
				jump.transform.position = new Vector3 (20,9,25);
				Transform cycle1 = (Transform) Instantiate(cycle, spawnRight2.position, Quaternion.identity);
				if (cycle1.gameObject)
					Destroy (cycle1.gameObject, 3f);
				yield return new WaitForSeconds (1f); // extra time for the bars to finish the boss
				Transform cycle2 = (Transform) Instantiate(cycle, spawnRight2.position, Quaternion.identity);
				Destroy (cycle2.gameObject, 3f);
				yield return new WaitForSeconds (1f);
				Transform cycle3 = (Transform) Instantiate(cycle, spawnRight2.position, Quaternion.identity);
				Destroy (cycle3.gameObject, 3f);
				yield return new WaitForSeconds (1f);				
				Transform cycle4 = (Transform) Instantiate(cycle, spawnRight2.position, Quaternion.identity);
				Destroy (cycle4.gameObject, 3f);
				yield return new WaitForSeconds (1f);
				Transform cycle5 = (Transform) Instantiate(cycle, spawnRight2.position, Quaternion.identity);
				Destroy (cycle5.gameObject, 3f);
				yield return new WaitForSeconds (2f);
				bossBattleOn = false;
			}
		}
		spawning = false;
	}

	//determine your spawn rates based on the score
	public IEnumerator ScoreCheck ()
	{
		checking = true;
		if (ScoreScript.score > 1000)
		{
			randNum = 25;
			waitValue = 0.45f;
		}
		else if (ScoreScript.score > 700)
		{
			randNum = 25;
			waitValue = 0.5f;
		}
		else if (ScoreScript.score > 500)
		{
			randNum = 30;
			waitValue = 0.6f;
		}
		else if (ScoreScript.score > 300)
		{
			randNum = 30;
			waitValue = 0.7f;
		}
		else if (ScoreScript.score > 100)
		{
			randNum = 30;
			waitValue = 0.8f;
		}
		else
		{
			randNum = 30;
			waitValue = 1f;
		}
		// Holds checking true, so levels are updated at most once every 3 seconds.
		yield return new WaitForSeconds (3f);
		checking = false;
	}
}
