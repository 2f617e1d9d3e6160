/*
 * Fades a full-screen image between clear and opaque black, optionally running a callback when
 * each fade ends, and records the current phase in UIManager's m_fade_type. ShowFadeInOut chains
 * both fades. ShowFadeIn activates the object and only darkens, while ShowFadeOut only lightens.
 * The fade-out coroutine resets the fade type to NONE and deactivates the object, which also stops
 * any coroutine still running on it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class FadeInOut : MonoBehaviour
{
    public Image img_fade;

    public void ShowFadeInOut(float fadetime, UnityEngine.Events.UnityAction onCompleteFadeIn, UnityEngine.Events.UnityAction onCompleteFadeOut)
    {
        gameObject.SetActive(true);
        StartCoroutine(PlayFadeInOut(fadetime, onCompleteFadeIn, onCompleteFadeOut));
    }

    /// <summary>
    /// Holds full black for three extra frames after onCompleteFadeIn has run, then starts the
    /// fade-out.
    /// </summary>
    IEnumerator PlayFadeInOut(float fadetime, UnityEngine.Events.UnityAction onCompleteFadeIn, UnityEngine.Events.UnityAction onCompleteFadeOut)
    {
        yield    return StartCoroutine(FadeIn(fadetime, onCompleteFadeIn));
        yield return null;
        yield return null;
        yield return null;
        yield    return StartCoroutine(FadeOut(fadetime, onCompleteFadeOut));
    }

    public void ShowFadeIn(float fadetime, UnityEngine.Events.UnityAction onCompleteFadeIn = null)
    {
        gameObject.SetActive(true);
        StartCoroutine(FadeIn(fadetime, onCompleteFadeIn));
    }

    IEnumerator FadeIn(float fadetime, UnityEngine.Events.UnityAction onCompleteFadeIn)
    {
        MonoSingleTon<UIManager>.Instance.m_fade_type = UIManager.FADE_TYPE.FADE_IN;
        float time = 0.0f;
        while (time < 1.0f)
        {
            // Alpha grows by deltaTime/fadetime each frame; with fadetime 0.5 at 60 fps each step
            // is about 0.033, so the fade takes about 30 frames.
            time += Time.deltaTime / fadetime;
            img_fade.color = new Color(0, 0, 0, time);
            yield return null;
        }
        // Snaps to opaque black because the last step usually overshoots 1.
        img_fade.color = Color.black;

        if (onCompleteFadeIn != null)
        {
            onCompleteFadeIn();
        }
    }

    /// <summary>
    /// Does not activate the object, so the object must already be active, for example after
    /// ShowFadeIn.
    /// </summary>
    public void ShowFadeOut(float fadetime, UnityEngine.Events.UnityAction onCompleteFadeOut = null)
    {
        StartCoroutine(FadeOut(fadetime, onCompleteFadeOut));
    }

    IEnumerator FadeOut(float fadetime, UnityEngine.Events.UnityAction onCompleteFadeOut)
    {
        MonoSingleTon<UIManager>.Instance.m_fade_type = UIManager.FADE_TYPE.FADE_OUT;
        float time = 1.0f;
        while (time > 0.0f)
        {
            time -= Time.deltaTime / fadetime;
            img_fade.color = new Color(0, 0, 0, time);
            yield return null;
        }

        if (onCompleteFadeOut != null)
        {
            onCompleteFadeOut();
        }
        MonoSingleTon<UIManager>.Instance.m_fade_type = UIManager.FADE_TYPE.NONE;
        gameObject.SetActive(false);

    }
}
