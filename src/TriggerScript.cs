/*
 * Deactivates objects entering the trigger: with isInvis only those on layer 8, otherwise any
 * object plus its direct children.
 */
using UnityEngine;

public class TriggerScript : MonoBehaviour
	{
	public bool isInvis;
	private Transform t;
	void Awake()
		{
		t=transform;
		}
	void OnTriggerEnter(Collider c)
		{
		if(isInvis)
			{
			if(c.gameObject.layer==8)c.gameObject.active=false;
			}
		else
			{
			c.gameObject.active=false;
			foreach(Transform a in c.transform)a.gameObject.active=false;
			}
		}
	}
