using UnityEngine;

/// <summary>
/// 공용 스프라이트. Theme icons and name plates by theme index, hidden stage item icons by item
/// index, and word type icons and title plates by word type, read from Resources/Sprite.
/// </summary>
public class SpriteManager : MonoSingleTon<SpriteManager>
{
    #region Theme
    public Sprite GetThemeIconByThemeIndex(int themeIndex)
    {
        return Resources.Load<Sprite>(string.Format("Sprite/ThemeIcon_{0}", themeIndex));
    }

    public Sprite GetThemeNameByThemeIndex(int themeIndex)
    {
        return Resources.Load<Sprite>(string.Format("Sprite/ThemeName_{0}", themeIndex));
    }
    #endregion

    #region Hidden Stage
    public Sprite GetHiddenStageItemIconByType(int itemIndex)
    {
        return Resources.Load<Sprite>(string.Format("Sprite/HiddenStageItem_{0}", itemIndex));
    }
    #endregion

    #region Word Type
    public Sprite GetWordTypeIconByType(WORD_TYPE type)
    {
        return Resources.Load<Sprite>(string.Format("Sprite/WordTypeIcon_{0}", type));
    }

    public Sprite GetWordTypeNameByType(WORD_TYPE type)
    {
        return Resources.Load<Sprite>(string.Format("Sprite/WordTypeName_{0}", type));
    }
    #endregion
}
