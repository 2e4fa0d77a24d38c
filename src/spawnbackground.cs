using UnityEngine;

//this console function spawns the background. This is helps so the the background does not inheret
//any of the parent scripts. This worked in Windows Browser but not on Android so it is just what I ended up doing...
public class spawnbackground : MonoBehaviour {

	//delcare background prefab
	public Transform background1;
	
	/// <summary>
	/// Spawns the background as a separate object so it carries none of this object's scripts; it
	/// is never parented.
	/// </summary>
	void Awake () 
	{
		//instatiate it at the default level position
		Instantiate (background1, transform.position, transform.rotation);
	}
}
