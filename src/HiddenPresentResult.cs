using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// The item an opened gift box gave, shown on its tile with the count (pooled by PoolingManager).
/// </summary>
public class HiddenPresentResult : MonoBehaviour
{
    public Image m_imgIcon;
    public Text m_textCount;

    /// <summary>
    /// Shows the item's icon and count, then rises 30 units over 0.5 s.
    /// </summary>
    public void SetData(int itemIndex, int count)
    {
        m_imgIcon.sprite = MonoSingleTon<SpriteManager>.Instance.GetHiddenStageItemIconByType(itemIndex);
        m_textCount.text = string.Format("x{0}", count);

        gameObject.SetActive(true);
        StartCoroutine(PlayRise());
    }

    private IEnumerator PlayRise()
    {
        Vector3 startPosi = transform.localPosition;
        Vector3 endPosi = startPosi + new Vector3(0f, 30f, 0f);

        float time = 0f;
        while (time < 1f)
        {
            time += Time.deltaTime * 2f;
            transform.localPosition = Vector3.Lerp(startPosi, endPosi, time);
            yield return null;
        }
    }
}
