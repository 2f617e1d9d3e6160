using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The hidden stage's gift boxes: one on the tile of each present, opened by the words found over
/// them, each giving its item to GameDataManager.hiddenStage.
/// </summary>
public class HiddenPresentManager : MonoBehaviour
{
    /// <summary>
    /// Sits with the board's tiles, so the board's scale applies to the boxes too.
    /// </summary>
    public Transform m_transRootPresent;

    private List<HiddenPresentItem> m_listPresentItem = new List<HiddenPresentItem>();
    private List<HiddenPresentResult> m_listPresentResult = new List<HiddenPresentResult>();

    private float m_halfX;
    private float m_halfY;

    /// <summary>
    /// The boxes sit on the board that every mode shares, so they go back to the pool as soon as
    /// another mode is chosen.
    /// </summary>
    private void Awake()
    {
        Singleton<GameDataManager>.Instance.ingame.m_eventChangeGameType.AddListener(OnChangeGameType);
    }

    private void OnDestroy()
    {
        Singleton<GameDataManager>.Instance.ingame.m_eventChangeGameType.RemoveListener(OnChangeGameType);
    }

    private void OnChangeGameType()
    {
        if (Singleton<GameDataManager>.Instance.ingame.m_gameType != GAME_TYPE.HIDDEN_STAGE)
        {
            ResetData();
        }
    }

    /// <summary>
    /// The boxes of the previous level go back to the pool first. New boxes stay hidden until
    /// PlayStartEffect.
    /// </summary>
    public void SetData(TableLevelData tableLevelData, List<HiddenPresentData> listPresentData)
    {
        ResetData();

        // Centred on the origin as the board's tiles are (see MapManager and BonusStarManager).
        m_halfX = (tableLevelData.width - 1) / 2f;
        m_halfY = (tableLevelData.height - 1) / 2f;

        for (int i = 0, count = listPresentData.Count; i < count; i++)
        {
            HiddenPresentItem item = PoolingManager.Instance.PopHiddenPresentItem();
            SetTransform(item.transform, listPresentData[i]);
            item.SetData(listPresentData[i]);
            m_listPresentItem.Add(item);
        }
    }

    private void ResetData()
    {
        for (int i = 0, count = m_listPresentItem.Count; i < count; i++)
        {
            PoolingManager.Instance.PushHiddenPresentItem(m_listPresentItem[i]);
        }
        m_listPresentItem.Clear();

        for (int i = 0, count = m_listPresentResult.Count; i < count; i++)
        {
            PoolingManager.Instance.PushHiddenPresentResult(m_listPresentResult[i]);
        }
        m_listPresentResult.Clear();
    }

    private void SetTransform(Transform trans, HiddenPresentData presentData)
    {
        trans.SetParent(m_transRootPresent);
        trans.localPosition = new Vector3(BaseData.m_tileSizeX * (presentData.x - m_halfX), -BaseData.m_tileSizeY * (presentData.y - m_halfY), 0f);
        trans.localEulerAngles = Vector3.zero;
        trans.localScale = Vector3.one;
    }

    /// <summary>
    /// Shows the boxes not yet opened, 0.05 s apart.
    /// </summary>
    public IEnumerator PlayStartEffect()
    {
        for (int i = 0, count = m_listPresentItem.Count; i < count; i++)
        {
            if (m_listPresentItem[i].presentData.state != HiddenPresentData.PRESENT_STATE.NOT_OPEN)
            {
                continue;
            }

            m_listPresentItem[i].Show();
            yield return new WaitForSeconds(0.05f);
        }

        yield return new WaitForSeconds(0.2f);
    }

    /// <summary>
    /// Takes the boxes of these presents off the board, back to the pool.
    /// </summary>
    public void RemovePresentIcon(List<HiddenPresentData> listPresentData)
    {
        for (int i = m_listPresentItem.Count - 1; i >= 0; i--)
        {
            if (listPresentData.Contains(m_listPresentItem[i].presentData))
            {
                PoolingManager.Instance.PushHiddenPresentItem(m_listPresentItem[i]);
                m_listPresentItem.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// Each opened box shows its item on its tile and adds rewardCount of that item, 0.2 s apart.
    /// </summary>
    public IEnumerator OpenHiddenStagePresent(List<HiddenPresentData> listPresentData)
    {
        for (int i = 0, count = listPresentData.Count; i < count; i++)
        {
            HiddenPresentResult result = PoolingManager.Instance.PopHiddenPresentResult();
            SetTransform(result.transform, listPresentData[i]);
            result.SetData(listPresentData[i].itemIndex, listPresentData[i].rewardCount);
            m_listPresentResult.Add(result);

            Singleton<GameDataManager>.Instance.hiddenStage.AddItem(listPresentData[i].itemIndex, listPresentData[i].rewardCount);
            SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.COIN);

            yield return new WaitForSeconds(0.2f);
        }

        yield return new WaitForSeconds(0.3f);
    }
}
