/*
 * Shows one hidden-stage item's icon, coin reward and collected count. While enabled, it listens
 * to the hidden-stage count-change event and redraws the count through SetItemCount. SetData binds
 * the item and resets the cached count, then fills every field.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIEventCoinItem : MonoBehaviour {
    public GameObject m_objIcon;
    public Image m_imgIcon;
    public Text m_textItemCount;
    public Text m_textCoinCount;

    private GameHiddenStageItemData m_hiddenStageItemData = null;
    private int m_itemCount = 0;
    private void OnEnable() {
        Singleton<GameDataManager>.Instance.hiddenStage.m_eventChangeHiddenItemCount.AddListener(SetItemCount);
    }

    private void OnDisable() {
        Singleton<GameDataManager>.Instance.hiddenStage.m_eventChangeHiddenItemCount.RemoveListener(SetItemCount);
    }

    public void SetData(GameHiddenStageItemData hiddenStageItemData) {
        m_hiddenStageItemData = hiddenStageItemData;
        m_itemCount = 0;
        SetIcon();
        SetCoinValue();
        SetItemCount();
    }

    private void SetIcon() {
        m_imgIcon.sprite = MonoSingleTon<SpriteManager>.Instance.GetHiddenStageItemIconByType(m_hiddenStageItemData.index);
    }

    private void SetCoinValue() {
        m_textCoinCount.text = m_hiddenStageItemData.reward_coin.ToString();
    }
    
    /// <summary>
    /// The icon is switched off and on only when getCount differs from the cached m_itemCount. This
    /// re-runs OnDisable/OnEnable on the icon's components. Because SetData zeroes the cache,
    /// binding an item whose count is 3 toggles the icon, while binding one whose count is 0 does
    /// not.
    /// </summary>
    private void SetItemCount() {
        if(m_itemCount != m_hiddenStageItemData.getCount) {
            m_objIcon.SetActive(false);
            m_objIcon.SetActive(true);
            m_itemCount = m_hiddenStageItemData.getCount;
        }
        m_textItemCount.text = string.Format("x{0}", m_hiddenStageItemData.getCount);
    }
}
