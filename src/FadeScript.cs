/*
 * Switches the hi and coin objects on or off alongside fades on this object's GUITexture, and
 * Awake starts the fade-in at load.
 */
using UnityEngine;

public class FadeScript : MonoBehaviour {
	
	public GameObject hi;
	public GameObject coin;
	
	public virtual void Awake() {
		FIn2();
	}
	
	public virtual void FIn() {
		Fade.use.StartCoroutine(Fade.use.Alpha (guiTexture,1.0f,0,0.1f));
		Enable();
	}
	
	public virtual void FOut() {
		// Mirrors FIn, with the first two numbers swapped and EaseType.In added.
		Fade.use.StartCoroutine(Fade.use.Alpha (guiTexture,0,1.0f,0.1f,EaseType.In));
		Disable();
	}
	
	public virtual void FIn2() {
		Fade.use.StartCoroutine(Fade.use.Alpha (guiTexture,1.0f,0,0.5f));
		Enable();
	}

	public virtual void Disable() {
		hi.gameObject.active = false;
		coin.gameObject.active = false;
	}
	
	public virtual void Enable() {
		hi.gameObject.active = true;
		coin.gameObject.active = true;
	}
}
