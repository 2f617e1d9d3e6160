// Stands in for the Vungle SDK's Unity plugin (static class Vungle): placements that load and play
// ads, and an event raised when an ad finishes, telling whether it was watched to the end.
using System;
using System.Collections.Generic;

public static class Vungle
{
    static string s_appId;
    static readonly HashSet<string> s_loaded = new HashSet<string>();

    // placement id, watched to the end
    public static event Action<string, bool> onAdFinished;

    public static void Init(string appId)
    {
        s_appId = appId;
    }

    public static void LoadAd(string placementId)
    {
        if (s_appId != null)
            s_loaded.Add(placementId);
    }

    public static bool IsAdvertAvailable(string placementId)
    {
        return s_loaded.Contains(placementId);
    }

    public static void PlayAd(string placementId)
    {
        if (!s_loaded.Remove(placementId))
            return;
        AdPlayback.Play("Vungle ad " + placementId, () =>
        {
            if (onAdFinished != null)
                onAdFinished(placementId, true);
        });
    }
}
