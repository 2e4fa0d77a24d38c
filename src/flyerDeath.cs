/*
 * On a layer-8 trigger hit, deactivates that object, calls Pool.DeathF and Points10, adds 10
 * score, then disables this flyer and its direct children.
 */
using UnityEngine;

public class flyerDeath : MonoBehaviour
	{
	public Pool otherScript;
	public int i=0;
	public Pool p;
	private Transform t;
	private GameObject g;

	void Awake()
		{
		t=transform;
		g=gameObject;
		p=(Pool)GameObject.Find("ScriptBox").GetComponent("Pool");
		}

	void OnTriggerEnter(Collider c)
		{
		if(c.gameObject.layer==8)
			{
			c.gameObject.active=false;
			Pool.DeathF(t);
			Pool.Points10(t);
			ScoreScript.score+=10;
			foreach(Transform a in t)a.gameObject.active=false;
			g.active=false;
			}
		}
	}
