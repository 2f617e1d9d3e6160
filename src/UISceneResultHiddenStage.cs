/*
 * Shows the coin tally after a hidden stage. Awake builds one row per hidden-stage item from a
 * Resources prefab. OnEnable resets the title, hides the Next button, binds the rows and hides
 * them along with the sum. The open animation then calls StartResult, which reveals the rows one
 * at a time, then the sum, then Next. Pressing Next runs the coin effect with Close as its
 * callback.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections;
using System.Collections.Generic;

public class UISceneResultHiddenStage : SceneBase {
    public Transform m_transRootItem;
    public Text m_textCoinSum;
    public Button m_btnNext;
    public Transform m_transSumCoinIcon;
    public UIDailyGiftCoinEffect m_coinEffect;
    public GameObject m_objSum;
    public Transform m_transRootTitle;
    public Animator m_animTitle;

    private List<UISceneResultHiddenStageItem> m_listItem = new List<UISceneResultHiddenStageItem>();

    public override void AndroidBackKey() {
        Close();
        base.AndroidBackKey();
    }
    private void Awake() {
        CreateItems();
    }

    private void CreateItems() {
        // The prefab is loaded from this Resources path. Rows are stacked 75 units apart downward,
        // so row 2 sits at y = -150.
        GameObject prefabItem = Resources.Load<GameObject>("Prefab/UISceneResultHiddenStageItem");
        for(int i = 0; i < Singleton<GameDataManager>.Instance.hiddenStage.m_arrayHiddenStageItem.Length; i++) {
            UISceneResultHiddenStageItem item = GameObject.Instantiate(prefabItem).GetComponent<UISceneResultHiddenStageItem>();
            item.transform.SetParent(m_transRootItem);
            item.transform.localPosition = new Vector3(0.0f, i * -75.0f, 0.0f);
            item.transform.localEulerAngles = Vector3.zero;
            item.transform.localScale = Vector3.one;
            m_listItem.Add(item);
        }
    }

    private void OnEnable() {
        m_transRootTitle.localScale = Vector3.one;
        m_animTitle.enabled = false;

        SoundManager.Instance.PlayBGM(SoundManager.SOUND_BGM_TYPE.OUT_GAME);

        m_btnNext.gameObject.SetActive(false);
        SetTopPanel();
        SetData();
        AddButtonEvent();
    }

    private void OnDisable() {
        RemoveButtonEvent();
    }

    private void SetTopPanel() {
        MonoSingleTon<UITopPanel>.Instance.SetActiveButton(UITopPanel.TOP_PANEL_BUTTON_TYPE.NONE);
        MonoSingleTon<UITopPanel>.Instance.SetEnableButton(UITopPanel.TOP_PANEL_BUTTON_TYPE.NONE);
    }
    
    /// <summary>
    /// When selectThemeIndex is 4, this opens the review popup and leaves the scene open. Otherwise
    /// it returns to the theme list.
    /// </summary>
    private void Close() {
        if(Singleton<GameDataManager>.Instance.ingame.selectThemeIndex == 4) {
            MonoSingleTon<UIManager>.Instance.OpenPopup<UIPopupReview>();
        } else {
            MonoSingleTon<UIManager>.Instance.CloseScene(this);
            MonoSingleTon<UIManager>.Instance.OpenScene<UISceneThemeList>();
        }
    }
    
    private void AddButtonEvent() {
        m_btnNext.onClick.AddListener(OnClickNext);
    }

    private void RemoveButtonEvent() {
        m_btnNext.onClick.RemoveListener(OnClickNext);
    }

    /// <summary>
    /// The listener is removed and the button hidden before MoveCoin starts, so a second tap cannot
    /// start another coin run. Close is handed over as the effect's callback.
    /// </summary>
    private void OnClickNext() {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);
        RemoveButtonEvent();
        m_btnNext.gameObject.SetActive(false);
        m_coinEffect.gameObject.SetActive(true);
        m_coinEffect.MoveCoin(GetSumCoin(), Close, false);
    }

    /// <summary>
    /// Each row and the sum are hidden after binding, so that ShowItems can reveal them in order.
    /// </summary>
    private void SetData() {
        for(int i = 0; i < Singleton<GameDataManager>.Instance.hiddenStage.m_arrayHiddenStageItem.Length; i++) {
            m_listItem[i].SetData(Singleton<GameDataManager>.Instance.hiddenStage.m_arrayHiddenStageItem[i]);
            m_listItem[i].gameObject.SetActive(false);
        }

        SetSumCoin();
        m_objSum.SetActive(false);
    }

    /// <summary>
    /// StartResult and EndOpenAnimation run as events of the screen's open animation.
    /// </summary>
    private void StartResult() {   
        StartCoroutine(ShowItems());
    }

    /// <summary>
    /// Toggling the title's GameObject off and on makes the newly enabled Animator start again from
    /// its default state.
    /// </summary>
    private void EndOpenAnimation() {
        m_animTitle.enabled = true;

        m_animTitle.gameObject.SetActive(false);
        m_animTitle.gameObject.SetActive(true);
    }

    /// <summary>
    /// The coin icon sits left of the sum text by half its preferred width plus 5. A width of 40
    /// gives x = -25.
    /// </summary>
    private void SetSumCoin() {
        m_textCoinSum.text = GetSumCoin().ToString();

        float width = m_textCoinSum.preferredWidth;
        m_transSumCoinIcon.localPosition = new Vector3((-width) / 2.0f - 5.0f, 0.0f, 0.0f);
    }

    /// <summary>
    /// Adds getCount times reward_coin for each item. For example, counts 2 and 1 with rewards 10
    /// and 30 give 50.
    /// </summary>
    private int GetSumCoin() {
        int sumCoin = 0;
        for(int i = 0; i < Singleton<GameDataManager>.Instance.hiddenStage.m_arrayHiddenStageItem.Length; i++) {
            sumCoin += Singleton<GameDataManager>.Instance.hiddenStage.m_arrayHiddenStageItem[i].getCount * Singleton<GameDataManager>.Instance.hiddenStage.m_arrayHiddenStageItem[i].reward_coin;
        }
        return sumCoin;
    }

    /// <summary>
    /// Waits 0.15 s after each row and again after the sum. With five rows, Next appears after 0.9
    /// s.
    /// </summary>
    private IEnumerator ShowItems() {
        int count = m_listItem.Count;
        for(int i = 0; i < count; i++) {
            SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.INCOLLECT);
            m_listItem[i].gameObject.SetActive(true);
            yield return new WaitForSeconds(0.15f);
        }

        m_objSum.SetActive(true);
        yield return new WaitForSeconds(0.15f);
        m_btnNext.gameObject.SetActive(true);
    }
}
