/*
 * Every frame queues a reset of rotation to identity one second later.
 */
using System.Collections;
using UnityEngine;

public class cameramove : MonoBehaviour
	{
	void Update ()
		{
		StartCoroutine(move());
		}
	IEnumerator move () 
		{
		yield return new WaitForSeconds(1);
		transform.rotation=Quaternion.identity;
		} 
	}
