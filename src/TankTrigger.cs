/*
 * Runs a boss tank that loses one health per layer-8 trigger hit and fires repeatedly. Update
 * starts Shoot1 only while neither delay nor shooting is set; Shoot1 holds shooting through its 1
 * s wait, so only one shot is pending at a time.
 */
using System.Collections;
using UnityEngine;

public class TankTrigger : MonoBehaviour
	{
	/// <summary>
	/// 39, not 40, so Update's health==40 check triggers only after a death reset.
	/// </summary>
	public int health=39;
	public bool shooting;
	public Transform launcher;
	public Transform tankGun;
	public bool delay;
	public AudioClip zombie1;
	private GameObject p;
	private GameObject g;
	private Transform t;
	void Awake()
		{
		shooting=false;
		g=gameObject;
		t=transform;
		p=GameObject.Find("PlayerSpawner");
		}
	void Start()
		{
		StartCoroutine(Wait());
		shooting=false;
		}
	void OnTriggerEnter(Collider c)
		{
		if(c.gameObject.layer==8)
			{
			health-=1;
			Pool.Points10(t);
			ScoreScript.score+=10;
			if(health<=0)
				{
				g.SetActiveRecursively(false);
				Pool.DeathT(t);
				Pool.spawning=false;
				health=40;
				ScoreScript.bossKilled+=1;
				shooting=false;
				g.active=false;
				}
			}
		}
	void Update()
		{
		// Health is reset to 40 on death; set back to 39 here, a re-enabled tank holds fire for 1 s
		// once, like a new one.
		if(health==40){health=39;StartCoroutine(Wait());}
		if(!delay&&!shooting)StartCoroutine(Shoot1());
		}

	IEnumerator Shoot1()
		{
		shooting=true;
		yield return new WaitForSeconds (1);
		// Integer Random.Range excludes the upper bound, giving 0 or 1 with equal odds.
		int shot=Random.Range(0,2);
		if(shot==0)Pool.Shoot(launcher); 
		else Pool.Shoot(tankGun);
		shooting=false;
		}

	IEnumerator Wait()
		{
		delay=true;
		yield return new WaitForSeconds (1);
		delay=false;
		}
	}
