/*
 * Shows a single explanation panel and marks tutorial 002 cleared when OK is pressed. OnEnable
 * resets to EFFECT_START, which hides the panel and loads the "HintShuffle" translated text, then
 * hooks the OK button. StartTutorial enters START_TUTORIAL, which reveals the panel 0.7 s later
 * through SHOW_EXPLAIN. OK plays a sound, records the clear and destroys this object.
 */
using UnityEngine;

public class Tutorial002 : BaseTutorial
{
    public GameObject m_objExplain;
    public UnityEngine.UI.Button m_btnOK;
    public UnityEngine.UI.Text m_textExplain;

    enum TUTORIAL_STEP
    {
        EFFECT_START = 0,
        START_TUTORIAL = 1,
        SHOW_EXPLAIN = 2,
        END_TUTORIAL = 3,
    }

    private TUTORIAL_STEP m_tutorialStep;

    protected override void OnEnable()
    {
        SetTutorialStep(TUTORIAL_STEP.EFFECT_START);
        AddButtonEvent();

        base.OnEnable();
    }

    protected override void OnDisable()
    {
        // Pairs with AddButtonEvent in OnEnable, so re-enabling the object never registers
        // OnClickOK twice. The Destroy in EndTutorial also passes through here.
        RemoveButtonEvent();

        base.OnDisable();
    }

    void AddButtonEvent()
    {
        m_btnOK.onClick.AddListener(OnClickOK);
    }

    void RemoveButtonEvent()
    {
        m_btnOK.onClick.RemoveListener(OnClickOK);
    }

    void OnClickOK()
    {
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);
        SetTutorialStep(TUTORIAL_STEP.END_TUTORIAL);
    }

    void SetTutorialStep(TUTORIAL_STEP step)
    {
        m_tutorialStep = step;

        switch (m_tutorialStep)
        {
            case TUTORIAL_STEP.EFFECT_START:
                {
                    Init();
                    break;
                }
            case TUTORIAL_STEP.START_TUTORIAL:
                {
                    TotorialStart();
                    break;
                }
            case TUTORIAL_STEP.SHOW_EXPLAIN:
                {
                    ShowExplain();
                    break;
                }
            case TUTORIAL_STEP.END_TUTORIAL:
                {
                    EndTutorial();
                    break;
                }
        }
    }

    private void Init()
    {
        m_objExplain.SetActive(false);

        m_textExplain.text = Singleton<TranslateManager>.Instance.GetTranslateText("HintShuffle");
    }

    public override void StartTutorial()
    {
        SetTutorialStep(TUTORIAL_STEP.START_TUTORIAL);

        base.StartTutorial();
    }

    void TotorialStart()
    {
        // Invoke finds WaitStartTutorial by name, so that method must keep its name.
        Invoke("WaitStartTutorial", 0.7f);
    }

    void WaitStartTutorial()
    {
        SetTutorialStep(TUTORIAL_STEP.SHOW_EXPLAIN);
    }

    void ShowExplain()
    {
        m_objExplain.SetActive(true);
    }

    void EndTutorial()
    {
        // The clear is recorded under TUTORIAL_002 before the object is destroyed, so it is stored
        // even though nothing here runs afterwards.
        Singleton<GameDataManager>.Instance.tutorial.ClearTutorial(TUTORIAL_LEVEL.TUTORIAL_002);

        Destroy(gameObject);
    }

}
