// The start: does Unity's part for the game on a console. It loads scene "Init", then reads typed
// commands from standard input, one a line, and runs the game's frames (at the fixed step
// Host.FrameStep, as fast as it can) for them; the end of input quits.
//   wait SECONDS  run the game for that much game time
//   tap PATH      press the active, enabled, interactable Button whose object path ends with PATH
//                 (PATH#N: the Nth such button); while a popup or tutorial is up, only its own
//                 buttons (and UITopPanel's) take a tap
//   drag WORD     touch the letter-wheel letters of WORD one after another, then release
//   back          the Escape key (Android back) for one frame
//                 (tap, drag and back reach nothing while a full-screen ad plays)
//   pause         the app goes to the background and comes back (OnApplicationPause true, then false)
//   show          print the screen as text
//   quit          Application.Quit
// Debug output and the URLs the game opens are printed as they come.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    const int FramesPerLetter = 2;

    static void Main()
    {
        Host.Boot("Init");
        string line;
        while (!Host.IsQuit && (line = Console.ReadLine()) != null)
        {
            string[] parts = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) continue;
            string arg = parts.Length > 1 ? parts[1].Trim() : "";
            // a full-screen ad covers the game until it closes: only wait gets past it
            if (AdPlayback.IsCovering && (parts[0] == "tap" || parts[0] == "drag" || parts[0] == "back"))
            {
                Console.WriteLine("error: an ad covers the screen");
                continue;
            }
            switch (parts[0])
            {
                case "wait": Wait(arg); break;
                case "tap": Tap(arg); break;
                case "drag": Drag(arg); break;
                case "back": Host.Key(KeyCode.Escape); Host.Frame(); break;
                case "pause": Host.Pause(true); Host.Frame(); Host.Pause(false); Host.Frame(); break;
                case "show": Show(); break;
                case "quit": Application.Quit(); break;
                default: Console.WriteLine("error: unknown command " + parts[0]); break;
            }
        }
        Application.Quit();
    }

    static void Wait(string seconds)
    {
        if (float.TryParse(seconds, NumberStyles.Float, CultureInfo.InvariantCulture, out float s)) Host.RunFor(s);
        else Console.WriteLine("error: wait needs seconds");
    }

    // every live object, parents before children, in sibling order (the order they are drawn)
    static IEnumerable<GameObject> Objects()
    {
        var stack = new Stack<Transform>(Host.Roots().Select(g => g.transform).Reverse());
        while (stack.Count > 0)
        {
            Transform t = stack.Pop();
            yield return t.gameObject;
            for (int i = t.childCount - 1; i >= 0; i--) stack.Push(t.GetChild(i));
        }
    }

    static IEnumerable<T> Active<T>() where T : Behaviour
    {
        return Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).Where(c => c.isActiveAndEnabled);
    }

    #region tap
    // the first match in drawing order; PATH#N takes the Nth (show numbers paths that repeat)
    static void Tap(string path)
    {
        int n = 1, hash = path.LastIndexOf('#');
        if (hash > 0 && int.TryParse(path.Substring(hash + 1), out n)) path = path.Substring(0, hash);
        Button button = Active<Button>().Where(b => b.interactable && EndsWith(Host.PathOf(b.gameObject), path)).Skip(n - 1).FirstOrDefault();
        if (button == null) { Console.WriteLine("error: no button " + path + (n > 1 ? "#" + n : "")); return; }
        if (IsCovered(button)) { Console.WriteLine("error: a popup covers " + path); return; }
        // an exception in a listener is printed and the game goes on, as in Unity
        try { button.onClick.Invoke(); }
        catch (Exception e) { Debug.LogException(e); }
        Host.Frame();
    }

    // UIManager draws its popup root over its scene root: while anything there is active, the last
    // active popup or tutorial (or the backdrop, when it is last) covers the rest of UIManager
    static bool IsCovered(Button button)
    {
        UIManager ui = Active<UIManager>().FirstOrDefault();
        if (ui == null || !Under(button.transform, ui.transform)) return false;
        Transform top = null;
        for (int i = 0; i < ui.m_transPopupRoot.childCount; i++)
            if (ui.m_transPopupRoot.GetChild(i).gameObject.activeInHierarchy) top = ui.m_transPopupRoot.GetChild(i);
        return top != null && (top.GetComponent<PopupBack>() != null || !Under(button.transform, top));
    }

    static bool Under(Transform t, Transform ancestor)
    {
        for (; t != null; t = t.parent) if (t == ancestor) return true;
        return false;
    }

    static bool EndsWith(string fullPath, string path)
    {
        return fullPath == path || fullPath.EndsWith("/" + path);
    }
    #endregion

    #region drag
    static void Drag(string word)
    {
        var wheel = Active<ControllerLetterItem>().Where(i => i.m_textLetter != null).ToList();
        var chosen = new List<ControllerLetterItem>();
        foreach (char letter in word)
        {
            ControllerLetterItem item = wheel.FirstOrDefault(i => !chosen.Contains(i)
                && string.Equals(i.m_textLetter.text, letter.ToString(), StringComparison.OrdinalIgnoreCase));
            if (item == null) { Console.WriteLine("error: no letter " + letter + " on the wheel"); return; }
            chosen.Add(item);
        }
        if (Camera.main == null) { Console.WriteLine("error: no camera"); return; }
        Vector3 screen = Vector3.zero;
        foreach (ControllerLetterItem item in chosen)
        {
            screen = Camera.main.WorldToScreenPoint(item.transform.position);
            for (int f = 0; f < FramesPerLetter; f++) { Host.Mouse(screen, true); Host.Frame(); }
        }
        Host.Mouse(screen, false);
        Host.Frame();
    }
    #endregion

    #region show
    static void Show()
    {
        Console.WriteLine("-- show");
        foreach (SceneBase scene in Active<SceneBase>()) Console.WriteLine("screen " + scene.GetType().Name);
        foreach (PopupBase popup in Active<PopupBase>()) Console.WriteLine("popup " + popup.GetType().Name);
        var seen = new Dictionary<string, int>();
        foreach (Button button in Active<Button>())
        {
            string path = Host.PathOf(button.gameObject);
            seen[path] = seen.TryGetValue(path, out int n) ? n + 1 : 1;
            Console.WriteLine("button " + path + (seen[path] > 1 ? "#" + seen[path] : ""));
        }
        foreach (Text text in Active<Text>().Where(t => !string.IsNullOrEmpty(t.text)))
            Console.WriteLine("text " + text.name + ": " + text.text.Replace("\n", " / "));
        // plain marks (a lock, a tick): active childless m_obj objects that hold nothing but a transform
        foreach (GameObject mark in Objects().Where(g => g.activeInHierarchy && g.name.StartsWith("m_obj") && g.transform.childCount == 0 && g.GetComponents<Component>().Length == 1))
            Console.WriteLine("mark " + Host.PathOf(mark));
        // visible pictures with art of their own (theme icons and names, ad images, labels), not a field's placeholder
        foreach (Image image in Active<Image>().Where(i => i.color.a > 0f && i.sprite.name != i.name && !i.sprite.name.StartsWith("m_")))
            Console.WriteLine("image " + image.name + ": " + image.sprite.name);
        // animations the game switches on (the idle hint's pulse, a heart); the m_anim of popups and letters always runs
        foreach (Animator animator in Active<Animator>().Where(a => a.name != "m_anim"))
            Console.WriteLine("animation " + Host.PathOf(animator.gameObject));
        foreach (var banner in GoogleMobileAds.Api.BannerView.Shown) Console.WriteLine(banner);
        foreach (AudioSource source in Active<AudioSource>().Where(s => s.isPlaying && s.loop && !s.mute))
            Console.WriteLine("music " + source.clip.name);
    }
    #endregion
}
