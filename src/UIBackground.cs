/*
 * Switches which background layers are visible to match the scene being shown. SetBackground tests
 * the runtime type of the scene against a fixed set of scene classes. For the first match, it sets
 * each of the seven layer objects on or off, so every branch fully defines the background. A scene
 * type not listed leaves every layer as it was.
 */
using UnityEngine;

public class UIBackground : MonoBehaviour
{
    public GameObject m_objBackRainbow;
    public GameObject m_objBackVertical;
    public GameObject m_objBackHorizon;
    public GameObject m_objCheck;
    public GameObject m_objShadow;
    public GameObject m_objShadowBlack;
    public GameObject m_objDustEffect;

    /// <summary>
    /// Branches are tried in order with 'is', so a scene deriving from an earlier-listed class
    /// takes that earlier branch.
    /// </summary>
    public void SetBackground(SceneBase scene)
    {
        // Theme list is the only case that shows the check pattern and the black shadow.
        if (scene is UISceneThemeList)
        {
            this.m_objDustEffect.SetActive(true);
            this.m_objBackRainbow.SetActive(false);
            this.m_objBackVertical.SetActive(true);
            this.m_objBackHorizon.SetActive(false);
            this.m_objCheck.SetActive(true);
            this.m_objShadow.SetActive(true);
            this.m_objShadowBlack.SetActive(true);
        }
        else if (scene is UISceneShop || scene is UISceneOption || scene is UISceneDailyMission)
        {
            this.m_objDustEffect.SetActive(false);
            this.m_objBackRainbow.SetActive(false);
            this.m_objBackVertical.SetActive(true);
            this.m_objBackHorizon.SetActive(false);
            this.m_objCheck.SetActive(false);
            this.m_objShadow.SetActive(false);
            this.m_objShadowBlack.SetActive(false);
        }
        else if (scene is UISceneResultThemeClear || scene is UISceneResultHiddenStage)
        {
            this.m_objDustEffect.SetActive(false);
            this.m_objBackRainbow.SetActive(true);
            this.m_objBackVertical.SetActive(false);
            this.m_objBackHorizon.SetActive(false);
            this.m_objCheck.SetActive(false);
            this.m_objShadow.SetActive(false);
            this.m_objShadowBlack.SetActive(false);
        }
        else if (scene is UISceneLobby)
        {
            this.m_objDustEffect.SetActive(true);
            this.m_objBackRainbow.SetActive(false);
            this.m_objBackVertical.SetActive(false);
            this.m_objBackHorizon.SetActive(false);
            this.m_objCheck.SetActive(false);
            this.m_objShadow.SetActive(false);
            this.m_objShadowBlack.SetActive(false);
        }
        else if (scene is UISceneInGame)
        {
            this.m_objDustEffect.SetActive(false);
            this.m_objBackRainbow.SetActive(false);
            this.m_objBackVertical.SetActive(false);
            this.m_objBackHorizon.SetActive(true);
            this.m_objCheck.SetActive(false);
            this.m_objShadow.SetActive(false);
            this.m_objShadowBlack.SetActive(false);
        }
        else if (scene is UISceneFindWord)
        {
            this.m_objDustEffect.SetActive(false);
            this.m_objBackRainbow.SetActive(false);
            this.m_objBackVertical.SetActive(true);
            this.m_objBackHorizon.SetActive(false);
            this.m_objCheck.SetActive(false);
            this.m_objShadow.SetActive(true);
            this.m_objShadowBlack.SetActive(false);
        }
    }
}
