// Stand-in for the LeanTween tweening library: each tween moves its value every frame by
// Time.deltaTime over its time, eased where set, ends exactly on the target, and is dropped with a
// destroyed object.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum LeanTweenType { linear, easeOutBounce }

public class LTDescr
{
	internal UnityEngine.Object owner;
	internal float time, passed;
	internal Action<float> apply;
	internal LeanTweenType ease = LeanTweenType.linear;

	public LTDescr setEase(LeanTweenType easeType)
	{
		ease = easeType;
		return this;
	}

	internal float Eased(float t)
	{
		if (ease != LeanTweenType.easeOutBounce) return t;
		if (t < 1f / 2.75f) return 7.5625f * t * t;
		if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
		if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
		t -= 2.625f / 2.75f;
		return 7.5625f * t * t + 0.984375f;
	}
}

public static class LeanTween
{
	internal static readonly List<LTDescr> tweens = new List<LTDescr>();

	static LTDescr Add(UnityEngine.Object owner, float time, Action<float> apply)
	{
		LTDescr d = new LTDescr { owner = owner, time = time, apply = apply };
		tweens.Add(d);
		return d;
	}

	// From start to target by the eased ratio; the last step sets the target itself.
	static LTDescr Vector(UnityEngine.Object owner, Func<Vector3> get, Action<Vector3> set, Vector3 to, float time)
	{
		Vector3 from = get();
		return Add(owner, time, t => set(t >= 1f ? to : from + (to - from) * t));
	}

	public static LTDescr move(GameObject gameObject, Vector3 to, float time)
	{
		Transform tr = gameObject.transform;
		return Vector(gameObject, () => tr.position, v => tr.position = v, to, time);
	}

	public static LTDescr move(RectTransform rectTransform, Vector2 to, float time)
	{
		return Vector(rectTransform, () => rectTransform.anchoredPosition, v => rectTransform.anchoredPosition = v, to, time);
	}

	public static LTDescr moveX(GameObject gameObject, float to, float time)
	{
		Transform tr = gameObject.transform;
		return Vector(gameObject, () => tr.position, v => tr.position = v, new Vector3(to, tr.position.y, tr.position.z), time);
	}

	public static LTDescr scale(GameObject gameObject, Vector3 to, float time)
	{
		Transform tr = gameObject.transform;
		return Vector(gameObject, () => tr.localScale, v => tr.localScale = v, to, time);
	}

	public static LTDescr rotateAround(GameObject gameObject, Vector3 axis, float add, float time)
	{
		Transform tr = gameObject.transform;
		Quaternion from = tr.rotation;
		return Add(gameObject, time, t => tr.rotation = Quaternion.AngleAxis(add * t, axis) * from);
	}

	// Called by the engine once a frame.
	internal static void Update()
	{
		foreach (LTDescr d in tweens.ToArray())
		{
			if (!d.owner) { tweens.Remove(d); continue; }
			d.passed += Time.deltaTime;
			float t = d.time <= 0f ? 1f : Math.Min(1f, d.passed / d.time);
			d.apply(t >= 1f ? 1f : d.Eased(t));
			if (t >= 1f) tweens.Remove(d);
		}
	}
}
