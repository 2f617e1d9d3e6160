using UnityEngine;

/// <summary>
/// Base of the in-game tutorials. While one is enabled the game's own input and idle hints stand
/// aside (ControllerLineRenderer, GameManager and the HUD read m_isTutorial).
/// </summary>
public class BaseTutorial : MonoBehaviour
{
    protected virtual void OnEnable()
    {
        Singleton<GameDataManager>.Instance.tutorial.m_isTutorial = true;
    }

    protected virtual void OnDisable()
    {
        Singleton<GameDataManager>.Instance.tutorial.m_isTutorial = false;
    }

    /// <summary>
    /// Called by NormalGameManager once the level's start effect has ended.
    /// </summary>
    public virtual void StartTutorial()
    {
    }
}
