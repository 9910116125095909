// Stand-in for iTween (outside code): MoveTo, RotateTo and ScaleTo take the object there in a
// straight line over the given seconds of game time, as a component on the object.
using System;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Vector3 from, to;
	float time, elapsed;
	Action<Vector3> apply;

	public static void MoveTo(GameObject target, Vector3 position, float time) =>
		Tween(target, target.transform.position, position, time, value => target.transform.position = value);

	public static void RotateTo(GameObject target, Vector3 rotation, float time) =>
		Tween(target, target.transform.eulerAngles, rotation, time, value => target.transform.eulerAngles = value);

	public static void ScaleTo(GameObject target, Vector3 scale, float time) =>
		Tween(target, target.transform.localScale, scale, time, value => target.transform.localScale = value);

	static void Tween(GameObject target, Vector3 from, Vector3 to, float time, Action<Vector3> apply)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = from;
		tween.to = to;
		tween.time = time;
		tween.apply = apply;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float done = Math.Min(1f, elapsed / time);
		apply(Vector3.Lerp(from, to, done));
		if (done >= 1f)
			Destroy(this);
	}
}
