using UnityEngine;
using System.Collections;

/// <summary>
/// Fires the tank's bullets. Awake starts a one-second delay, then Update keeps one Shoot coroutine
/// running at a time, giving about one shot per second.
/// </summary>
public class TankScript : MonoBehaviour {
	public Transform tankGun;
	public Transform launcher;
	public Transform bullet;
	public bool shooting = false;
	public Transform player;
	public bool waiting = false;

	void Awake () 
	{
		StartCoroutine(Wait());
	}

	void Update () 
	{
		if (!shooting && !waiting)
			StartCoroutine (Shoot ());
	}
	
	public IEnumerator Shoot ()
	{
		shooting = true;
		// The barrel is chosen before the wait. A roll of 0 fires from tankGun, otherwise from
		// launcher.
		int shot = Random.Range (0, 2);
		yield return new WaitForSeconds (1f);
		if (shot == 0)
		{
			Transform bullet1 = (Transform) Instantiate (bullet, tankGun.position, Quaternion.identity);
			Destroy (bullet1.gameObject, 4f);
		}
		else
		{
			Transform bullet1 = (Transform) Instantiate (bullet, launcher.position, Quaternion.identity);
			Destroy (bullet1.gameObject, 4f);
		}
		shooting = false;
	}

	public IEnumerator Wait ()
	{
		// Blocks Update from starting Shoot for the first second after spawn.
		waiting = true;
		yield return new WaitForSeconds (1f);
		waiting = false;
	}
}
