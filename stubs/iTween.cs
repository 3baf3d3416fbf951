// Replacement for iTween, the tweening library: MoveTo and RotateTo carry an object's position or rotation to
// a target, evenly over a time in seconds of scaled time. A new MoveTo on an object replaces its running MoveTo,
// and likewise RotateTo.
using System;
using UnityEngine;

public class iTween : MonoBehaviour {

	bool rotate;
	Vector3 from, to;
	float time, elapsed;

	public static void MoveTo(GameObject target, Vector3 position, float time) { Begin(target, false, position, time); }
	public static void RotateTo(GameObject target, Vector3 rotation, float time) { Begin(target, true, rotation, time); }

	static void Begin(GameObject target, bool rotate, Vector3 to, float time) {
		foreach (iTween running in target.GetComponents<iTween>())
			if (running.rotate == rotate)
				Destroy(running);
		iTween tween = target.AddComponent<iTween>();
		tween.rotate = rotate;
		tween.from = rotate ? target.transform.localEulerAngles : target.transform.position;
		tween.to = to;
		tween.time = time;
	}

	void Update () {
		elapsed += Time.deltaTime;
		Vector3 value = from + (to - from) * Math.Min(elapsed / time, 1);
		if (rotate)
			transform.localEulerAngles = value;
		else
			transform.position = value;
		if (elapsed >= time)
			Destroy(this);
	}
}
