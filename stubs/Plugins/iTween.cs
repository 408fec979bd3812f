// Stand-in for the iTween tweening plug-in, written from its callers: FadeTo and FadeFrom ease the
// alpha of the object's material colour over the given seconds; a call that repeats the running fade
// (same end alpha and time) leaves it running, one with other values replaces it.
using UnityEngine;

public class iTween : MonoBehaviour {

	private float desde, hasta, duracion, transcurrido;

	public static void FadeTo(GameObject target, float alpha, float time) {
		Fade(target, target.renderer.material.color.a, alpha, time);
	}

	// The alpha is set at once and eased back to where it was.
	public static void FadeFrom(GameObject target, float alpha, float time) {
		Fade(target, alpha, target.renderer.material.color.a, time);
	}

	private static void Fade(GameObject target, float from, float to, float time) {
		iTween tween = target.GetComponent<iTween>();
		if (!tween) tween = target.AddComponent<iTween>();
		else if (tween.hasta == to && tween.duracion == time && tween.transcurrido < time) return;
		tween.desde = from;
		tween.hasta = to;
		tween.duracion = time;
		tween.transcurrido = 0;
		tween.Alpha(from);
	}

	void Update() {
		transcurrido += Time.deltaTime;
		Alpha(Mathf.Lerp(desde, hasta, duracion > 0 ? transcurrido / duracion : 1));
	}

	private void Alpha(float a) {
		Color color = renderer.material.color;
		color.a = a;
		renderer.material.color = color;
	}
}
