/*
 * Plays coroutine animations on a transform's local position or scale: a one-way move or scale
 * over a set time, or a ping-pong out to a target and back. The caller runs each public method
 * with StartCoroutine. Progress is Time.deltaTime divided by the duration, fed to Vector3.Lerp. An
 * optional callback runs once the motion ends.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;

public class AnimationManager : MonoSingleTon<AnimationManager> {

    public enum ANIMATION_TRANSFORM_TYPE
    {
        LOCAL_POSITION,
        LOCAL_SCALE
    }

    /// <summary>
    /// Dispatches to the matching ping-pong coroutine and waits for it to finish. An unmatched type
    /// skips the animation, and onComplete still runs at once.
    /// </summary>
    public IEnumerator PingPongTaget(Transform target, Vector3 from, Vector3 to, float time, ANIMATION_TRANSFORM_TYPE type, UnityAction onComplete = null)
    {
        if( type == ANIMATION_TRANSFORM_TYPE.LOCAL_POSITION )
        {
            yield return StartCoroutine(PingPongLocalPosition(target, from, to, time));
        }

        else if( type == ANIMATION_TRANSFORM_TYPE.LOCAL_SCALE )
        {
            yield return StartCoroutine(PingPongLocalScale(target, from, to, time));
        }

        if( onComplete != null )
            onComplete();

    }

    IEnumerator PingPongLocalPosition(Transform target, Vector3 from, Vector3 to, float time)
    {
        float pingpongTime = 0.0f;

        while (pingpongTime < 1.0f)
        {
            // Each leg advances at twice the rate, so going there and back takes `time` in total;
            // with time = 1, each leg lasts about 0.5 s. A time of 0 gives an infinite step, and
            // since Lerp clamps, the leg ends after one frame.
            pingpongTime += Time.deltaTime / time * 2.0f;
            target.localPosition = Vector3.Lerp(from, to, pingpongTime);
            yield return null;
        }
        // Snaps exactly to `to` and waits one frame before the return leg, so the turn-around
        // point is always reached.
        target.localPosition = to;
        yield return null;

        pingpongTime = 0.0f;

        while (pingpongTime < 1.0f)
        {
            pingpongTime += Time.deltaTime / time * 2.0f;
            target.localPosition = Vector3.Lerp(to, from, pingpongTime);
            yield return null;
        }

    }

    IEnumerator PingPongLocalScale(Transform target, Vector3 from, Vector3 to, float time)
    {
        float pingpongTime = 0.0f;

        while (pingpongTime < 1.0f)
        {
            pingpongTime += Time.deltaTime / time *2.0f;
            target.localScale = Vector3.Lerp(from, to, pingpongTime);
            yield return null;
        }
        target.localScale = to;
        yield return null;

        pingpongTime = 0.0f;

        while (pingpongTime < 1.0f)
        {
            pingpongTime += Time.deltaTime / time *2.0f;
            target.localScale = Vector3.Lerp(to, from, pingpongTime);
            yield return null;
        }

    }

    public IEnumerator MoveTarget(Transform target, Vector3 from, Vector3 to, float time, UnityAction onComplete = null)
    {
        float moveTime = 0.0f;

        while (moveTime < 1.0f)
        {
            // One-way moves use the full duration; time = 2 with 60 fps adds about 0.0083 per
            // frame.
            moveTime += Time.deltaTime / time;
            target.localPosition = Vector3.Lerp(from, to, moveTime);
            yield return null;
        }
        target.localPosition = to;
        yield return null;

        if( onComplete != null )
            onComplete();

    }

    public IEnumerator ScaleTarget(Transform target, Vector3 from, Vector3 to, float time, UnityAction onComplete = null)
    {
        float moveTime = 0.0f;

        while (moveTime < 1.0f)
        {
            moveTime += Time.deltaTime / time;
            target.localScale = Vector3.Lerp(from, to, moveTime);
            yield return null;
        }
        target.localScale = to;
        yield return null;

        if( onComplete != null )
            onComplete();
    }
}
