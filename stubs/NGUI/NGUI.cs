// Small working replacement of the NGUI widgets the game's scripts use (NGUI is a Unity plug-in, global namespace):
// labels keep their text, a toggle flips on a click, a listener hands a click on, a tween moves its object.
using System;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UI2DSprite : MonoBehaviour { }

public class UITexture : MonoBehaviour
{
	public Texture mainTexture;
}

public class UIToggle : MonoBehaviour
{
	public bool value;

	void OnClick() => value = !value;
}

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public VoidDelegate onClick;

	public static UIEventListener Get(GameObject go) => go.GetComponent<UIEventListener>() ?? go.AddComponent<UIEventListener>();

	void OnClick() => onClick?.Invoke(gameObject);
}

// Moves its object's localPosition between from (factor 0) and to (factor 1) over duration, once played.
public class TweenPosition : MonoBehaviour
{
	public Vector3 from, to;
	public float duration = 1;
	public float tweenFactor;
	int direction;

	public void Play(bool forward) => direction = forward ? 1 : -1;

	public void ResetToBeginning() => tweenFactor = direction < 0 ? 1 : 0;

	void Update()
	{
		if (direction == 0) return;
		tweenFactor = Math.Clamp(tweenFactor + direction * Time.deltaTime / duration, 0, 1);
		transform.localPosition = from + (to - from) * tweenFactor;
	}

	/// <summary>
	/// NGUI jumps straight to pos for a duration of zero or less; this stub always tweens.
	/// </summary>
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = go.GetComponent<TweenPosition>() ?? go.AddComponent<TweenPosition>();
		tween.from = go.transform.localPosition;
		tween.to = pos;
		tween.duration = duration;
		tween.tweenFactor = 0;
		tween.Play(true);
		return tween;
	}
}
