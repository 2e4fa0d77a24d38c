/*
 * When something on layer 10 enters this trigger, plays the chime through the PlayerSpawner
 * object's audio, adds 10 to score and one to both coin counts, then hides the coin.
 */
using UnityEngine;

public class CoinTrigger : MonoBehaviour {
	
	Transform t;
	GameObject g;
	GameObject player;
	public AudioClip chime;
	
	
	// Use this for initialization
	public virtual void Start () {
	t = transform;
	g = gameObject;
	player = GameObject.Find("PlayerSpawner");
	}
	
	public virtual void OnTriggerEnter(Collider c) {
		if (c.gameObject.layer == 10)
		{
			player.audio.PlayOneShot(chime);
			ScoreScript.score = ScoreScript.score + 10;
			ScoreScript.coins = ScoreScript.coins + 1;
			ScoreScript.totalCoins = ScoreScript.totalCoins + 1;
			Pool.Points10(t);
			g.active = false;
		}
	}
}
