// Stand-in for NGUI: the event listener, sprite and tweens that the scripts call.
using System;
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void BoolDelegate(GameObject go, bool state);

	public BoolDelegate onPress;

	void OnPress(bool isPressed) { onPress?.Invoke(gameObject, isPressed); }

	public static UIEventListener Get(GameObject go) => go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
	public int height;
}

// Moves its value from `from` to `to` (or back) over duration, a frame at a time, and stops at the end.
public abstract class UITweener : MonoBehaviour
{
	public Vector3 from, to;
	public float duration = 1;
	float factor;
	int direction = 1;
	bool playing;

	public void ResetToBeginning()
	{
		factor = direction < 0 ? 1 : 0;
		Set(Vector3.Lerp(from, to, factor));
	}

	public void PlayForward() { Play(1); }

	public void PlayReverse() { Play(-1); }

	void Play(int dir)
	{
		direction = dir;
		playing = true;
	}

	protected void Update()
	{
		if (!playing)
			return;
		factor = Math.Clamp(factor + direction * Time.deltaTime / duration, 0, 1);
		Set(Vector3.Lerp(from, to, factor));
		playing = factor > 0 && factor < 1;
	}

	protected abstract void Set(Vector3 value);
}

public class TweenScale : UITweener
{
	protected override void Set(Vector3 value) { transform.localScale = value; }
}

public class TweenRotation : UITweener
{
	protected override void Set(Vector3 value) { transform.localEulerAngles = value; }
}
