// Stand-in for NGUI, the game's UI library: widgets hold what the scripts set (text, sprite,
// fill, alpha, bar value); tweens move an alpha or a local position over their duration and run
// onFinished at the end; UIPlayTween plays the tweens of its target; a button's onClick holds the
// calls that a click makes. Only the members that the scripts and the host use.
using System.Collections.Generic;
using UnityEngine;

public class UIRect : MonoBehaviour
{
	public float alpha = 1f;
}

public class UIPanel : UIRect { }
public class UIWidget : UIRect { }

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1f;
	public Color color = new Color(1, 1, 1, 1);
}

public class UITexture : UIWidget { }

public class UIProgressBar : UIWidget
{
	public float value;
}

public class UISlider : UIProgressBar { }

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}

public class SpinWithMouse : MonoBehaviour
{
	public float speed = 1f;
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();
}

public class EventDelegate
{
	public delegate void Callback();
	Callback call;

	public EventDelegate(Callback call) { this.call = call; }
	public string methodName { get { return call.Method.Name; } }
	public void Execute() { call(); }

	// A callback goes into the list once.
	public static void Add(List<EventDelegate> list, Callback callback)
	{
		foreach (EventDelegate d in list) if (d.call == callback) return;
		list.Add(new EventDelegate(callback));
	}
	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) d.Execute();
	}
}

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	float factor;
	bool forward = true;

	// Plays while enabled, on the real clock as NGUI does, so that a pause does not stop it.
	void Update()
	{
		float step = duration > 0f ? Time.unscaledDeltaTime / duration : 1f;
		factor = Mathf.Clamp01(factor + (forward ? step : -step));
		Sample(factor);
		if (factor == (forward ? 1f : 0f)) Finish();
	}
	void Finish()
	{
		enabled = false;
		EventDelegate.Execute(onFinished);
	}
	// Goes on from where the tween stands: one that stands at its end already has finished.
	public void Play(bool playForward)
	{
		forward = playForward;
		enabled = true;
		if (factor == (forward ? 1f : 0f)) Finish();
	}
	public void Play() { Play(true); }
	public void PlayForward() { Play(true); }
	public void PlayReverse() { Play(false); }
	public void ResetToBeginning()
	{
		factor = forward ? 0f : 1f;
		Sample(factor);
	}
	protected abstract void Sample(float f);
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;
	protected override void Sample(float f) { GetComponent<UIRect>().alpha = Mathf.Lerp(from, to, f); }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	protected override void Sample(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class UIPlayTween : MonoBehaviour
{
	public GameObject tweenTarget;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	UITweener[] playing;

	public void Play(bool forward)
	{
		playing = (tweenTarget == null ? gameObject : tweenTarget).GetComponents<UITweener>();
		foreach (UITweener t in playing) t.Play(forward);
	}
	void Update()
	{
		if (playing == null) return;
		foreach (UITweener t in playing) if (t.enabled) return;
		playing = null;
		EventDelegate.Execute(onFinished);
	}
}
