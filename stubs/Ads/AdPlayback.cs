// Stands in for the full-screen ad players of the ad networks (AdMob interstitials, AppLovin and
// Vungle videos): a shown ad plays for a short game time, covering the screen, then its network
// reports the end.
using System;
using System.Collections;
using UnityEngine;

public class AdPlayback : MonoBehaviour
{
    // How long a full-screen ad stays on screen, in game seconds.
    internal const float PLAY_SECONDS = 1f;

    static AdPlayback s_player;
    static int s_playing;

    // While a full-screen ad plays, touches and keys reach the ad, not the game.
    public static bool IsCovering => s_playing > 0;

    internal static void Play(string ad, Action onEnd)
    {
        if (s_player == null)
        {
            GameObject go = new GameObject("AdPlayback");
            DontDestroyOnLoad(go);
            s_player = go.AddComponent<AdPlayback>();
        }
        Debug.Log(ad + " shown");
        s_playing++;
        s_player.StartCoroutine(s_player.Run(onEnd));
    }

    IEnumerator Run(Action onEnd)
    {
        yield return new WaitForSeconds(PLAY_SECONDS);
        s_playing--;
        onEnd();
    }
}
