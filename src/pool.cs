/*
 * Keeps fixed-size pools of pre-made enemies, coins, death effects, score popups, bullets and
 * warning signs, and runs a random spawner that reuses them. Awake creates every pooled object
 * switched off. Start briefly switches them on and off before it allows spawning. From then on,
 * Update starts Spawn whenever the static spawning flag is clear and ScoreCheck whenever checking1
 * is clear. Spawn rolls a case from Random.Range(0, rangeValue); the spawn coroutine it starts
 * takes the first inactive slot in a pool, moves it to a marker, activates it, waits and clears
 * spawning. ScoreCheck retunes wait and rangeValue from ScoreScript.score, and static methods let
 * other scripts place death effects, points and bullets at a Transform.
 */
using UnityEngine;
using System.Collections;

public class Pool : MonoBehaviour {
	
	public GameObject zLeft;
	public GameObject zRight;
	public GameObject cLeft;
	public GameObject cRight;
	public GameObject coin;
	public GameObject zFly;
	public GameObject zChain;
	public GameObject zTank;
	public GameObject zCycle;
	public GameObject zDeath;
	public GameObject cDeath;
	public GameObject points10;
	public GameObject points50;
	public GameObject pointsNeg50;
	public GameObject tankDeath;
	public GameObject enemyBullet;
	public GameObject flyDeath;
	public GameObject jump;
	public GameObject watchOut;
	public GameObject left1;
	public GameObject left2;
	public GameObject right1;
	public GameObject right2;
	
	public Transform jumpArea;
	public Transform watchOutArea;
	
	public AudioClip zombie1;
	public AudioClip zombie2;
	public AudioClip chain;
	public AudioClip motor;
	
	/// <summary>
	/// Static, so one flag covers the whole class; while it is true Update starts no new Spawn
	/// round.
	/// </summary>
	public static bool spawning;
	/// <summary>
	/// True while a ScoreCheck coroutine is waiting, so Update keeps at most one pending at a time.
	/// </summary>
	public bool checking1; //check scorelevel
	/// <summary>
	/// Last roll made by Spawn, from 0 to rangeValue - 1.
	/// </summary>
	public int randNum;
	/// <summary>
	/// Second roll for cases 8 and 9; only a 3 out of 0 to 4 spawns the cycle or the tank.
	/// </summary>
	public int blah;
	
	//pools
	public GameObject[] zL = new GameObject[10];
	public GameObject[] zR = new GameObject[10];
	public GameObject[] cL = new GameObject[10];
	public GameObject[] cR = new GameObject[10];
	public GameObject[] flyers = new GameObject[10];
	public GameObject[] coinss = new GameObject[20];
	public GameObject[] chains = new GameObject[4];
	public GameObject[] tanks = new GameObject[4];
	public GameObject[] cycles = new GameObject[4];
	/// <summary>
	/// The death, points and bullet pools are static so the static placement methods below can
	/// reach them without an instance; they are filled in Awake, so those methods work only after
	/// an Awake has run.
	/// </summary>
	public static GameObject[] deaths = new GameObject[10];
	public static GameObject[] deathsC = new GameObject[10];
	public static GameObject[] deathsT = new GameObject[4];
	public static GameObject[] deathsF = new GameObject[10];
	public static GameObject[] p1 = new GameObject[20];
	public static GameObject[] p5 = new GameObject[10];
	public static GameObject[] pNeg5 = new GameObject[10];
	public static GameObject[] enemyBullets = new GameObject[10];
	public GameObject[] jumps = new GameObject[4];
	public GameObject[] watchOuts = new GameObject[4];
	
	/// <summary>
	/// Seconds a spawn coroutine waits before clearing spawning; ScoreCheck lowers it as the score
	/// rises, which shortens the gap between spawns.
	/// </summary>
	public float wait = 1.7f;
	/// <summary>
	/// Exclusive upper bound for Spawn's roll: with 5 only cases 0 to 4 can come up, with 13 cases
	/// 0 to 12.
	/// </summary>
	public int rangeValue = 5;
	
	/// <summary>
	/// Shared loop counter used by Awake, Start and the instance spawn methods; the static methods
	/// declare their own local counter instead.
	/// </summary>
	public int i;
	/// <summary>
	/// Copied from ScoreScript.level once in Awake; ScoreCheck branches on this copy, so a level
	/// change after Awake does not change its tuning.
	/// </summary>
	public int curLevel;
	
	public GameObject audio1;

	// Use this for initialization
	public virtual void  Awake (){
		// Every pool is filled here at this object's position and switched off. Enemy and
		// death-effect objects are also switched off with SetActiveRecursively so their children
		// go off too; coins, points, bullets and signs only clear active.
		curLevel = ScoreScript.level;
		
		for (i = 0; i < 10; i++){
			zL[i]= (GameObject)Instantiate(zLeft, transform.position, Quaternion.identity);
			zL[i].SetActiveRecursively(false);
			zL[i].active = false;
		}
		for (i = 0; i < 10; i++){
			zR[i]= (GameObject)Instantiate(zRight, transform.position, Quaternion.identity);
			zR[i].SetActiveRecursively(false);
			zR[i].active = false;
		}
		for (i = 0; i < 10; i++){
			cL[i]= (GameObject)Instantiate(cLeft, transform.position, Quaternion.identity);
			cL[i].SetActiveRecursively(false);
			cL[i].active = false;
		}
		for (i = 0; i < 10; i++){
			cR[i]= (GameObject)Instantiate(cRight, transform.position, Quaternion.identity);
			cR[i].SetActiveRecursively(false);
			cR[i].active = false;
		}
		for (i = 0; i < 20; i++){
			coinss[i]= (GameObject)Instantiate(coin, transform.position, Quaternion.identity);
			coinss[i].active = false;
		}
		for (i = 0; i < 10; i++){
			flyers[i]= (GameObject)Instantiate(zFly, transform.position, Quaternion.identity);
			flyers[i].SetActiveRecursively(false);
			flyers[i].active = false;
		}
		for (i = 0; i < 4; i++){
			chains[i]= (GameObject)Instantiate(zChain, transform.position, Quaternion.identity);
			chains[i].SetActiveRecursively(false);
			chains[i].active = false;
		}
		for (i = 0; i < 4; i++){
			tanks[i]= (GameObject)Instantiate(zTank, transform.position, Quaternion.identity);
			tanks[i].SetActiveRecursively(false);
			tanks[i].active = false;
		}
		for (i = 0; i < 4; i++){
			cycles[i]= (GameObject)Instantiate(zCycle, transform.position, Quaternion.identity);
			cycles[i].SetActiveRecursively(false);
			cycles[i].active = false;
		}
		for (i = 0; i < 10; i++){
			deaths[i]= (GameObject)Instantiate(zDeath, transform.position, Quaternion.identity);
			deaths[i].SetActiveRecursively(false);
			deaths[i].active = false;
		}
		for (i = 0; i < 10; i++){
			deathsC[i]= (GameObject)Instantiate(cDeath, transform.position, Quaternion.identity);
			deathsC[i].SetActiveRecursively(false);
			deathsC[i].active = false;
		}
		for (i = 0; i < 4; i++){
			deathsT[i]= (GameObject)Instantiate(tankDeath, transform.position, Quaternion.identity);
			deathsT[i].SetActiveRecursively(false);
			deathsT[i].active = false;
		}
		for (i = 0; i < 10; i++){
			deathsF[i]= (GameObject)Instantiate(flyDeath, transform.position, Quaternion.identity);
			deathsF[i].SetActiveRecursively(false);
			deathsF[i].active = false;
		}
		for (i = 0; i < 20; i++){
			p1[i]= (GameObject)Instantiate(points10, transform.position, Quaternion.identity);
			p1[i].active = false;
		}
		for (i = 0; i < 10; i++){
			p5[i]= (GameObject)Instantiate(points50, transform.position, Quaternion.identity);
			p5[i].active = false;
		}
		for (i = 0; i < 10; i++){
			pNeg5[i]= (GameObject)Instantiate(pointsNeg50, transform.position, Quaternion.identity);
			pNeg5[i].active = false;
		}
		for (i = 0; i < 10; i++){
			enemyBullets[i]= (GameObject)Instantiate(enemyBullet, transform.position, Quaternion.identity);
			enemyBullets[i].active = false;
		}
		for (i = 0; i < 4; i++){
			jumps[i]= (GameObject)Instantiate(jump, transform.position, Quaternion.identity);
			jumps[i].active = false;
		}
		for (i = 0; i < 4; i++){
			watchOuts[i]= (GameObject)Instantiate(watchOut, transform.position, Quaternion.identity);
			watchOuts[i].active = false;
		}
		
	}
	
	/// <summary>
	/// Runs as a coroutine. Setting spawning first keeps Update from starting a Spawn during
	/// warm-up. The ten- and twenty-slot pools go on for 0.1 s and off again, then the four-slot
	/// pools the same way, and spawning clears after a further second, about 1.3 s in all.
	/// </summary>
	public virtual IEnumerator  Start (){
		spawning = true;
		//unpause then pause to prove to unity that the gameobjects are active/ not active which proves that they're set up
		
		for (i = 0; i < 10; i++){
			zL[i].SetActiveRecursively(true);
			zL[i].active = true;
			zR[i].active = true;
			zR[i].SetActiveRecursively(true);
			cL[i].active = true;
			cL[i].SetActiveRecursively(true);
			cR[i].active = true;
			cR[i].SetActiveRecursively(true);
			flyers[i].active = true;
			flyers[i].SetActiveRecursively(true);
			deaths[i].active = true;
			deaths[i].SetActiveRecursively(true);
			deathsC[i].active = true;
			deathsC[i].SetActiveRecursively(true);
			deathsF[i].active = true;
			deathsF[i].SetActiveRecursively(true);
			p5[i].active = true;
			pNeg5[i].active = true;
			enemyBullets[i].active = true;
		}
		for (i = 0; i < 20; i++){
			p1[i].active = true;
			coinss[i].active = true;
		}
			
		yield return new WaitForSeconds (.1f);
		for (i = 0; i < 10; i++){
			zL[i].SetActiveRecursively(false);
			zL[i].active = false;
			zR[i].active = false;
			zR[i].SetActiveRecursively(false);
			cL[i].active = false;
			cL[i].SetActiveRecursively(false);	
			cR[i].active = false;
			cR[i].SetActiveRecursively(false);
			flyers[i].active = false;
			flyers[i].SetActiveRecursively(false);
			deaths[i].active = false;
			deaths[i].SetActiveRecursively(false);
			deathsC[i].active = false;
			deathsC[i].SetActiveRecursively(false);
			deathsF[i].active = false;
			deathsF[i].SetActiveRecursively(false);
			p5[i].active = false;
			pNeg5[i].active = false;
			enemyBullets[i].active = false;
		}
		for (i = 0; i < 20; i++){
			p1[i].active = false;
			coinss[i].active = false;
		}
		yield return new WaitForSeconds (.1f);
		// Second pass for the four-slot pools; tanks are not in either pass, and deathsT is
		// toggled only through active.
		for (i = 0; i < 4; i++){
			chains[i].active = true;
			chains[i].SetActiveRecursively(true);
			cycles[i].active = true;
			cycles[i].SetActiveRecursively(true);
			deathsT[i].active = true;
			jumps[i].active = true;
			jumps[i].SetActiveRecursively(true);
			watchOuts[i].active = true;
			watchOuts[i].SetActiveRecursively(true);
		}
		yield return new WaitForSeconds (.1f);
		for (i = 0; i < 4; i++){
			chains[i].active = false;
			chains[i].SetActiveRecursively(false);
			cycles[i].active = false;
			cycles[i].SetActiveRecursively(false);
			deathsT[i].active = false;
			jumps[i].active = false;
			jumps[i].SetActiveRecursively(false);
			watchOuts[i].active = false;
			watchOuts[i].SetActiveRecursively(false);
		}
		yield return new WaitForSeconds (1);
		spawning = false;
	}
	
	// Update is called once per frame
	public virtual void  Update (){
		// Each frame a new spawn round starts only once the previous one has cleared spawning.
		if (!spawning){
			StartCoroutine(Spawn());
		}
		if (!checking1){
			StartCoroutine(ScoreCheck());
		}
	}
	public virtual IEnumerator  Spawn (){
		// Set at once so the next frame's Update does not start a second round. The spawn
		// coroutine started below, or the else branches of cases 8 and 9, clear it again.
		spawning = true;
		// With int arguments Random.Range excludes the upper bound. For example, with rangeValue 6
		// randNum is 0 to 5, so case 5 (a cR from the right) can come up but cases 6 and higher
		// cannot.
		randNum = Random.Range(0,rangeValue);
		switch(randNum){
			case 0: //zombie
					// Cases 0 and 3 play a zombie sound with their spawn; cases 1, 2, 4, 7 and 12
					// also drop a coin at right2.
					audio1.audio.PlayOneShot(zombie1);
					StartCoroutine(SpawnzL());
					break;
			case 1: //coin
					SpawnCoin();
					StartCoroutine(SpawnzL());
					break;
			case 2: 
					SpawnCoin();
					StartCoroutine(SpawnzR());
					break;
			case 3:
					audio1.audio.PlayOneShot(zombie2);
					StartCoroutine(SpawnzR());
					break;
			case 4:
					SpawnCoin();
					StartCoroutine(SpawncL());
					break;
			case 5:
					StartCoroutine(SpawncR());
					break;
			case 6 :
					StartCoroutine(SpawnFly());
					break;
			case 7: 
					SpawnCoin();
					StartCoroutine(SpawnChain());
					break;
			case 8: 
					// A roll of 3 spawns the cycle; any other roll spawns nothing this round.
					blah = Random.Range(0,5); //20% chance of random spawn from the right
					if (blah == 3){
						StartCoroutine(SpawnCycle());
					}
					else {
					// This wait keeps the round paced: without it the flag would clear at once and
					// Update would roll again on the next frame.
					yield return new WaitForSeconds(wait);
					spawning = false;
					}
					break;
			case 9: 
					blah = Random.Range(0,5);
					if (blah == 3){ //20% chance of random spawn from the left
						StartCoroutine(SpawnTank());
					}
					
					else {
					// Same pacing as case 8 when the tank roll misses.
					yield return new WaitForSeconds(wait);
					spawning = false;
					}
					break;
			case 10: StartCoroutine(SpawnzL());
					 break;
			case 11: StartCoroutine(SpawnzR());
				 	break;
			case 12:
					SpawnCoin();		
					StartCoroutine(SpawncL());
					break;
			case 13:
					StartCoroutine(SpawncR());
					break;			 	
			default : SpawnCoin();
					StartCoroutine(SpawnzL());
					break;			
		}
	}
	/// <summary>
	/// Sets checking1 before the two-second wait so only one check is pending at a time; in each
	/// branch a later if overrides an earlier one. Example, default branch with score 800: wait
	/// becomes .7 and then .5, and rangeValue stays 6, so rolls cover cases 0 to 5.
	/// </summary>
	public virtual IEnumerator  ScoreCheck (){
		switch(curLevel){
			case 2:
				checking1 = true;				
				yield return new WaitForSeconds(2);
				// Scores from 100 to 200 match none of the three wait checks, so wait keeps its
				// previous value.
				if (ScoreScript.score < 100)
					wait = .8f;
				if (ScoreScript.score > 200)
					wait = .6f;
				if (ScoreScript.score > 700)
					wait = .5f;
				rangeValue = 6;
				if (ScoreScript.score > 1000)
					rangeValue = 7;
				// Above 1300, rangeValue 13 also opens cases 7 to 12, including the chain, cycle
				// and tank rolls.
				if ( ScoreScript.score > 1300)
					rangeValue = 13;
				checking1 = false;
				break;
			case 3:
				checking1 = true;				
				yield return new WaitForSeconds(2);
				// Level 3 has only two settings: above 1500 the wide range with a .4 s wait,
				// otherwise a .5 s wait with rolls limited to cases 0 to 5.
				if (ScoreScript.score > 1500){
					rangeValue = 13;
					wait = .4f;
				}
				else{
				wait = .5f;
				rangeValue = 6;
				}
				checking1 = false;
				break;
			default: 
				checking1 = true;				
				yield return new WaitForSeconds(2);
				if (ScoreScript.score < 100)
					wait = 1;
				if (ScoreScript.score > 200)
					wait = .7f;
				if (ScoreScript.score > 700)
					wait = .5f;
				rangeValue = 6;
				if (ScoreScript.score > 1000)
					rangeValue = 7;
				if ( ScoreScript.score > 1300)
					rangeValue = 13;
				checking1 = false;
				break;
		}
	}
	/// <summary>
	/// Takes the first inactive object in the left zombie pool, moves it to left1 and activates it.
	/// If all ten are active, nothing spawns, but the wait and the flag reset still happen.
	/// </summary>
	public virtual IEnumerator  SpawnzL (){
		for (i = 0; i < 10; i++){
			if (!zL[i].active){
				zL[i].transform.position = left1.transform.position;
				zL[i].active = true;
				zL[i].SetActiveRecursively(true);
				break;
			}
		}
		yield return new WaitForSeconds (wait);
		spawning = false;
	}
	public virtual IEnumerator  SpawnzR (){
		for (i = 0; i < 10; i++){
			if (!zR[i].active){
				zR[i].transform.position = right1.transform.position;
				zR[i].active = true;
				zR[i].SetActiveRecursively(true);
				break;
			}
		}
		yield return new WaitForSeconds (wait);
		spawning = false;
	}
	public virtual IEnumerator  SpawncL (){
		// Only the first 7 of the 10 cL slots are searched, so this method never has more than
		// seven of them active at once.
		for (i = 0; i < 7; i++){
			if (!cL[i].active){
				cL[i].transform.position = left1.transform.position;
				cL[i].SetActiveRecursively(true);
				cL[i].active = true;
				break;
			}
		}
		yield return new WaitForSeconds (wait);
		spawning = false;
	}
	public virtual IEnumerator  SpawncR (){
		for (i = 0; i < 7; i++){
			if (!cR[i].active){
				cR[i].transform.position = right1.transform.position;
				cR[i].SetActiveRecursively(true);
				cR[i].active = true;
				break;
			}
		}
		yield return new WaitForSeconds (wait);
		spawning = false;
	}
	public virtual void  SpawnCoin (){
		// Coins search 18 of the 20 slots and appear at right2. There is no wait here; the enemy
		// spawn started alongside paces the round.
		for (i = 0; i < 18; i++){
			if (!coinss[i].active){
				coinss[i].transform.position = right2.transform.position;
				coinss[i].active = true;
				break;
			}
		}
	}
	public virtual IEnumerator  SpawnFly (){
		for (i = 0; i < 10; i++){
			if (!flyers[i].active){
				flyers[i].transform.position = left2.transform.position;
				flyers[i].SetActiveRecursively(true);
				flyers[i].active = true;
				break;
			}
		}
		yield return new WaitForSeconds(wait);
		// The zombie sound plays after the wait, just before spawning clears, not at the moment
		// the flyer appears.
		audio1.audio.PlayOneShot(zombie1);
		spawning = false;
	}
	/// <summary>
	/// Shows a jump sign and plays the chain sound before placing the chain at right1; the delay
	/// before clearing spawning is a fixed second rather than wait.
	/// </summary>
	public virtual IEnumerator  SpawnChain (){
		Jump1();
		audio1.audio.PlayOneShot(chain);
		for (i = 0; i < 4; i++){
			if (!chains[i].active){
				chains[i].transform.position = right1.transform.position;
				chains[i].SetActiveRecursively(true);
				chains[i].active = true;
				break;
			}
		}
		yield return new WaitForSeconds (1);
		spawning = false;
	}
	/// <summary>
	/// After the jump sign and a one-second lead, the loop has no break, so it activates every free
	/// cycle in turn, one per second, before a last second and the flag reset.
	/// </summary>
	public virtual IEnumerator  SpawnCycle (){
		Jump1();
		yield return new WaitForSeconds(1);
		audio1.audio.PlayOneShot(motor);
		for (i = 0; i < 4; i++){
			if (!cycles[i].active){
				cycles[i].transform.position = right1.transform.position;
				cycles[i].SetActiveRecursively(true);
				cycles[i].active = true;
				yield return new WaitForSeconds(1);
			}
		}
		yield return new WaitForSeconds (1);
		spawning = false;
	}
	/// <summary>
	/// Shows the warning sign, then after one second places the first free tank at left1.
	/// </summary>
	public virtual IEnumerator  SpawnTank (){
		WatchOut();
		yield return new WaitForSeconds(1);
		for (i = 0; i < 4; i++){
			if (!tanks[i].active){
				tanks[i].transform.position = left1.transform.position;
				tanks[i].SetActiveRecursively(true);
				tanks[i].active = true;
				break;
			}
		}
	}
	/// <summary>
	/// Static, so other scripts can call it with a Transform; it places the first free death effect
	/// at that position and does nothing when all ten are active. DeathC, DeathT and DeathF follow
	/// the same pattern for their own pools.
	/// </summary>
	public static void  Death ( Transform t   ){
		for (int i = 0; i < 10; i++){
			if (!deaths[i].active){
				deaths[i].transform.position = t.position;
				deaths[i].active = true;
				deaths[i].SetActiveRecursively(true);
				break;
			}
		}
	}
	public static void  DeathC ( Transform t   ){
		for (int i = 0; i < 10; i++){
			if (!deathsC[i].active){
				deathsC[i].transform.position = t.position;
				deathsC[i].active = true;
				deathsC[i].SetActiveRecursively(true);
				break;
			}
		}
	}
	public static void  DeathT ( Transform t   ){
		for (int i = 0; i < 4; i++){
			if (!deathsT[i].active){
				deathsT[i].transform.position = t.position;
				deathsT[i].active = true;
				deathsT[i].SetActiveRecursively(true);
				break;
			}
		}
	}
	public static void  DeathF ( Transform t   ){
		for (int i = 0; i < 10; i++){
			if (!deathsF[i].active){
				deathsF[i].transform.position = t.position;
				deathsF[i].active = true;
				deathsF[i].SetActiveRecursively(true);
				break;
			}
		}
	}
	/// <summary>
	/// Score popups are switched on with active alone, matching how Awake switched them off.
	/// </summary>
	public static void  Points10 ( Transform t   ){
		for (int i = 0; i < 20; i++){
			if (!p1[i].active){
				p1[i].transform.position = t.position;
				p1[i].active = true;
				break;
			}
		}
	}
	public static void  Points50 ( Transform t   ){
		for (int i = 0; i < 10; i++){
			if (!p5[i].active){
				p5[i].transform.position = t.position;
				p5[i].active = true;
				break;
			}
		}
	}
	public static void  PointsNeg50 ( Transform t   ){
		for (int i = 0; i < 10; i++){
			if (!pNeg5[i].active){
				pNeg5[i].transform.position = t.position;
				pNeg5[i].active = true;
				break;
			}
		}
	}
	/// <summary>
	/// Places the first free enemy bullet at t; only its position is set here, and nothing happens
	/// when all ten are active.
	/// </summary>
	public static void  Shoot ( Transform t   ){
		for (int i = 0; i < 10; i++){
			if (!enemyBullets[i].active){
				enemyBullets[i].transform.position = t.position;
				enemyBullets[i].active = true;
				break;
			}
		}
	}
	/// <summary>
	/// Places a jump sign at jumpArea; when all four signs are active, no new one is shown.
	/// </summary>
	public virtual void  Jump1 (){
		for (i = 0; i < 4; i++){
			if (!jumps[i].active){
				jumps[i].transform.position = jumpArea.position;
				jumps[i].active = true;
				break;
			}
		}
	}
	/// <summary>
	/// Places a warning sign at watchOutArea; when all four are active, no new one is shown.
	/// </summary>
	public virtual void  WatchOut (){
		for (i = 0; i < 4; i++){
			if (!watchOuts[i].active){
				watchOuts[i].transform.position = watchOutArea.position;
				watchOuts[i].active = true;
				break;
			}
		}
	}
}
