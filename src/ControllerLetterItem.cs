/*
 * Drives one on-screen letter: it sets the text, position and background scale, and fires Animator
 * triggers named after ANIMATION_TYPE members.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ControllerLetterItem : MonoBehaviour
{
    public enum ANIMATION_TYPE
    {
        Start,
        Idle,
        Select,
        Fail,
        Success,
        Hide,
    }

    public Animator m_anim;
    public Text m_textLetter;
    public Image m_imgBack;
    public Transform m_transBack;
    public GameObject m_objRoot;
    public GameObject m_objParticle;

    /// <summary>
    /// Restores colours and text tilt on disable, so a pooled item comes back with its default
    /// look.
    /// </summary>
    void OnDisable()
    {
        m_textLetter.color = Color.white;
        m_imgBack.color = Color.white;
        m_textLetter.transform.localEulerAngles = Vector3.zero;
    }

    public void SetLetter(ControlLetterData letterData, int letterCount)
    {
        m_objRoot.SetActive(true);
        m_objParticle.SetActive(false);
        transform.localPosition = new Vector3(letterData.localX, letterData.localY, 0.0f);
        m_textLetter.text = letterData.letter;
        m_transBack.localScale = GetScaleSize(letterCount);
    }

    /// <summary>
    /// Shrinks the background to 0.8 for 6 letters and to 0.75 for 7. Fewer than 6 letters, or 8
    /// and more, keep full size.
    /// </summary>
    Vector3 GetScaleSize(int letterCount)
    {
        if (letterCount < 6)
            return Vector3.one;
        else if (letterCount < 7)
            return new Vector3(0.8f, 0.8f, 0);
        else if (letterCount < 8)
            return new Vector3(0.75f, 0.75f, 0);
        else
            return Vector3.one;
    }

    public void StartLetter()
    {
    }

    public void SelectLetter()
    {
        PlayAnimation(ANIMATION_TYPE.Select);
    }

    public void RemoveLetter()
    {
        PlayAnimation(ANIMATION_TYPE.Idle);
    }

    public void FailWord()
    {
        PlayAnimation(ANIMATION_TYPE.Fail);
    }

    public void AnswerWord()
    {
        PlayAnimation(ANIMATION_TYPE.Success);
    }

    public void HideLetter()
    {
        PlayAnimation(ANIMATION_TYPE.Hide);
    }

    void PlayAnimation(ANIMATION_TYPE type)
    {
        // The trigger name is the enum member's name, so renaming a member needs the same change
        // in the Animator.
        m_anim.SetTrigger(type.ToString());
    }

    /// <summary>
    /// Plays the explosion sound and hides the root object, which SetLetter turns back on when the
    /// item is reused.
    /// </summary>
    void EndHideAnimation()
    {
        SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.LETTER_EXPLOSION);
        m_textLetter.transform.localScale = Vector3.one;
        m_objRoot.SetActive(false);
    }

    void ShowHideParticle()
    {
        m_objParticle.SetActive(true);
    }

    public void SetRandomRotate()
    {
        StartCoroutine(EffectRotate());
    }

    IEnumerator EffectRotate()
    {
        // Integer Random.Range excludes its upper bound, so the tilt is -1, 0 or 1. The text leans
        // 15 degrees, then 10 degrees, or stays flat.
        int tiltDirection = Random.Range(-1, 2);
        m_textLetter.transform.localEulerAngles = new Vector3(0f, 0f, 15 * tiltDirection);
        yield return new WaitForSeconds(0.2f);
        m_textLetter.transform.localEulerAngles = new Vector3(0f, 0f, 10 * tiltDirection);
    }
}
