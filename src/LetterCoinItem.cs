/*
 * Runs one marker on the board that shows a star while its word is unanswered and a coin once it
 * is answered, driven by a BonusStarItemData state. Init stores the coin parent and the fly target
 * and hides both visuals. SetItem stops any running animation, swaps the visuals, and on ANSWER
 * moves the object under the coin parent and plays the coin sound. UpDownCoin and UpDownLoopCoin
 * start a bob kept in m_coroutineUpdown, and MoveCoin is an iterator the caller runs to cancel the
 * bob and fly to the target. m_animState is shared by all these coroutines to tell which animation
 * is active.
 */
using UnityEngine;
using System.Collections;

public class LetterCoinItem : MonoBehaviour 
{
	public enum ANIMATION_STATE
	{
		NONE,
		UPDOWN,
		UPDOWN_LOOP,
		MOVE,
	}

	public GameObject m_objStar;
	public GameObject m_objCoin;

	private Transform _transform;

	private Coroutine m_coroutineUpdown = null;
	private Coroutine m_coroutineMoveCoin = null;

	private BonusStarItemData.BONUS_STAR_STATE m_state;

	private ANIMATION_STATE m_animState = ANIMATION_STATE.NONE;

	private Transform m_transRootCoin = null;
	private Vector3 m_vecOrginPosi;
	private Vector3 m_vecMoveTargetPosi;

	/// <summary>
	/// Caches the component's transform on first use.
	/// </summary>
	private Transform m_transform
	{
		get
		{
			if (_transform == null)
			{
				_transform = transform;
			}
			return _transform;
		}
	}

	public void Init(Vector3 vecMoveTargetPosi, Transform transRootCoin)
	{
		m_transRootCoin = transRootCoin;
		m_vecMoveTargetPosi = vecMoveTargetPosi;

		// NONE matches neither the star nor the coin test in SetItem, so both visuals end up
		// hidden.
		SetItem(BonusStarItemData.BONUS_STAR_STATE.NONE);

		m_animState = ANIMATION_STATE.NONE;
	}

	public void Release()
	{
		m_animState = ANIMATION_STATE.NONE;
		StopActionCoroutine();
	}

	/// <summary>
	/// Clearing the handles matters because UpDownCoin and UpDownLoopCoin only start when
	/// m_coroutineUpdown is null.
	/// </summary>
	private void StopActionCoroutine()
	{
		if (m_coroutineUpdown != null)
		{
			StopCoroutine(m_coroutineUpdown);
		}

		if (m_coroutineMoveCoin != null)
		{
			StopCoroutine(m_coroutineMoveCoin);
		}

		m_coroutineUpdown = null;
		m_coroutineMoveCoin = null;
		m_animState = ANIMATION_STATE.NONE;
	}

	public void SetItem(BonusStarItemData.BONUS_STAR_STATE state)
	{
		StopActionCoroutine();

		m_state = state;

		m_objStar.SetActive(m_state == BonusStarItemData.BONUS_STAR_STATE.NOT_ANSWER);
		m_objCoin.SetActive(m_state == BonusStarItemData.BONUS_STAR_STATE.ANSWER);

		if (m_state == BonusStarItemData.BONUS_STAR_STATE.ANSWER)
		{
			// Reparenting comes before the 50-unit lift, so the lift is applied in the coin
			// parent's local space.
			m_transform.SetParent(m_transRootCoin);
			SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.COIN);

            m_transform.localPosition = m_transform.localPosition + new Vector3(0f, 50f, 0f);
			m_transform.localScale = Vector3.one;
		}
	}

	/// <summary>
	/// Stores the given point as the origin and places the marker there.
	/// </summary>
	public void SetPosition(Vector3 localPosition)
	{
		m_vecOrginPosi = localPosition;
		m_transform.localPosition = localPosition;
	}

	/// <summary>
	/// A bob already running keeps going and keeps its handle, so it can still be stopped.
	/// </summary>
	public void UpDownCoin()
	{
		if (m_coroutineUpdown == null)
			m_coroutineUpdown = StartCoroutine(UpDown());
	}

	/// <summary>
	/// This loop never ends by itself; only StopActionCoroutine (via SetItem or Release) or
	/// MoveCoin stops it.
	/// </summary>
	public void UpDownLoopCoin()
	{
		if (m_coroutineUpdown == null)
			m_coroutineUpdown = StartCoroutine(UPDownLoop());
	}

	public IEnumerator MoveCoin()
	{
		if (m_coroutineUpdown != null)
		{
			StopCoroutine(m_coroutineUpdown);
		}
		m_coroutineUpdown = null;

		m_animState = ANIMATION_STATE.MOVE;

		float moveTime = 0f;
		Vector3 originPosi = m_transform.localPosition;
		// At speed 4 the flight lasts about 0.25 s; on the last frame moveTime exceeds 1, and
		// Vector3.Lerp clamps it, so the marker lands exactly on the target.
		while (moveTime <= 1f)
		{
			moveTime += Time.deltaTime * 4f;
			m_transform.localPosition = Vector3.Lerp(originPosi, m_vecMoveTargetPosi, moveTime);
			yield return null;
		}

		m_animState = ANIMATION_STATE.NONE;
	}

	public IEnumerator UpDown()
	{
		// If a bob is already marked active, this one waits one second and ends without moving
		// anything.
		if (m_animState == ANIMATION_STATE.UPDOWN || m_animState == ANIMATION_STATE.UPDOWN_LOOP)
		{
			yield return new WaitForSeconds(1f);
			yield break;
		}

		m_animState = ANIMATION_STATE.UPDOWN;

		float upDownTime = 0f;
		Vector3 downPosi = m_transform.localPosition;
		// The bob rises 25 units and comes back down; each leg advances at twice real time, so
		// each takes about 0.5 s and the whole bob about 1 s.
		Vector3 upPosi = m_transform.localPosition + new Vector3(0f, 25f, 0f);

		while (upDownTime < 1f)
		{
			upDownTime += Time.deltaTime * 2f;
			m_transform.localPosition = Vector3.Lerp(downPosi, upPosi, upDownTime);
			yield return null;
		}

		upDownTime = 0f;
		while (upDownTime < 1f)
		{
			upDownTime += Time.deltaTime * 2f;
			m_transform.localPosition = Vector3.Lerp(upPosi, downPosi, upDownTime);
			yield return null;
		}

		// Clearing the handle lets a later UpDownCoin start a new bob.
		m_coroutineUpdown = null;
		m_animState = ANIMATION_STATE.NONE;
	}

	private IEnumerator UPDownLoop()
	{
		m_animState = ANIMATION_STATE.UPDOWN_LOOP;

		while(true)
		{
			float upDownTime = 0f;
			// Each cycle takes the current position as its bottom point; the down leg ends with
			// Lerp clamped to exactly that point, so repeated cycles do not drift.
			Vector3 downPosi = m_transform.localPosition;
			Vector3 upPosi = m_transform.localPosition + new Vector3(0f, 25f, 0f);
			
			while (upDownTime < 1f)
			{
				upDownTime += Time.deltaTime * 2f;
				m_transform.localPosition = Vector3.Lerp(downPosi, upPosi, upDownTime);
				yield return null;
			}
			
			upDownTime = 0f;
			while (upDownTime < 1f)
			{
				upDownTime += Time.deltaTime * 2f;
				m_transform.localPosition = Vector3.Lerp(upPosi, downPosi, upDownTime);
				yield return null;
			}
		}
	}
}
