using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;

/// <summary>
/// 번역 테이블 관리. Table/Translate holds one object per language (named as SystemLanguage),
/// each mapping a key to its text; every language holds every key.
/// </summary>
public class TranslateManager : Singleton<TranslateManager>
{
    public Dictionary<string, string> dic_korean;
    public Dictionary<string, string> dic_japanese;
    public Dictionary<string, string> dic_french;
    public Dictionary<string, string> dic_russian;
    public Dictionary<string, string> dic_portuguese;
    public Dictionary<string, string> dic_german;
    public Dictionary<string, string> dic_spanish;
    public Dictionary<string, string> dic_thai;
    public Dictionary<string, string> dic_italian;
    public Dictionary<string, string> dic_indonesio;
    public Dictionary<string, string> dic_vietnamese;
    public Dictionary<string, string> dic_traditionChinese;
    public Dictionary<string, string> dic_simpleChinese;
    public Dictionary<string, string> dic_english;

    //현재 언어
    private Dictionary<string, string> m_dicCurrent;

    /// <summary>
    /// The table is read on first use, so texts asked for before any SetLanguageData are English.
    /// </summary>
    public TranslateManager()
    {
        LoadData();
    }

    void LoadData()
    {
        Dictionary<string, Dictionary<string, string>> table = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string, string>>>(Resources.Load<TextAsset>("Table/Translate").text);

        dic_korean = table["Korean"];
        dic_japanese = table["Japanese"];
        dic_french = table["French"];
        dic_russian = table["Russian"];
        dic_portuguese = table["Portuguese"];
        dic_german = table["German"];
        dic_spanish = table["Spanish"];
        dic_thai = table["Thai"];
        dic_italian = table["Italian"];
        dic_indonesio = table["Indonesian"];
        dic_vietnamese = table["Vietnamese"];
        dic_traditionChinese = table["ChineseTraditional"];
        dic_simpleChinese = table["ChineseSimplified"];
        dic_english = table["English"];

        m_dicCurrent = dic_english;
    }

    /// <summary>
    /// A language outside the fourteen reads English.
    /// </summary>
    public void SetLanguageData(SystemLanguage language)
    {
        switch(language)
        {
            case SystemLanguage.Korean: m_dicCurrent = dic_korean; break;
            case SystemLanguage.Japanese: m_dicCurrent = dic_japanese; break;
            case SystemLanguage.French: m_dicCurrent = dic_french; break;
            case SystemLanguage.Russian: m_dicCurrent = dic_russian; break;
            case SystemLanguage.Portuguese: m_dicCurrent = dic_portuguese; break;
            case SystemLanguage.German: m_dicCurrent = dic_german; break;
            case SystemLanguage.Spanish: m_dicCurrent = dic_spanish; break;
            case SystemLanguage.Thai: m_dicCurrent = dic_thai; break;
            case SystemLanguage.Italian: m_dicCurrent = dic_italian; break;
            case SystemLanguage.Indonesian: m_dicCurrent = dic_indonesio; break;
            case SystemLanguage.Vietnamese: m_dicCurrent = dic_vietnamese; break;
            case SystemLanguage.ChineseTraditional: m_dicCurrent = dic_traditionChinese; break;
            case SystemLanguage.ChineseSimplified: m_dicCurrent = dic_simpleChinese; break;
            default: m_dicCurrent = dic_english; break;
        }
    }

    /// <summary>
    /// The current language's text, or the English one where that language lacks the key.
    /// </summary>
    public string GetTranslateText(string key)
    {
        string text;
        if(m_dicCurrent.TryGetValue(key, out text))
            return text;

        return dic_english[key];
    }
}
