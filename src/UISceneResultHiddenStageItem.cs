/*
 * Fills one result row. Every icon image gets the item's sprite, one icon is shown per collected
 * piece, and the count text and total coins are written.
 */
using UnityEngine;
using UnityEngine.UI;

public class UISceneResultHiddenStageItem : MonoBehaviour {
    public Image[] m_arrayImgIcon;
    public Text m_textItemCount;
    public Text m_textCoinCount;
    GameHiddenStageItemData m_hiddenStageItemData;
    
    public void SetSprite() {
        for(int i = 0; i < m_arrayImgIcon.Length; i++) {
            m_arrayImgIcon[i].sprite = MonoSingleTon<SpriteManager>.Instance.GetHiddenStageItemIconByType(m_hiddenStageItemData.index);
        }
    }

    public void SetData(GameHiddenStageItemData hiddenStageItemData) {
        m_hiddenStageItemData = hiddenStageItemData;
        SetSprite();
        SetIcon();
        SetCoin();
    }

    private void SetIcon() {
        // A count of zero still shows one icon, and a count above the array length shows every
        // icon. The count label sits at x = 40 + 20 * count, so 3 gives 100 and 0 gives 60.
        int count = m_hiddenStageItemData.getCount == 0 ? 1 : m_hiddenStageItemData.getCount;

        for(int i = 0; i < m_arrayImgIcon.Length; i++) {
            if (i < count) {
                m_arrayImgIcon[i].gameObject.SetActive(true);
            } else {
                m_arrayImgIcon[i].gameObject.SetActive(false);
            }
        }

        m_textItemCount.text = string.Format("x{0}", m_hiddenStageItemData.getCount);
        m_textItemCount.transform.localPosition = new Vector3(40.0f + 20.0f * count, 0.0f, 0.0f);
    }

    private void SetCoin() {
        // The row's coins are getCount times reward_coin, the same per-item term that the result
        // screen adds up for its total.
        m_textCoinCount.text = (m_hiddenStageItemData.getCount * m_hiddenStageItemData.reward_coin).ToString();
    }
}
