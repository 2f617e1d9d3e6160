/*
 * One theme card that shows a theme's icon and name sprites and sets its cleared and not-cleared
 * markers from the theme's save data. SetActiveClearObject changes only the cleared marker, so
 * afterwards both markers can be shown at once or both hidden.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Theme Collection Item
/// </summary>
public class UIThemeCollectionItem : MonoBehaviour
{

    #region 보유 컴포넌트

    public Image  m_imgThemeIcon;
    public Image  m_imgThemeName;
    public GameObject m_objClear;
    public GameObject m_objNotClear;

    #endregion
    #region 초기화 및 해제
    public void SetThemeData(GameThemeData themeData)
    {
        m_objClear.SetActive(themeData.saveData.isClear);
        m_objNotClear.SetActive(!themeData.saveData.isClear);

        m_imgThemeIcon.sprite = MonoSingleTon<SpriteManager>.Instance.GetThemeIconByThemeIndex(themeData.index);
        m_imgThemeName.sprite = MonoSingleTon<SpriteManager>.Instance.GetThemeNameByThemeIndex(themeData.index);
    }

    /// <summary>
    /// The result list uses this to hide the cleared marker and reveal it later, leaving the
    /// not-cleared marker untouched.
    /// </summary>
    public void SetActiveClearObject(bool isActive)
    {
        m_objClear.SetActive(isActive);
    }
    #endregion
}
