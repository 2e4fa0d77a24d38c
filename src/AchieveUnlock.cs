/*
 * Each frame, reads twelve static achievement flags on ScoreScript and, for every flag equal to 1,
 * moves the matching lock transform to the fixed position (0,0,30). Flags 2 and 3 also set
 * ScoreScript.archerUnlocked and ninjaUnlocked. Nothing here moves a lock back or clears a flag,
 * so once a flag is set the result holds.
 */
using UnityEngine;

public class AchieveUnlock : MonoBehaviour {
	public Transform lock1;
	public Transform lock2;
	public Transform lock3;
	public Transform lock4;
	public Transform lock5;
	public Transform lock6;
	public Transform lock7;
	public Transform lock8;
	public Transform lock9;
	public Transform lock10;
	public Transform lock11;
	public Transform lock12;
	
	/// <summary>
	/// This polls every frame rather than reacting to changes, and repeating it is harmless because
	/// each pass just rewrites identical values.
	/// </summary>
	public virtual void Update() {
		UnlockCheck();
	}
	
	public virtual void UnlockCheck() {
		//ACHIEVEMENTS NOT LOCKED
		if (ScoreScript.achievement1 == 1)
		{
			lock1.transform.position = new Vector3(0,0,30);
		}
		if (ScoreScript.achievement2 == 1)
		{
			// The unlock flag follows achievement2, so it is set again on every frame while
			// achievement2 stays 1.
			ScoreScript.archerUnlocked = 1;
			lock2.transform.position = new Vector3(0,0,30);
		}
		if (ScoreScript.achievement3 == 1)
		{
			ScoreScript.ninjaUnlocked = 1;
			lock3.transform.position = new Vector3(0,0,30);
		}
		
		if (ScoreScript.achievement4 == 1)
		{
			lock4.transform.position = new Vector3(0,0,30);
		}
		
		if (ScoreScript.achievement5 == 1)
		{
			lock5.transform.position = new Vector3(0,0,30);
		}
		
		if (ScoreScript.achievement6 == 1)
		{
			lock6.transform.position = new Vector3(0,0,30);
		}
		
		if (ScoreScript.achievement7 == 1)
		{
			lock7.transform.position = new Vector3(0,0,30);
		}
		
		if (ScoreScript.achievement8 == 1)
		{
			lock8.transform.position = new Vector3(0,0,30);
		}
		
		if (ScoreScript.achievement9 == 1)
		{
			lock9.transform.position = new Vector3(0,0,30);
		}
		
		if (ScoreScript.achievement10 == 1)
		{
			lock10.transform.position = new Vector3(0,0,30);
		}
		
		if (ScoreScript.achievement11 == 1)
		{
			lock11.transform.position = new Vector3(0,0,30);
		}
		
		if (ScoreScript.achievement12 == 1)
		{
			lock12.transform.position = new Vector3(0,0,30);
		}
	}
}
