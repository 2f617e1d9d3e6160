/*
 * A single board tile that shows its letter, its blank back, or nothing. Its back sprite follows
 * the current game type. Two animations run on its root: a short sideways shake for an
 * already-found word and an endless scale pulse used as a hint. Idle stops both and puts the root
 * back at rest.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WordLetterItem : MonoBehaviour
{
	public Transform m_transRoot;
	public GameObject m_objNotAnswer;
	public GameObject m_objAnswer;
	public Image m_imgAnswerBack;
	public Image m_imgNotAnswerBack;
	public Text m_textLetter;




	public Sprite m_spriteNormalBack;
	public Sprite m_spriteDailyMissionBack;
	public Sprite m_spriteHiddenStageBack;


	private Coroutine m_coroutineAlreadyFind;
	private Coroutine m_coroutineNoInpuTimeOut;




	public void SetLetter(string letter)
	{
		// The sprite is chosen here rather than once, so it follows the game type current when
		// each level is set.
		m_textLetter.text = letter;

		m_imgAnswerBack.sprite = GetBackSprite();
		m_imgNotAnswerBack.sprite = GetBackSprite();
	}




	/// <summary>
	/// NONE matches neither case, so it hides both objects.
	/// </summary>
	public void ShowItem(LETTER_SHOW_TYPE type)
	{
        m_objNotAnswer.SetActive(type == LETTER_SHOW_TYPE.SHOW_BACK);
        m_objAnswer.SetActive(type == LETTER_SHOW_TYPE.SHOW_LETTER);
	}




	/// <summary>
	/// Any game type not listed falls back to the normal back.
	/// </summary>
	private Sprite GetBackSprite()
	{
		switch (Singleton<GameDataManager>.Instance.ingame.m_gameType)
		{
			case GAME_TYPE.NORMAL:
			default:
				return m_spriteNormalBack;

			case GAME_TYPE.DAILY_MISSION:
				return m_spriteDailyMissionBack;

			case GAME_TYPE.HIDDEN_STAGE:
				return m_spriteHiddenStageBack;
		}
	}




	/// <summary>
	/// Idle runs first so a shake or pulse already running cannot fight the new one over the root
	/// transform.
	/// </summary>
	public void AlreadyFind()
	{
		Idle();
		m_coroutineAlreadyFind = StartCoroutine(AnimationAlreadyFind());
	}




	public void WaitLetter()
	{
		Idle();
		m_coroutineNoInpuTimeOut = StartCoroutine(AnimationNoInputTimeOut());
	}




	/// <summary>
	/// Resets position and scale because a stopped animation can leave the root partway through a
	/// move or a pulse.
	/// </summary>
	public void Idle()
	{
		if (m_coroutineAlreadyFind != null)
		{
			StopCoroutine(m_coroutineAlreadyFind);
		}

		if (m_coroutineNoInpuTimeOut != null)
		{
			StopCoroutine(m_coroutineNoInpuTimeOut);
		}

		m_transRoot.localPosition = Vector3.zero;
		m_transRoot.localScale = Vector3.one;
	}




	/// <summary>
	/// Damped shake at 9, -6, 3 and back to 0, each step 0.085 s, about 0.34 s in all.
	/// </summary>
	private IEnumerator AnimationAlreadyFind()
	{
		yield return StartCoroutine(MonoSingleTon<AnimationManager>.Instance.MoveTarget(m_transRoot, Vector3.zero, new Vector3(9.0f, 0, 0), 0.085f));
		yield return StartCoroutine(MonoSingleTon<AnimationManager>.Instance.MoveTarget(m_transRoot, new Vector3(9.0f, 0, 0), new Vector3(-6.0f, 0, 0), 0.085f));
		yield return StartCoroutine(MonoSingleTon<AnimationManager>.Instance.MoveTarget(m_transRoot, new Vector3(-6.0f, 0, 0), new Vector3(3.0f, 0, 0), 0.085f));
		yield return StartCoroutine(MonoSingleTon<AnimationManager>.Instance.MoveTarget(m_transRoot, new Vector3(3.0f, 0, 0), Vector3.zero, 0.085f));

		m_coroutineAlreadyFind = null;
	}




	/// <summary>
	/// Loops until Idle stops it: one 0.3 s pulse to 1.15 scale, then a 3 s pause.
	/// </summary>
	private IEnumerator AnimationNoInputTimeOut()
	{
		while (true)
		{
			yield return StartCoroutine(MonoSingleTon<AnimationManager>.Instance.PingPongTaget(m_transRoot, Vector3.one, new Vector3(1.15f, 1.15f, 1), 0.3f, AnimationManager.ANIMATION_TRANSFORM_TYPE.LOCAL_SCALE));

			yield return new WaitForSeconds(3.0f);
		}
	}
}
