/*
 * Spawns the player prefab, pools ten shots per side, and turns touches into game actions. Awake
 * instantiates the player, then looks up its parts by name across the scene. Update raycasts each
 * new touch and dispatches on the name of the collider it hits. Shooting reuses the first inactive
 * pooled projectile and counts shots in ScoreScript. Retry and Home reset ScoreScript and
 * SpawnScript statics before loading scene 1 or 0. Die moves the end-of-game objects into place.
 */
using System;
using System.Collections;
using UnityEngine;

[System.Serializable()]
public class spawnplayer : UnityEngine.MonoBehaviour
{
	public UnityEngine.Transform player;
	
	public UnityEngine.GameObject projectile;
	
	public UnityEngine.GameObject projectile2;
	
	public UnityEngine.Transform gun;
	
	public UnityEngine.Transform body;
	
	public UnityEngine.Transform head;
	
	public UnityEngine.Transform button;
	
	public float speed = 20f;
	
	public UnityEngine.Transform pausebutton;
	
	public bool paused = false;
	
	public UnityEngine.Material pausedTex;
	
	public UnityEngine.Material playText;
	
	public UnityEngine.Transform weapon;
	
	public UnityEngine.Transform coverObject;
	
	public UnityEngine.Transform gameOver;
	
	public UnityEngine.Transform fadeObject;
	
	public UnityEngine.Transform controlButtons;
	
	public int i = 0;
	
	public int i2 = 0;
	
	/// <summary>
	/// Fixed pools of ten left and ten right projectiles, created inactive in Awake; a shot
	/// activates the first free one instead of instantiating.
	/// </summary>
	public UnityEngine.GameObject[] p1 = new UnityEngine.GameObject[10];
	
	public UnityEngine.GameObject[] p2 = new UnityEngine.GameObject[10];
	
	private UnityEngine.RaycastHit hit;
	
	private UnityEngine.Ray ray;
	
	private UnityEngine.GameObject player1;
	
	private UnityEngine.GameObject head1;
	
	private UnityEngine.GameObject body1;
	
	private UnityEngine.GameObject gun1;
	
	private UnityEngine.GameObject leftShot1;
	
	private UnityEngine.GameObject rightShot1;
	
	private UnityEngine.AudioClip weaponSound;
	
	public virtual void Awake()
	{
		UnityEngine.Object.Instantiate(player, this.transform.position, this.transform.rotation);
		// Instantiate names the copy after the prefab plus "(Clone)", so this lookup finds the
		// player only if the prefab is named PlayerPrefab.
		player1 = UnityEngine.GameObject.Find("PlayerPrefab(Clone)");
		head1 = UnityEngine.GameObject.Find("PlayerHead");
		body1 = UnityEngine.GameObject.Find("PlayerTorso");
		gun1 = UnityEngine.GameObject.Find("PlayerGun");
		leftShot1 = UnityEngine.GameObject.Find("ShotLeft");
		rightShot1 = UnityEngine.GameObject.Find("ShotRight");
		weaponSound = ScoreScript.myClip;
		i = 0;
		while (i < 10)
		{
			p1[i] = UnityEngine.Object.Instantiate(projectile, this.transform.position, UnityEngine.Quaternion.identity) as UnityEngine.GameObject;
			p1[i].gameObject.active = false;
			p2[i] = UnityEngine.Object.Instantiate(projectile2, this.transform.position, UnityEngine.Quaternion.identity) as UnityEngine.GameObject;
			p2[i].gameObject.active = false;
			i = (i + 1);
		}
	}
	
	public virtual void Update()
	{
		i2 = 0;
		// Each touch that began this frame is raycast up to 40 units from the main camera, and the
		// hit collider's name picks the action.
		while (i2 < UnityEngine.Input.touchCount)
		{
			if (UnityEngine.Input.GetTouch(i2).phase == UnityEngine.TouchPhase.Began)
			{
				ray = UnityEngine.Camera.main.ScreenPointToRay(UnityEngine.Input.GetTouch(i2).position);
				if (UnityEngine.Physics.Raycast(ray, out hit, 40))
				{
					// Jump, Left and Right are ignored while paused, but Pause, Retry and Home
					// still respond.
					if (hit.collider.gameObject.name == "Jump" && !paused)
					{
						Jumping();
					}
					else
					{
						if (hit.collider.gameObject.name == "Left" && !paused)
						{
							StartCoroutine(ShootLeft());
						}
						else
						{
							if (hit.collider.gameObject.name == "Right" && !paused)
							{
								StartCoroutine(ShootRight());
							}
							else
							{
								if (hit.collider.gameObject.name == "Pause")
								{
									PauseCheck();
								}
								else
								{
									if (hit.collider.gameObject.name == "Retry")
									{
										Retry();
									}
									else
									{
										if (hit.collider.gameObject.name == "Home")
										{
											StartCoroutine(Home());
										}
									}
								}
							}
						}
					}
				}
			}
			i2 = (i2 + 1);
		}
	}
	
	public virtual IEnumerator ShootLeft()
	{
		this.audio.PlayOneShot(weaponSound);
		gun1.animation.Play("ShootAnimLeft");
		// If all ten projectiles are active, none is launched, but the sound, animation and shot
		// counts still occur.
		i = 0;
		while (i < 10)
		{
			if (!p1[i].gameObject.active)
			{
				p1[i].transform.position = leftShot1.transform.position;
				p1[i].gameObject.active = true;
				break;
			}
			i = (i + 1);
		}
		// A texture scale of -1 on x mirrors the head, body and gun; they stay mirrored until
		// ShootRight sets x back to 1.
		head1.renderer.material.mainTextureScale = new UnityEngine.Vector2(-1f, -1f);
		body1.renderer.material.mainTextureScale = new UnityEngine.Vector2(-1f, -1f);
		gun1.renderer.material.mainTextureScale = new UnityEngine.Vector2(-1f, -1f);
		ScoreScript.shotsFired = (ScoreScript.shotsFired + 1);
		ScoreScript.totalShots = (ScoreScript.totalShots + 1);
		// This wait uses scaled time, so a pause (timeScale 0) holds the gun in its shooting
		// animation until play resumes.
		yield return new UnityEngine.WaitForSeconds(1f);
		gun1.animation.Play("PlayerGun Animation");
	}
	
	public virtual IEnumerator ShootRight()
	{
		this.audio.PlayOneShot(weaponSound);
		gun1.animation.Play("ShootAnim");
		i = 0;
		while (i < 10)
		{
			if (!p2[i].gameObject.active)
			{
				p2[i].transform.position = rightShot1.transform.position;
				p2[i].gameObject.active = true;
				break;
			}
			i = (i + 1);
		}
		head1.renderer.material.mainTextureScale = new UnityEngine.Vector2(1f, -1f);
		gun1.renderer.material.mainTextureScale = new UnityEngine.Vector2(1f, -1f);
		body1.renderer.material.mainTextureScale = new UnityEngine.Vector2(1f, -1f);
		ScoreScript.shotsFired = (ScoreScript.shotsFired + 1);
		ScoreScript.totalShots = (ScoreScript.totalShots + 1);
		yield return new UnityEngine.WaitForSeconds(1f);
		gun1.animation.Play("PlayerGun Animation");
	}
	
	public virtual void Jumping()
	{
		player1.animation.Play("Jumping");
	}
	
	public virtual void Retry()
	{
		// Time.timeScale persists across level loads, so it is restored first in case Retry is
		// pressed while paused.
		UnityEngine.Time.timeScale = 1.0f;
		UnityEngine.GameObject.Find("ScoreBox(Clone)").SendMessage("ScoreSave");
		paused = false;
		ScoreScript.score = 0;
		ScoreScript.civKilled = 0;
		ScoreScript.shotsFired = 0;
		SpawnScript.bossBattleOn = false;
		UnityEngine.Application.LoadLevel(1);
	}
	
	public virtual IEnumerator Home()
	{
		UnityEngine.Time.timeScale = 1.0f;
		fadeObject.GetComponent("FadeScript").SendMessage("FOut");
		// timeScale was set to 1 just above, so this half-second wait for the fade can elapse even
		// if Home was pressed while paused.
		yield return new UnityEngine.WaitForSeconds(0.5f);
		UnityEngine.GameObject.Find("ScoreBox(Clone)").SendMessage("ScoreSave");
		paused = false;
		ScoreScript.score = 0;
		ScoreScript.civKilled = 0;
		ScoreScript.shotsFired = 0;
		SpawnScript.bossBattleOn = false;
		UnityEngine.Application.LoadLevel(0);
	}
	
	public virtual void PauseCheck()
	{
		if (!paused)
		{
			// A time scale of 0 stops physics and scaled-time waits. The button moves to z -25
			// while paused and back to z 20 on resume.
			UnityEngine.Time.timeScale = 0.0f;
			paused = true;
			button.transform.position = new UnityEngine.Vector3(0, 1, -25);
			pausebutton.renderer.material = playText;
		}
		else
		{
			if (paused)
			{
				UnityEngine.Time.timeScale = 1.0f;
				paused = false;
				pausebutton.renderer.material = pausedTex;
				button.transform.position = new UnityEngine.Vector3(0, 1, 20);
			}
		}
	}
	
	/// <summary>
	/// Runs on a Die message and moves the cover, button and game-over objects to fixed positions,
	/// pushing the control buttons to z 30.
	/// </summary>
	public virtual void Die()
	{
		coverObject.transform.position = new UnityEngine.Vector3(-34, 23, -30);
		button.transform.position = new UnityEngine.Vector3(0, 1, -25);
		gameOver.transform.position = new UnityEngine.Vector3(0, 10, -25);
		controlButtons.transform.position = new UnityEngine.Vector3(2.708867f, 0, 30);
		if (ScoreScript.score > ScoreScript.hiScore)
		{
			ScoreScript.hiScore = ScoreScript.score;
		}
	}
}
