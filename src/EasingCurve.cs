/// <summary>
/// Easing functions for tweens: value from start to end at progress t (0..1).
/// </summary>
public class EasingCurve
{
    public enum TweenType
    {
        linear,
        easeOutBack,
    }

    public static float Tween(TweenType type, float start, float end, float t)
    {
        switch (type)
        {
            case TweenType.easeOutBack:
                return EaseOutBack(start, end, t);
            default:
                return start + (end - start) * t;
        }
    }

    /// <summary>
    /// Runs about 10% past the end and comes back: the overshoot is largest near t = 0.6.
    /// </summary>
    private static float EaseOutBack(float start, float end, float t)
    {
        const float s = 1.70158f;
        t = t - 1f;
        return (end - start) * (t * t * ((s + 1f) * t + s) + 1f) + start;
    }
}
