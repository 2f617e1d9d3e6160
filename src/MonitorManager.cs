/*
 * Drives the bubble that shows the word currently being typed and its feedback when the word is
 * submitted. SetText shows the text on a bubble sized to fit it and cancels any feedback still
 * running. WordResult clears the bubble on a success, shows the fail sprite and shakes it on a
 * mismatch, and shows the already-found image, fades it and shakes it for an already-found word or
 * any other result. Two coroutine handles, one for the fade and one for the shake, let a new event
 * stop the earlier effect; each coroutine clears its own handle when it finishes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;




public class MonitorManager : MonoBehaviour
{
	public Image m_imgBack;
	public Image m_imgBackLight;
	public RectTransform m_rectBack;
	public RectTransform m_rectBackLight;
	public Text m_textMonitor;
	public Image m_imgAlreadyfound;
	public Sprite m_spriteNormal;
	public Sprite m_spriteFail;
	private Coroutine m_coroutineChangeColor;

	/// <summary>
	/// Shared by NotMatchEffect and MoveMonitorHorizon, so starting either shake stops the other.
	/// </summary>
	private Coroutine m_coroutineNotMatchWord;
	/// <summary>
	/// Widths of the bubble's fixed left and right caps and of each repeated centre slice, used by
	/// GetBackImageSize.
	/// </summary>
	private readonly float m_backImgSplitLeft = 48.0f;
	private readonly float m_backImgSplitCenter = 29.0f;
	private readonly float m_backImgSplitRight = 48.0f;




	private void OnEnable()
	{
		Init();
	}


	private void OnDisable()
	{
		Init();
	}

	/// <summary>
	/// Runs on both enable and disable so the bubble always starts and ends hidden, with white text
	/// if a fade was cut off partway.
	/// </summary>
	private void Init()
	{
		if (m_coroutineChangeColor != null)
		{
			StopCoroutine(m_coroutineChangeColor);
			m_textMonitor.color = Color.white;
			m_coroutineChangeColor = null;
		}

		m_textMonitor.text = string.Empty;

		m_imgAlreadyfound.color = new Color(1, 1, 1, 0);
		m_imgBack.color = new Color(1, 1, 1, 0);
		m_imgBackLight.color = new Color(1, 1, 1, 0);

		m_imgBack.sprite = m_spriteNormal;
	}


	public void SetText(string text)
	{

		// A new guess cancels a running already-found fade or wrong-guess shake, which would
		// otherwise clear the new text and hide the back.
		if (m_coroutineChangeColor != null)
		{
			StopCoroutine(m_coroutineChangeColor);
			m_textMonitor.color = Color.white;
			m_coroutineChangeColor = null;
            m_imgAlreadyfound.color = new Color(1, 1, 1, 0);
        }

		if (m_coroutineNotMatchWord != null)
		{
			StopCoroutine(m_coroutineNotMatchWord);
			m_coroutineNotMatchWord = null;
		}

		m_imgBack.color = Color.white;
		m_imgBackLight.color = Color.white;
		m_imgBack.sprite = m_spriteNormal;

		m_textMonitor.text = text;

		// preferredWidth is read after the text is assigned, so the bubble is sized to the new
		// string.
		m_rectBack.sizeDelta = GetBackImageSize(m_textMonitor.preferredWidth);
		m_rectBackLight.sizeDelta = GetBackImageSize(m_textMonitor.preferredWidth);
	}


	public void WordResult(WORD_RESULT result)
	{
		switch (result)
		{
			case WORD_RESULT.ANSWER_SUCCESS:
			case WORD_RESULT.EXTRA_SUCCESS:
			case WORD_RESULT.EVENT_SUCCESS:
			case WORD_RESULT.IMPURE_SUCCESS:

				m_textMonitor.text = string.Empty;
				m_imgBack.color = new Color(1, 1, 1, 0);
				m_imgBackLight.color = new Color(1, 1, 1, 0);

				break;

			case WORD_RESULT.NOT_MATCH:
			{
				// The text stays on screen during the shake; NotMatchEffect clears it and hides
				// the bubble when the shake ends.
				m_imgBack.sprite = m_spriteFail;

				if (m_coroutineNotMatchWord != null)
				{
					StopCoroutine(m_coroutineNotMatchWord);
				}

				m_coroutineNotMatchWord = StartCoroutine(NotMatchEffect());
			}
			break;

			case WORD_RESULT.ANSWER_ALREADY:
			case WORD_RESULT.EXTRA_ALREADY:
			case WORD_RESULT.EVENT_ALREADY:
			default:
			{
				// Text is cleared at once here; ChangeColor then sizes the bubble to the
				// already-found image and fades it.
				m_imgBack.sprite = m_spriteFail;
				m_textMonitor.text = string.Empty;

				if (m_coroutineChangeColor != null)
				{
					StopCoroutine(m_coroutineChangeColor);
				}

				m_coroutineChangeColor = StartCoroutine(ChangeColor());

				if (m_coroutineNotMatchWord != null)
				{
					StopCoroutine(m_coroutineNotMatchWord);
				}

				m_coroutineNotMatchWord = StartCoroutine(MoveMonitorHorizon());
			}
			break;
		}
	}


	/// <summary>
	/// Holds the image fully visible for 0.8 s, then fades the image and bubble over about 0.2 s,
	/// since fadeTime grows at five per second. The colours are forced fully transparent afterwards
	/// because the last Lerp step can stop short of 1.
	/// </summary>
	private IEnumerator ChangeColor()
	{
		m_imgAlreadyfound.color = Color.white;
		m_rectBack.sizeDelta = GetBackImageSize(m_imgAlreadyfound.sprite.textureRect.width);
		m_rectBackLight.sizeDelta = GetBackImageSize(m_imgAlreadyfound.sprite.textureRect.width);


		float fadeTime = 0;

        yield return new WaitForSeconds(0.8f);

		while (fadeTime <= 1)
		{
			yield return null;

			m_imgAlreadyfound.color = Color.Lerp(Color.white, new Color(1, 1, 1, 0), fadeTime);
			m_imgBack.color = Color.Lerp(Color.white, new Color(1, 1, 1, 0), fadeTime);
			m_imgBackLight.color = Color.Lerp(Color.white, new Color(1, 1, 1, 0), fadeTime);
			fadeTime += (Time.deltaTime * 5.0f);
		}

		m_imgAlreadyfound.color = new Color(1, 1, 1, 0);
		m_imgBack.color = new Color(1, 1, 1, 0);
		m_imgBackLight.color = new Color(1, 1, 1, 0);
		m_textMonitor.text = string.Empty;

		m_coroutineChangeColor = null;
	}




	/// <summary>
	/// Four legs between x = +10 and x = -10, each about 1/8 s at eight per second, so the shake
	/// lasts about 0.5 s. moveTime can pass 1 on the last frame of a leg, but Vector3.Lerp clamps
	/// it.
	/// </summary>
	private IEnumerator NotMatchEffect()
	{
		float moveTime = 0;

		while (moveTime < 1.0f)
		{
			moveTime += (Time.deltaTime * 8.0f);
			transform.localPosition = Vector3.Lerp(new Vector3(10.0f, 0, 0), new Vector3(-10.0f, 0, 0), moveTime);
			yield return null;
		}

		moveTime = 0;

		while (moveTime < 1.0f)
		{
			moveTime += (Time.deltaTime * 8.0f);
			transform.localPosition = Vector3.Lerp(new Vector3(-10.0f, 0, 0), new Vector3(10.0f, 0, 0), moveTime);
			yield return null;
		}

		moveTime = 0;

		while (moveTime < 1.0f)
		{
			moveTime += (Time.deltaTime * 8.0f);
			transform.localPosition = Vector3.Lerp(new Vector3(10.0f, 0, 0), new Vector3(-10.0f, 0, 0), moveTime);
			yield return null;
		}

		moveTime = 0;

		while (moveTime < 1.0f)
		{
			moveTime += (Time.deltaTime * 8.0f);
			transform.localPosition = Vector3.Lerp(new Vector3(-10.0f, 0, 0), new Vector3(10.0f, 0, 0), moveTime);
			yield return null;
		}

		m_textMonitor.text = string.Empty;
		m_imgBack.color = new Color(1, 1, 1, 0);
		m_imgBackLight.color = new Color(1, 1, 1, 0);

		m_coroutineNotMatchWord = null;
	}




	/// <summary>
	/// Same four-leg shake as NotMatchEffect, but it leaves the text and bubble alone, since
	/// ChangeColor clears those.
	/// </summary>
	private IEnumerator MoveMonitorHorizon()
	{
		float moveTime = 0;

		while (moveTime < 1.0f)
		{
			moveTime += (Time.deltaTime * 8.0f);
			transform.localPosition = Vector3.Lerp(new Vector3(10.0f, 0, 0), new Vector3(-10.0f, 0, 0), moveTime);
			yield return null;
		}

		moveTime = 0;

		while (moveTime < 1.0f)
		{
			moveTime += (Time.deltaTime * 8.0f);
			transform.localPosition = Vector3.Lerp(new Vector3(-10.0f, 0, 0), new Vector3(10.0f, 0, 0), moveTime);
			yield return null;
		}

		moveTime = 0;

		while (moveTime < 1.0f)
		{
			moveTime += (Time.deltaTime * 8.0f);
			transform.localPosition = Vector3.Lerp(new Vector3(10.0f, 0, 0), new Vector3(-10.0f, 0, 0), moveTime);
			yield return null;
		}

		moveTime = 0;

		while (moveTime < 1.0f)
		{
			moveTime += (Time.deltaTime * 8.0f);
			transform.localPosition = Vector3.Lerp(new Vector3(-10.0f, 0, 0), new Vector3(10.0f, 0, 0), moveTime);
			yield return null;
		}

		m_coroutineNotMatchWord = null;
	}




	/// <summary>
	/// Rounds the width up to whole centre slices and adds both caps, with a fixed height of 105. A
	/// width of 70 gives ceil(70 / 29) = 3 slices, so 48 + 48 + 87 = 183.
	/// </summary>
	private Vector2 GetBackImageSize(float textWidth)
	{
		int splitCount = Mathf.CeilToInt(textWidth / m_backImgSplitCenter);

		return new Vector2(m_backImgSplitLeft + m_backImgSplitRight + (m_backImgSplitCenter * splitCount), 105.0f);
	}
}
