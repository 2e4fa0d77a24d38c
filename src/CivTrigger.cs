using UnityEngine;

public class CivTrigger : MonoBehaviour {
	
	Transform t;
	GameObject g;
	GameObject player;
	public AudioClip ow;
	
	public virtual void Awake() {
		t = transform;
		g = gameObject;
		player = GameObject.Find("PlayerSpawner");	//Lets us get the player
	}
	
	public virtual void OnTriggerEnter(Collider c) {
		
		//if player is triggered try to kill it
		if(c.gameObject.layer == 8)
		{
		player.audio.PlayOneShot(ow);
		c.gameObject.active = false;
		Pool.DeathC(t);
		Pool.PointsNeg50(t);
		// There is no floor, so the score can go negative.
		ScoreScript.score = ScoreScript.score - 50;
		ScoreScript.civKilled = ScoreScript.civKilled + 1;
		g.SetActiveRecursively(false);
		g.active = false;
		}
		//Going offscreen
		else if(c.gameObject.layer == 13)
		{
		Pool.DeathC(t);
		g.SetActiveRecursively(false);
		g.active = false;
		}
	}
}
