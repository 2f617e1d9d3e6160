/*
 * Loading screen that opens and then closes each scene and popup once before showing the lobby,
 * pulsing one loading label between steps. Start runs LoadAllScenePopup, which mutes sound effects
 * and steps through EffectLoading, LoadAllScene and LoadAllPopup in order. It then starts the
 * out-game music, opens the lobby, restores the saved effect setting and destroys itself.
 * EffectLoading advances an index over m_arrayTransLoading that is shared across calls and wraps
 * to zero.
 */
using System;
using System.Collections;
using UnityEngine;

public class UISceneLoading : SceneBase
{
    public Transform[] m_arrayTransLoading;
    private int m_indexLoadingText;

    void Start()
    {
        StartCoroutine(this.LoadAllScenePopup());
    }

    void OnDestroy()
    {
        // Runs once the warm-up ends and this object is destroyed: forces a collection, then frees
        // assets no longer referenced.
        GC.Collect();
        Resources.UnloadUnusedAssets();
    }

    private IEnumerator LoadAllScenePopup()
    {
        // The setting is read before muting so that the original value can be put back after every
        // warm-up open has run.
        bool SFXOnOff = Singleton<GameDataManager>.Instance.common.m_SFXonoff;
        Singleton<GameDataManager>.Instance.common.SetSFX(false);

        yield return StartCoroutine(this.EffectLoading());
        yield return StartCoroutine(this.LoadAllScene());
        yield return StartCoroutine(this.LoadAllPopup());

        SoundManager.Instance.PlayBGM(SoundManager.SOUND_BGM_TYPE.OUT_GAME);

        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneLobby>();

        Singleton<GameDataManager>.Instance.common.SetSFX(SFXOnOff);

        // Destroying the object triggers OnDestroy, which does the cleanup.
        Destroy(gameObject);
    }

    private IEnumerator LoadAllScene()
    {
        //루프로 돌릴 수 있지만 이펙트때문에 하드코딩 하는 방식으로 선택...

        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneThemeList>();
        // Each scene is opened, then closed as the current scene. The EffectLoading step after
        // each pair moves the label once per scene.
        MonoSingleTon<UIManager>.Instance.CloseCurrentScene();

        yield return StartCoroutine(this.EffectLoading());

        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneInGame>();
        MonoSingleTon<UIManager>.Instance.CloseCurrentScene();

        yield return StartCoroutine(this.EffectLoading());

        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneDailyMission>();
        MonoSingleTon<UIManager>.Instance.CloseCurrentScene();

        yield return StartCoroutine(this.EffectLoading());

        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneFindWord>();
        MonoSingleTon<UIManager>.Instance.CloseCurrentScene();

        yield return StartCoroutine(this.EffectLoading());

        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneOption>();
        MonoSingleTon<UIManager>.Instance.CloseCurrentScene();

        yield return StartCoroutine(this.EffectLoading());

        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneResultHiddenStage>();
        MonoSingleTon<UIManager>.Instance.CloseCurrentScene();

        yield return StartCoroutine(this.EffectLoading());

        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneResultThemeClear>();
        MonoSingleTon<UIManager>.Instance.CloseCurrentScene();

        yield return StartCoroutine(this.EffectLoading());

        MonoSingleTon<UIManager>.Instance.OpenScene<UISceneShop>();
        MonoSingleTon<UIManager>.Instance.CloseCurrentScene();

        yield return StartCoroutine(this.EffectLoading());
    }

    private IEnumerator LoadAllPopup()
    {
        //루프로 돌릴 수 있지만 이펙트때문에 하드코딩 하는 방식으로 선택...

        MonoSingleTon<UIManager>.Instance.OpenPopup<UIPopupResultDailyMissionClear>();
        MonoSingleTon<UIManager>.Instance.ClosePopup<UIPopupResultDailyMissionClear>();

        MonoSingleTon<UIManager>.Instance.OpenPopup<UIPopupResultLevelClear>();
        MonoSingleTon<UIManager>.Instance.ClosePopup<UIPopupResultLevelClear>();

        MonoSingleTon<UIManager>.Instance.OpenPopup<UIPopupResultLevelClear>();
        MonoSingleTon<UIManager>.Instance.ClosePopup<UIPopupResultLevelClear>();

        yield return StartCoroutine(this.EffectLoading());
    }

    private IEnumerator EffectLoading()
    {
        // Reset every label to normal size before enlarging the one at the current index.
        for (int i = 0, l = this.m_arrayTransLoading.Length; i < l; i++)
            this.m_arrayTransLoading[i].localScale = Vector3.one;

        // Requires at least one label. With 4 labels, the highlighted index runs 0, 1, 2, 3, 0
        // across calls.
        this.m_arrayTransLoading[m_indexLoadingText].localScale = new Vector3(1.2f, 1.2f, 1f);
        this.m_indexLoadingText += 1;

        if (this.m_indexLoadingText >= this.m_arrayTransLoading.Length)
            this.m_indexLoadingText = 0;

        // Yield one frame so that the enlarged label is drawn before the caller continues.
        yield return null;
    }
}
