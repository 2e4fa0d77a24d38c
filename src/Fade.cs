using System.Collections;
using UnityEngine;

public class Fade : MonoBehaviour {
	
	public static Fade use;
	
	void Awake() {
		use = this;
	}
	
	/// <summary>
	/// Each frame sets the alpha by the share of time passed, eased, and ends exactly at end.
	/// </summary>
	public IEnumerator Alpha(GUITexture texture, float start, float end, float time, EaseType easeType = EaseType.None) {
		for (float t = 0; t < 1; t += Time.deltaTime / time) {
			SetAlpha(texture, start + (end - start) * Ease(t, easeType));
			yield return null;
		}
		SetAlpha(texture, end);
	}
	
	static float Ease(float t, EaseType easeType) {
		switch (easeType) {
			case EaseType.In:
				return t * t;
			case EaseType.Out:
				return 1 - (1 - t) * (1 - t);
			case EaseType.InOut:
				return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
			default:
				return t;
		}
	}
	
	static void SetAlpha(GUITexture texture, float alpha) {
		Color color = texture.color;
		color.a = alpha;
		texture.color = color;
	}
}
