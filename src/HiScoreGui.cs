/*
 * Each frame copies ScoreScript.coins, or else hiScore, into the GUIText, and isCoins wins if both
 * flags are set.
 */
using UnityEngine;

public class HiScoreGui : MonoBehaviour {
	
	public bool isCoins;
	public bool isHiScore;
	
	public virtual void Update() {
		if (isCoins)
		{
		guiText.text = string.Empty + ScoreScript.coins;
		}
		
		else if (isHiScore)
		{
		guiText.text = string.Empty + ScoreScript.hiScore;
		}
	}
}
