/*
 * Manages the game's full-screen scenes and popups: each is loaded once from Resources by its
 * class name, cached, and reused on later opens. Opened scenes and popups go onto open lists whose
 * last entry is the topmost, and the Android back key uses these lists to pick its target. Popup
 * opens and closes also update the one shared dimming backdrop, which SetPopupBack shows only
 * while a popup is open. Scene switches and interstitial ads are wrapped in the FadeInOut overlay,
 * so the changes happen while the screen is covered.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UIManager : MonoSingleTon<UIManager>
{
    
    public UIBackground m_background;

    public enum FADE_TYPE
    {
        NONE,
        FADE_IN,
        FADE_OUT
    }

    public Transform m_transSceneRoot;
    public Transform m_transPopupRoot;

    private SceneBase m_prevOpenScene;
    private SceneBase m_currentOpenScene;

    /// <summary>
    /// Single dimming layer shared by all popups; Init creates it under m_transPopupRoot, so that
    /// root must be assigned in the Inspector before Awake runs.
    /// </summary>
    private PopupBack m_popupBack;

    public FadeInOut fadeInOut;

    public FADE_TYPE m_fade_type = FADE_TYPE.NONE;

    /// <summary>
    /// Ordered by open time with the topmost last; re-opening moves an entry to the end, so each
    /// instance appears once.
    /// </summary>
    private List<SceneBase> m_listOpenScene = new List<SceneBase>();
    /// <summary>
    /// Holds one instance per exact type, kept after closing so later opens reuse it; nothing in
    /// this class removes entries.
    /// </summary>
    private List<SceneBase> m_listCachedScene = new List<SceneBase>();

    private List<PopupBase> m_listOpenPopup = new List<PopupBase>();
    private List<PopupBase> m_listCachedPopup = new List<PopupBase>();

    public SceneBase GetCurrentScene
    {
        get { return m_currentOpenScene; }
    }

    public SceneBase GetPreviousScene
    {
        get { return m_prevOpenScene; }
    }

    void Awake()
    {
        Init();
    }

    public void Init()
    {
        CreatePopupBack();
    }

    private void CreatePopupBack()
    {
        GameObject obj = Resources.Load<GameObject>("Popup/PopupBack");
        m_popupBack = Instantiate(obj).GetComponent<PopupBack>();
        m_popupBack.transform.SetParent(m_transPopupRoot);
        m_popupBack.transform.localPosition = Vector3.zero;
        m_popupBack.transform.localEulerAngles = Vector3.zero;
        m_popupBack.transform.localScale = Vector3.one;

        SetPopupBack();
    }


    public void ShowFadeInOut(float fadetime, UnityAction onCompleteFadeIn = null, UnityAction onCompleteFadeOut = null)
    {
        // Raised to the last sibling so the overlay draws above its siblings.
        fadeInOut.transform.SetAsLastSibling();
        fadeInOut.ShowFadeInOut(fadetime, onCompleteFadeIn, onCompleteFadeOut);
    }

    public void ShowAdFadeInOut(float fadetime, UnityAction onCompleteFadeIn = null, UnityAction onCompleteFadeOut = null)
    {
        fadeInOut.transform.SetAsLastSibling();
        StartCoroutine(ShowInterstitialFadeInOut(fadetime, onCompleteFadeIn, onCompleteFadeOut));
    }

    /// <summary>
    /// The interstitial shows once the fade in is done; the fade out waits until it has closed.
    /// </summary>
    private IEnumerator ShowInterstitialFadeInOut(float fadetime, UnityAction onCompleteFadeIn = null, UnityAction onCompleteFadeOut = null)
    {
        bool isCloseAD = false;

        bool isCompleteFadeIn = false;

        fadeInOut.ShowFadeIn(fadetime, () =>
        {
            if (onCompleteFadeIn != null)
                onCompleteFadeIn();

            isCompleteFadeIn = true;
            AdManager.Instance.ShowInterstitial(() => isCloseAD = true);
        });

        // isCompleteFadeIn is set before ShowInterstitial is called, so in practice this waits for
        // the ad's close callback; the fade out starts only once that callback has fired.
        yield return new WaitUntil(() => isCloseAD && isCompleteFadeIn);
        fadeInOut.ShowFadeOut(fadetime, onCompleteFadeOut);
    }



    /// <summary>
    /// Routes the back key to the topmost popup or, with no popup open, to the topmost scene;
    /// returns false only when nothing is open, leaving the caller to handle the key.
    /// </summary>
    public bool AndroidBackKey()
    {

        if (m_listOpenPopup.Count > 0)
        {
            m_listOpenPopup[m_listOpenPopup.Count - 1].AndroidBackKey();
            return true;
        }

        if (m_listOpenScene.Count > 0)
        {
            m_listOpenScene[m_listOpenScene.Count - 1].AndroidBackKey();
            return true;
        }

        return false;
    }

    #region Scene

    SceneBase GetScene<TScene>() where TScene : SceneBase
    {
        SceneBase scene = GetCachedScene<TScene>();

        if (scene == null)
        {
            scene = GetLoadScene(typeof(TScene).Name);
        }

        return scene;
    }

    /// <summary>
    /// Compares exact runtime types, so a subclass of TScene does not match.
    /// </summary>
    public SceneBase GetCachedScene<TScene>() where TScene : SceneBase
    {
        for (int i = 0, max = m_listCachedScene.Count; i < max; i++)
        {
            if (m_listCachedScene[i].GetType().Equals(typeof(TScene)))
            {
                return m_listCachedScene[i];
            }
        }
        return null;
    }

    private SceneBase GetLoadScene(string path)
    {
        // The prefab must be named after the scene class, e.g. Scene/UISceneDailyMission for
        // UISceneDailyMission.
        GameObject prefab = Resources.Load<GameObject>(string.Format("Scene/{0}", path));
        if (prefab == null)
        {
            Debug.LogError("No Resources = " + path);
            return null;
        }

        GameObject obj = Instantiate(prefab);

        SceneBase sceneBase = obj.GetComponent<SceneBase>();
        sceneBase.transform.SetParent(m_transSceneRoot);
        sceneBase.transform.localPosition = Vector3.zero;
        sceneBase.transform.localScale = Vector3.one;

        if (sceneBase != null)
            m_listCachedScene.Add(sceneBase);

        return sceneBase;
    }

    void AddOpenSceneList(SceneBase scene)
    {
        if (m_listOpenScene.Contains(scene))
            RemoveOpenSceneList(scene);

        m_listOpenScene.Add(scene);
    }

    void RemoveOpenSceneList(SceneBase scene)
    {
        if (m_listOpenScene.Contains(scene))
            m_listOpenScene.Remove(scene);

        else
            Debug.LogError(string.Format("Remove Scene Fail(Not In OpenSceneList) : {0}", scene));
    }

    /// <summary>
    /// Runs a 0.1 s fade; the old scene closes and TScene opens inside the fade-in callback, while
    /// the screen is covered, and onfadeout runs after the fade out.
    /// </summary>
    public void OepnSceneClosePreScene<TScene>(UnityAction onfadeIn = null, UnityAction onfadeout = null) where TScene : SceneBase
    {

        ShowFadeInOut(0.1f,

            () =>
            {
                CloseScene(m_currentOpenScene);

                OpenScene<TScene>();

                if (onfadeIn != null)
                    onfadeIn();

            },
            onfadeout);
    }

    public void OpenScene(SceneBase scene)
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        SetBackgroundImage(scene);

        AddOpenSceneList(scene);

        // Reopening the current scene makes the previous and current scene the same instance.
        m_prevOpenScene = m_currentOpenScene;
        m_currentOpenScene = scene;
        scene.gameObject.SetActive(true);
        scene.transform.SetAsLastSibling();
    }

    public TScene OpenScene<TScene>() where TScene : SceneBase
    {
        SceneBase scene = GetScene<TScene>();
        if (scene == null)
        {
            Debug.LogError("Open Scene Fail");
            return null;
        }

        OpenScene(scene);

        return scene as TScene;
    }

    public void CloseScene(SceneBase scene)
    {
        if (scene == null)
            return;

        // Sending the scene to the first sibling keeps still-open scenes drawn above it;
        // m_currentOpenScene keeps pointing at it until the next OpenScene.
        scene.gameObject.SetActive(false);
        scene.transform.SetAsFirstSibling();

        RemoveOpenSceneList(scene);
    }

    public void CloseCurrentScene()
    {
        CloseScene(m_currentOpenScene);
    }
    #endregion

    #region Popup
    private PopupBase GetCachedPopup<TPopup>() where TPopup : PopupBase
    {
        for (int i = 0, max = m_listCachedPopup.Count; i < max; i++)
        {
            if (m_listCachedPopup[i].GetType().Equals(typeof(TPopup)))
            {
                return m_listCachedPopup[i];
            }
        }
        return null;
    }

    private PopupBase GetLoadPopup(string path)
    {
        GameObject prefab = Resources.Load<GameObject>(string.Format("Popup/{0}", path));
        if (prefab == null)
        {
            Debug.LogError("No Resources = " + path);
            return null;
        }

        GameObject obj = Instantiate(prefab);

        PopupBase popup = obj.GetComponent<PopupBase>();
        popup.transform.SetParent(m_transPopupRoot);
        popup.transform.localPosition = Vector3.zero;
        popup.transform.localScale = Vector3.one;

        if (popup != null)
            m_listCachedPopup.Add(popup);

        return popup;
    }

    PopupBase GetPopup<TPopup>() where TPopup : PopupBase
    {
        PopupBase popup = GetCachedPopup<TPopup>();
        if (popup == null)
        {
            popup = GetLoadPopup(typeof(TPopup).Name);
        }
        return popup;
    }

    void AddOpenPopupList(PopupBase popup)
    {
        if (m_listOpenPopup.Contains(popup))
            RemoveOpenPopupList(popup);

        m_listOpenPopup.Add(popup);
    }

    void RemoveOpenPopupList(PopupBase popup)
    {
        if (m_listOpenPopup.Contains(popup))
            m_listOpenPopup.Remove(popup);

        else
            Debug.LogError(string.Format("Remove Popup Fail(Not In OpenPopupList) : {0}", popup));
    }

    /// <summary>
    /// Dims behind the popup at 0.6 alpha black; the tint is shared, so the last popup opened sets
    /// it for every open popup.
    /// </summary>
    public TPopup OpenPopup<TPopup>() where TPopup : PopupBase
    {
        PopupBase popup = GetPopup<TPopup>();

        if (popup == null)
        {
            Debug.LogError("Open Popup Fail");
            return null;
        }

        popup.gameObject.SetActive(true);
        popup.transform.SetAsLastSibling();

        AddOpenPopupList(popup);

        m_popupBack.SetTransparent(0.6f);
        SetPopupBack();

        return popup as TPopup;
    }

    public TPopup OpenPopupNotBack<TPopup>() where TPopup : PopupBase
    {
        PopupBase popup = GetPopup<TPopup>();

        if (popup == null)
        {
            Debug.LogError("Open Popup Fail");
            return null;
        }

        popup.gameObject.SetActive(true);
        popup.transform.SetAsLastSibling();

        AddOpenPopupList(popup);

        // Hides the backdrop directly; it stays hidden until another open or close calls
        // SetPopupBack.
        m_popupBack.gameObject.SetActive(false);

        return popup as TPopup;
    }

    public TPopup OpenPopupTransparentBack<TPopup>() where TPopup : PopupBase
    {
        PopupBase popup = GetPopup<TPopup>();

        if (popup == null)
        {
            Debug.LogError("Open Popup Fail");
            return null;
        }

        popup.gameObject.SetActive(true);
        popup.transform.SetAsLastSibling();

        AddOpenPopupList(popup);

        // Nearly invisible but still active, unlike the backdrop in OpenPopupNotBack.
        m_popupBack.SetTransparent(0.01f);
        SetPopupBack();

        return popup as TPopup;
    }

    /// <summary>
    /// Looks in the cache, not the open list, so closing a popup that is loaded but not open still
    /// deactivates it and logs the not-open error.
    /// </summary>
    public void ClosePopup<TPopup>() where TPopup : PopupBase
    {
        PopupBase popup = GetCachedPopup<TPopup>();

        if (popup == null)
        {
            Debug.LogError("No Popup");
            return;
        }

        ClosePopup(popup);
    }

    public void ClosePopup(PopupBase popup)
    {
        popup.gameObject.SetActive(false);
        // Moving the popup to the first sibling keeps it out of the way of open popups and the
        // backdrop.
        popup.transform.SetAsFirstSibling();

        RemoveOpenPopupList(popup);

        SetPopupBack();
    }

    public PopupBase GetCurrentOpenPopup()
    {

        if (m_listOpenPopup.Count == 0)
            return null;

        return m_listOpenPopup[m_listOpenPopup.Count - 1];
    }

    /// <summary>
    /// Returns the earliest-opened popup of exactly this type, or null.
    /// </summary>
    public TPopupBase GetOpenPopup<TPopupBase>() where TPopupBase : PopupBase
    {
        if (m_listOpenPopup.Count == 0)
            return null;

        for (int i = 0, max = m_listOpenPopup.Count; i < max; i++)
        {
            if (m_listOpenPopup[i].GetType().Equals(typeof(TPopupBase)))
            {
                return m_listOpenPopup[i] as TPopupBase;
            }
        }

        return null;
    }

    private void SetPopupBack()
    {
        if (m_listOpenPopup.Count > 0)
        {
            SetActivePopupBack(true);
            // The index is one below the count of cached popups; when the popup root holds just
            // the cached popups and the backdrop, this puts the backdrop directly under the most
            // recently raised popup, e.g. with 3 cached popups it goes to index 2 of 4.
            m_popupBack.transform.SetSiblingIndex(m_listCachedPopup.Count - 1);
        }
        else
            SetActivePopupBack(false);
    }
    #endregion

    private void SetBackgroundImage(SceneBase scene)
    {
        m_background.SetBackground(scene);
    }

    public void SetActivePopupBack(bool isActive)
    {
        m_popupBack.gameObject.SetActive(isActive);
    }
}
