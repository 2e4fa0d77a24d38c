/*
 * Deactivates its object about 0.5 s after its first Update, and a new waiting coroutine starts
 * every frame until then.
 */
using UnityEngine;
using System.Collections;

public class DeathKill : MonoBehaviour {

	public virtual void Update() {
		StartCoroutine(wait());
	}
	
	public virtual IEnumerator wait() {
	yield return new WaitForSeconds(0.5f);
	gameObject.SetActiveRecursively(false);
	gameObject.active = false;
	}

}
