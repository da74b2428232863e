// Stand-in for EZ GUI's tweens (EZAnimation, AnimateScale, AnimatePosition, FadeSprite): each is a
// component on the animated object that waits its delay, eases from start to end over its duration
// in the object's frames, then calls the finish delegate and removes itself. A new tween of the same
// kind on an object replaces the running one.
using UnityEngine;

public abstract class EZAnimation : MonoBehaviour
{
	public enum ANIM_MODE { To, By }
	public enum EASING_TYPE { None }
	public delegate float Interpolator(float time, float start, float delta, float duration);
	public delegate void CompletionDelegate(EZAnimation anim);

	public static float linear(float t, float b, float c, float d) { return c * t / d + b; }
	public static float sinusInOut(float t, float b, float c, float d) { return -c / 2f * (Mathf.Cos(Mathf.PI * t / d) - 1f) + b; }
	public static Interpolator GetInterpolator(EASING_TYPE type) { return linear; }

	Interpolator interp;
	float duration, wait, time;
	bool started;
	CompletionDelegate onStart, onFinish;

	protected static T Begin<T>(GameObject go, Interpolator interp, float duration, float delay, CompletionDelegate start, CompletionDelegate finish) where T : EZAnimation
	{
		foreach (T old in go.GetComponents<T>()) { old.enabled = false; Destroy(old); }
		T a = go.AddComponent<T>();
		a.interp = interp; a.duration = duration; a.wait = delay; a.onStart = start; a.onFinish = finish;
		return a;
	}
	protected virtual void Began() { }
	protected abstract void Apply(float fraction);

	public void Update()
	{
		if (interp == null) { Destroy(this); return; }
		if (wait > 0) { wait -= Time.deltaTime; return; }
		if (!started) { started = true; Began(); if (onStart != null) onStart(this); }
		time += Time.deltaTime;
		if (time < duration) { Apply(interp(time, 0f, 1f, duration)); return; }
		Apply(1f);
		Destroy(this);
		if (onFinish != null) onFinish(this);
	}
}

// The start is the object's scale or position when the tween begins, unless the call gives one;
// By adds the given amount to the start.
public class AnimateScale : EZAnimation
{
	Vector3 from, to;
	bool fromGiven, by;
	public static AnimateScale Do(GameObject go, ANIM_MODE mode, Vector3 dest, Interpolator interp, float duration)
	{
		return Do(go, mode, dest, interp, duration, 0f, null, null);
	}
	public static AnimateScale Do(GameObject go, ANIM_MODE mode, Vector3 dest, Interpolator interp, float duration, float delay, CompletionDelegate start, CompletionDelegate finish)
	{
		AnimateScale a = Begin<AnimateScale>(go, interp, duration, delay, start, finish);
		a.to = dest; a.by = mode == ANIM_MODE.By;
		return a;
	}
	public static AnimateScale Do(GameObject go, ANIM_MODE mode, Vector3 start, Vector3 dest, Interpolator interp, float duration, float delay, CompletionDelegate startDel, CompletionDelegate finishDel)
	{
		AnimateScale a = Do(go, mode, dest, interp, duration, delay, startDel, finishDel);
		a.from = start; a.fromGiven = true;
		return a;
	}
	protected override void Began()
	{
		if (!fromGiven) from = transform.localScale;
		if (by) to = from + to;
	}
	protected override void Apply(float f) { transform.localScale = from + (to - from) * f; }
}

public class AnimatePosition : EZAnimation
{
	Vector3 from, to;
	bool by;
	public static AnimatePosition Do(GameObject go, ANIM_MODE mode, Vector3 dest, Interpolator interp, float duration, float delay, CompletionDelegate start, CompletionDelegate finish)
	{
		AnimatePosition a = Begin<AnimatePosition>(go, interp, duration, delay, start, finish);
		a.to = dest; a.by = mode == ANIM_MODE.By;
		return a;
	}
	protected override void Began()
	{
		from = transform.position;
		if (by) to = from + to;
	}
	protected override void Apply(float f) { transform.position = from + (to - from) * f; }
}

public class FadeSprite : EZAnimation
{
	SpriteRoot sprite;
	Color from, to;
	public static FadeSprite Do(SpriteRoot sprite, ANIM_MODE mode, Color start, Color dest, Interpolator interp, float duration, float delay)
	{
		FadeSprite a = Begin<FadeSprite>(sprite.gameObject, interp, duration, delay, null, null);
		a.sprite = sprite; a.from = start; a.to = mode == ANIM_MODE.By ? new Color(start.r + dest.r, start.g + dest.g, start.b + dest.b, start.a + dest.a) : dest;
		return a;
	}
	protected override void Apply(float f) { sprite.SetColor(Color.Lerp(from, to, f)); }
}
