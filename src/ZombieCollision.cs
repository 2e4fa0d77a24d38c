/*
 * On a layer-8 hit, deactivates the hitter and adds 10 score and a zombie kill; layer 13 only
 * plays Pool.Death. Both disable this zombie.
 */
using UnityEngine;

public class ZombieCollision : MonoBehaviour
	{
	public int i=0;
	private Transform t;
	private GameObject g;

	void Start()
		{
		t=transform;
		g=gameObject;
		}
	void OnTriggerEnter(Collider c)
		{
		if(c.gameObject.layer==8)
			{
			c.gameObject.active=false;
			Pool.Death(t);
			Pool.Points10(t);
			ScoreScript.zomKilled+=1;
			ScoreScript.score+=10;
			g.SetActiveRecursively(false);
			g.active=false;
			}
		else
		if(c.gameObject.layer==13)
			{
			Pool.Death(t);
			g.SetActiveRecursively(false);
			g.active=false;
			}
		}
	}
