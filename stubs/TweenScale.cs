// Stand-in for the NGUI-style tween scripts (UITweener, TweenScale): Begin tweens an object's local
// scale from its current scale to the given one over the duration, then disables itself.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseInOut,
	}

	public Method method = Method.Linear;
	public float duration = 1f;
	protected float factor;

	protected void Update()
	{
		factor = duration > 0 ? System.Math.Min(factor + Time.deltaTime / duration, 1) : 1;
		float value = method == Method.EaseInOut ? factor * factor * (3 - 2 * factor) : factor;
		OnUpdate(value);
		if (factor >= 1)
		{
			enabled = false;
		}
	}

	protected abstract void OnUpdate(float value);
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = go.GetComponent<TweenScale>();
		tween.from = go.transform.localScale;
		tween.to = scale;
		tween.duration = duration;
		tween.factor = 0;
		tween.enabled = true;
		return tween;
	}

	protected override void OnUpdate(float value)
	{
		transform.localScale = from + (to - from) * value;
	}
}
