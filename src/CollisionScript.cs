using UnityEngine;

/// <summary>
/// One component drives every collidable object; the first set flag in the chain below (chest,
/// coin, bullet, wall, civilian, player, zombie, chain, tank) decides the behaviour, so later flags
/// on the same object are ignored.
/// </summary>
public class CollisionScript : MonoBehaviour 
{
	//declare all funtion bools
	public bool isCivilian;
	public bool isZombie;
	public bool isPlayer;
	public bool isChain;
	public bool isBullet;
	public bool isCoin;
	public bool isSoldier;
	public bool isTank;
	public bool isEnemyBullet;
	public bool isHead;
	public bool isInvisWall;
	public bool isCycle;
	public bool isChest;

	//declare all prefab transforms
	public Transform zombieHeadLeft;
	public Transform zombieHeadRight;
	public Transform points10;
	public Transform points50;
	public Transform pointsN50;
	public Transform bloodPrefab;
	public Transform button;
	public Transform coins;
	public Component move;

	public bool isTester;

	//declare all audio
	public AudioClip ow;
	public AudioClip duh;
	public AudioClip blah;
	public GameObject pAudio;
	public AudioClip coinSound;

	//declare all other variables
	public int tankHealth = 50;

	//declare local variables
	Transform trans;
	Rigidbody body;

	void Awake () 
	{
		//initalize local variables
		trans = transform;
		body = rigidbody;
	}

	/// <summary>
	/// Layers checked here: 8 player bullet, 9 zombie, 10 player, 12 coin, 13 bullet detecters, 17
	/// head, 18 and 20 also kill the player.
	/// </summary>
	public void OnTriggerEnter(Collider collision) 
	{
		if (isChest) 
		{
			if (collision.gameObject.layer == 10) // collide player
			{
				pAudio.audio.PlayOneShot (coinSound);
				ScoreScript.coins += 10; //add coins to counts
				ScoreScript.totalCoins += 10;
				// A chest counts as ten coins but adds no score, unlike a single coin below.
				Instantiate (coins, transform.position, Quaternion.identity);
				Destroy (gameObject, 0f);
			}
		}

		else if (isCoin) 
		{
			//if player collides with a coin add collects the coin
			if (collision.gameObject.layer == 10) // collide player
			{
				pAudio.audio.PlayOneShot(coinSound);
				ScoreScript.score += 10; //add coins to counts
				ScoreScript.coins += 1;
				ScoreScript.totalCoins += 1;
				Instantiate (points10, transform.position, Quaternion.identity);
				Destroy (gameObject, 0f);
			}
		}

		//if the bullet hits the invisible wall it gets destroyed
		else if (isBullet) 
		{
			if (collision.gameObject.layer == 13) // collide bullet detecters
				Destroy (gameObject);
		}

		else if (isInvisWall) // blocks off the sides
			Destroy (collision.gameObject);

		//if a civilian hits soldier bullet or a zombie it dies
		else if (isCivilian) 
		{
			if (collision.gameObject.layer == 8) //collide bullet player
			{
				pAudio.audio.PlayOneShot (ow);
				Destroy (collision.gameObject); //destroyes the bullet that hit it
				// Children are torn off and left to fall with physics for half a second; they must
				// be detached before the parent is destroyed or they would vanish with it.
				foreach (Transform child in transform) //for each child pieces the destroys them and adds some physics
				{
					Destroy (child.gameObject, 0.5f); 
					if (child.animation) // stops the children that have mecanim running
						child.animation.Stop();
					// Every child is assumed to carry a Rigidbody; a child without one throws
					// here.
					child.rigidbody.isKinematic = false;
					child.rigidbody.AddTorque (0, 0, -200);
				}
				// Runs after the loop, since detaching while enumerating the transform would
				// change the set being walked.
				trans.DetachChildren (); //detaches all children
				ScoreScript.civKilled += 1;
				ScoreScript.score += -50; //removes points
				Instantiate (pointsN50, trans.position, Quaternion.identity); //Instantiates points text
				Destroy (gameObject); //destroys self when bullet collides with civilian
			}

			// Reaching a detecter means it walked off screen, so it breaks apart with no score
			// change.
			if (collision.gameObject.layer == 13) // collide bullet detecters
			{
				foreach (Transform child in transform) //for each child pieces the destroys them and adds some physics
				{
					Destroy (child.gameObject, 0.5f);
					if (child.animation) // stops the children that have mecanim running
						child.animation.Stop();
					child.rigidbody.isKinematic = false;
					child.rigidbody.AddTorque (0, 0, -200);
				}
				trans.DetachChildren (); //detaches all children
				Destroy (gameObject, 0f);
			}
		}

		//if the player is hit by a zombie bullet or event it dies and adds points
		else if (isPlayer) 
		{
			// Any of these layers kills the player, including bullet detecters, so leaving the
			// play area also counts as death.
			if (collision.gameObject.layer == 9 || collision.gameObject.layer == 13 || collision.gameObject.layer == 17 || collision.gameObject.layer == 20 || collision.gameObject.layer == 18) // collide zombie  or  bullet or head or tank
			{
				foreach (Transform child in transform) //for each child pieces the destroys them and adds some physics
				{
					if (child.animation) // stops the children that have mecanim running
						child.animation.Stop();
					Destroy (child.gameObject, 0.5f); 
					child.rigidbody.isKinematic = false;
					child.rigidbody.AddTorque (0, 0, -200);
				}
				trans.DetachChildren (); //detaches all children
				
				Destroy (gameObject, 0f);
				
				//makes player respawn after death
				if (Application.loadedLevel == 1)
				{
					GameObject.Find("PlayerSpawner").SendMessage("Die");
				}

			}

			// Picking up this rescue marker counts as a saved civilian worth 50, separate from
			// coin pickups.
			if (collision.gameObject.layer == 12) // collide coin
			{
				//makes the player destroy the coin and add points
				Instantiate (points50, transform.position, Quaternion.identity);
				ScoreScript.score += 50;
				ScoreScript.civSaved += 1;
				Destroy (collision.gameObject);
			}

		}

		//if the zombie gets hit with a bullet it dies and add points and damage you
		else if (isZombie) 
		{
			// Layer 17 (a head) kills a zombie too, so a knocked-off head can hit others.
			if (collision.gameObject.layer == 8 || collision.gameObject.layer == 17) // collide zombie and  bullet
			{
				int rand = Random.Range(0,2); //picks a random audio and player it
				if (rand == 0)
					pAudio.audio.PlayOneShot(duh);
				else
					pAudio.audio.PlayOneShot(blah);
				Destroy (collision.gameObject); //destroys the bullet that hit it

				foreach (Transform child in trans) 
				{
					if (child.animation) // stops the children that have mecanim running
						child.animation.Stop();
					Destroy (child.gameObject, 0.5f);
					child.rigidbody.isKinematic = false;
					child.rigidbody.AddTorque (0, 0, -300);
				}
				trans.DetachChildren (); //detaches all children

				Instantiate (points10, transform.position, Quaternion.identity);
				// Tester zombies still break apart but give no score or kill count.
				if (!isTester)
				{
					ScoreScript.score += 10;
					ScoreScript.zomKilled += 1;		
				}

				Destroy (gameObject); //destroys self when bullet collides with zombie
			}

			else if (collision.gameObject.layer == 13) // collide bullet detecters
			{
				foreach (Transform child in transform) //for each child pieces the destroys them and adds some physics
				{
					if (child.animation) // stops the children that have mecanim running
						child.animation.Stop();
					Destroy (child.gameObject, 0.5f);
					child.rigidbody.isKinematic = false;
					child.rigidbody.AddTorque (0, 0, -200);
				}
				trans.DetachChildren (); //detaches all children
				Destroy (gameObject, 0f);
			}
		}

		// the chainsaw zombie blocks the players bullets
		else if (isChain) 
		{
			if (collision.gameObject.layer == 8) // collide bullet
			{
				Destroy (collision.gameObject); //destroys the bullet that hit it
			}
		}

		//the zombie tank actually dies/loses lives when hit by a players bullet
		else if (isTank) 
		{
			if (collision.gameObject.layer == 8) // collide bullet
			{
				// One bullet removes one point of health, so 50 hits destroy a fresh tank.
				tankHealth -= 1; //remove health
				Destroy (collision.gameObject); //destroys the bullet that hit it

				if (tankHealth <= 0)  //if there is no more health blow it up
				{
					foreach (Transform child in transform) //for each child pieces the destroys them and adds some physics
					{
						if (child.animation) // stops the children that have mecanim running
							child.animation.Stop();
						Destroy (child.gameObject, 1f);
						child.rigidbody.isKinematic = false;
						child.rigidbody.AddTorque (0, 0, -500);
					}
					trans.DetachChildren (); //detaches all children
					Instantiate (points10, trans.position, Quaternion.identity);
					ScoreScript.score += 100;
					// Clears the flag set when the tank was spawned so regular spawning resumes.
					SpawnScript.bossBattleOn = false;
					// Reset in case the same component instance is reused.
					tankHealth = 50;
					ScoreScript.bossKilled += 1;
					Destroy (gameObject, 0f);
				}
			}
		}
	}
}
