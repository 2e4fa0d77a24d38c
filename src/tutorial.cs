/*
 * On level 1 only, runs a one-off tap hint by moving three markers between z -5 and z 20. tap1 and
 * tap2 move together twice at x -20 and 20, then tap3 twice at x 0, and each ends at z 20.
 */
using System.Collections;
using UnityEngine;

public class tutorial : MonoBehaviour
	{
	public ScoreScript g;
	public Transform tap1;
	public Transform tap2;
	public Transform tap3;

	void Awake()
		{
		if(ScoreScript.level==1)StartCoroutine(Tutorial());
		}
	IEnumerator Tutorial()
		{
		yield return new WaitForSeconds(0.3f);
		tap1.transform.position=new Vector3(-20,2,-5);
		tap2.transform.position=new Vector3(20,2,-5);
		yield return new WaitForSeconds(0.3f);
		tap1.transform.position=new Vector3(-20,2,20);
		tap2.transform.position=new Vector3(20,2,20);
		// The gap at z 20 between the two moves is 0.1 s, shorter than the 0.3 s each marker stays
		// at z -5.
		yield return new WaitForSeconds(0.1f);
		tap1.transform.position=new Vector3(-20,2,-5);
		tap2.transform.position=new Vector3(20,2,-5);
		yield return new WaitForSeconds(0.3f);
		tap1.transform.position=new Vector3(-20,2,20);
		tap2.transform.position=new Vector3(20,2,20);
		yield return new WaitForSeconds(0.3f);
		tap3.transform.position=new Vector3(0,2,-5);
		yield return new WaitForSeconds(0.3f);
		tap3.transform.position=new Vector3(0,2,20);
		yield return new WaitForSeconds(0.1f);
		tap3.transform.position=new Vector3(0,2,-5);
		yield return new WaitForSeconds(0.3f);
		tap3.transform.position=new Vector3(0,2,20);
		}
	}
