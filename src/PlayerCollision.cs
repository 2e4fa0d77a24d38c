/*
 * Reacts to the player's trigger contacts. A layer 12 collider is deactivated and credited with
 * one ScoreScript.civSaved and 50 points. A layer 13, 9, 17 or 18 collider makes the player's
 * children fall under physics, sends Die to the PlayerSpawner object and hides the player a second
 * later.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable()]
public class PlayerCollision : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject o;
	
	public UnityEngine.AudioClip woohoo;
	
	private UnityEngine.GameObject g;
	
	private UnityEngine.Transform t;
	
	public virtual void Awake()
	{
		t = this.transform;
		g = this.gameObject;
		o = UnityEngine.GameObject.Find("PlayerSpawner");
	}
	
	public virtual IEnumerator OnTriggerEnter(UnityEngine.Collider c)
	{
		if (c.gameObject.layer == 12)
		{
			o.audio.PlayOneShot(woohoo);
			c.gameObject.SetActiveRecursively(false);
			c.gameObject.active = false;
			ScoreScript.civSaved = (ScoreScript.civSaved + 1);
			ScoreScript.score = (ScoreScript.score + 50);
			Pool.Points50(t);
		}
		else
		{
			if (c.gameObject.layer == 13 || c.gameObject.layer == 9 || c.gameObject.layer == 17 || c.gameObject.layer == 18)
			{
				foreach (UnityEngine.Transform child in t)
				{
					if (child.animation)
					{
						child.animation.Stop();
					}
					child.rigidbody.isKinematic = false;
					child.rigidbody.AddTorque(0, 0, -300);
				}
				o.SendMessage("Die");
				// OnTriggerEnter returns IEnumerator, so Unity runs it as a coroutine and this
				// wait delays only the deactivation below.
				yield return new UnityEngine.WaitForSeconds(1.0f);
				g.active = false;
				g.SetActiveRecursively(false);
			}
		}
	}
}
