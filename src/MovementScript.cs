using UnityEngine;
using System.Collections;

public class MovementScript : MonoBehaviour {

	public bool isRight; // determine if you are on the right
	public bool isLeft; // determine if you are on the left
	public bool isFly;// determine if you are flying zombie
	public bool isCycle; //determine if it is the bike man
	public bool isChest; // determine if it is the gold chest
	public bool isChain; // determine if it is the chainsaw zombie
	public bool isCoin; // determine if it is a coin
	public bool waiting; //checks if bullet should destroy itself

	//local variables
	Transform t; // current transform
	GameObject g; // current parent object

	void Start () 
	{
		//initalize local variables
		t = transform;
		g = gameObject;
	}
	
	/// <summary>
	/// The first set flag wins; an object with none of them is treated as a bullet.
	/// </summary>
	void Update () 
	{
		//determine the movement and all the speeds based on bools to keep enemies from being spawned over each other
		if (isRight)
			t.Translate (Vector3.left * 26f * Time.deltaTime); // moves player left from right side
		else if (isLeft)
			t.Translate (Vector3.left * -25f * Time.deltaTime); // moves player right from left side
		else if (isFly)
			t.Translate (Vector3.left * -20f * Time.deltaTime); // moves player right from left side
		else if (isCycle)
			t.Translate (Vector3.left * 33f * Time.deltaTime); // moves left from right side
		else if (isChain)
			t.Translate (Vector3.left * 27f * Time.deltaTime); // moves left from right side
		else if (isCoin || isChest)
			t.Translate (Vector3.left * 15f * Time.deltaTime); // moves left from right side
		else {
			// Speeds are units per second via deltaTime, e.g. 26 units per second leftward for
			// right-side walkers.
			t.Translate (Vector3.up * 10f * Time.deltaTime); //moves bullet
			// A new coroutine is started every frame; each one deactivates the bullet 0.6 seconds
			// after that frame, so it is hidden 0.6 seconds after first moving.
			StartCoroutine(wait(g)); //destroys the bullet if it is off screen
		}
	}

	//if the bullet is off screen it destroys itself 
	public IEnumerator wait (GameObject g) 
	{
		yield return new WaitForSeconds (0.6f);
		g.active = false;
	}
}
