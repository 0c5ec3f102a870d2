/*
 * Fades a UI widget's alpha with a tween and turns the widget off once it is fully transparent.
 * Each fade stops the tween this component last started, enables the widget so the fade is
 * visible, tweens from the current alpha to the target, then runs CheckEnablePanel when it
 * finishes. The widget is fetched in OnEnable and after a level load, and the other methods need
 * it set.
 */
using UnityEngine;

public class PanelTween : MonoBehaviour
{
    const float TRANSITION_SPEED = .1f;

    UIWidget _container;
    TweenAlpha _ta;

    public bool IsVisible
    {
        get
        {
            return _container.alpha > 0;
        }
    }

    public float Alpha
    {
        get
        {
            return _container.alpha;
        }
        set
        {
            _container.alpha = value;
        }
    }

    void OnEnable()
    {
        _container = GetComponent<UIWidget>();
    }

    /// <summary>
    /// Only an alpha of exactly 0 disables the widget; even 0.01 keeps it enabled.
    /// </summary>
    void CheckEnablePanel()
    {
        _container.enabled = (Alpha > 0);
    }

    void OnLevelWasLoaded()
    {
        _container = GetComponent<UIWidget>();
    }

    public void SetAlpha(float alpha)
    {
        StopIfRunning();
        _container.alpha = alpha;
        CheckEnablePanel();
    }

    public void FadeContainerToAlpha(float targetAlpha, float time = TRANSITION_SPEED)
    {
        _container.enabled = true;
        StopIfRunning();
        _ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        // Starting from the current alpha lets an interrupted fade continue: at 0.4, a fade in
        // runs from 0.4 to 1 over the full time.
        _ta.from = Alpha;
        _ta.to = targetAlpha;
        // Set replaces earlier finish handlers, so only one CheckEnablePanel call is queued.
        EventDelegate.Set(_ta.onFinished, CheckEnablePanel);
    }

    public void FadeContainerIn(float time = TRANSITION_SPEED)
    {
        StopIfRunning();

        _container.enabled = true;

        _ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        _ta.from = Alpha;
        _ta.to = 1;
        EventDelegate.Set(_ta.onFinished, CheckEnablePanel);
    }

    public void FadeContainerOut(float time = TRANSITION_SPEED)
    {
        StopIfRunning();

        _container.enabled = true;

        _ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        _ta.from = Alpha;
        _ta.to = 0;
        EventDelegate.Set(_ta.onFinished, CheckEnablePanel);
    }

    public void FadeContainerOutWithTime(float time)
    {
        StopIfRunning();

        _container.enabled = true;

        _ta = UITweener.Begin<TweenAlpha>(gameObject, time);
        _ta.from = Alpha;
        _ta.to = 0;
        EventDelegate.Set(_ta.onFinished, CheckEnablePanel);
    }

    public void FadeContainerOutIn()
    {
        // Snapping to 0 disables the widget, and the fade in then re-enables it and tweens to 1.
        SetAlpha(0);
        FadeContainerIn(TRANSITION_SPEED);
    }

    void StopIfRunning()
    {
        // Disabling the previous tween keeps it from competing with the new one over the alpha.
        if (_ta != null)
        {
            _ta.enabled = false;
        }
    }

    public static void FadeInContainers(params PanelTween[] pts)
    {
        foreach (var pt in pts)
        {
            pt.FadeContainerIn(TRANSITION_SPEED);
        }
    }

    public static void FadeOutContainers(params PanelTween[] pts)
    {
        foreach (var pt in pts)
        {
            pt.FadeContainerOut(TRANSITION_SPEED);
        }
    }
}
