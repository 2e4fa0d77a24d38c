/*
 * Instantiates scorebox only when no object named ScoreBox(Clone) exists, then sends LoadScores to
 * that object either way.
 */
using UnityEngine;

public class Manage : MonoBehaviour {
	
	public Transform scorebox;
	
	public virtual void Awake(){
		if(GameObject.Find("ScoreBox(Clone)") == null) {
			Instantiate(scorebox, transform.position, transform.rotation);
			GameObject.Find("ScoreBox(Clone)").SendMessage("LoadScores");
		}
		else{
			GameObject.Find("ScoreBox(Clone)").SendMessage("LoadScores");
		}
	}
}
