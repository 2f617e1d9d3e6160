/*
 * Plays the reward animation in which pooled coin objects fly one after another along random
 * quadratic Bezier curves from a start point to a target. MoveCoin builds every coin's path up
 * front. A coroutine then launches the coins from the last index down, at even intervals spread
 * over 0.8 seconds, and hands each flight to BezierManager. Each flight's callback returns its
 * coin to the pool and adds one coin to the UI. A second coroutine fades the coin image out over
 * the same span. About 0.4 seconds after the last launch, the effect shows the coin particle,
 * plays the coin sound and runs the stored completion callback.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Collections;

public class UIDailyGiftCoinEffect : MonoBehaviour {

	public Transform m_tranRootCoin;

	public Transform m_transTarget;

	public Vector3 m_coinStartPosi = new Vector3 (0,150,0);

	public Image m_imgCoin;

	/// <summary>
	/// Stored in a field rather than passed to the coroutine, so a second MoveCoin call before the
	/// first run ends replaces the callback that both runs will invoke.
	/// </summary>
	UnityAction m_actionComplete;

	/// <summary>
	/// Window over which all launches are spread and over which the image fade lasts; with 4 coins,
	/// each launch comes 0.2 s after the previous one.
	/// </summary>
	float m_moveTotalTime = 0.8f;

	public void MoveCoin(int count, UnityAction actionComplete, bool isCoinFade = true)
	{
		m_actionComplete = actionComplete;
		StartCoroutine (MoveCoin (count));
		if (isCoinFade)
			StartCoroutine (ChangeCoinAlpha ());
	}

	struct CoinBezierData
	{
		public Vector3[][] arrayVec;
		public GameObject objCoin;
		public float speed;

		public CoinBezierData(Vector3[][] arrayVec, GameObject objCoin, float speed)
		{
			this.arrayVec = arrayVec;
			this.objCoin = objCoin;
			this.speed = speed;
		}
	}

	IEnumerator MoveCoin(int coinCount)
	{
		float totalTime = 0;
		float coinStartMoveTime = m_moveTotalTime / coinCount;

		int index = coinCount - 1;

		var arrayBezierData = GetBezierData (coinCount);

		while (index >= 0)
		{
			totalTime += Time.deltaTime;
			// The inner loop catches up when a frame is long: with a 0.2 s interval and a 0.5 s
			// frame, two coins launch and 0.1 s carries over. With a count of 0 the outer loop
			// never runs and only the closing steps follow.
			while (totalTime / coinStartMoveTime >= 1 && index >=0 )
			{
				GameObject obj = arrayBezierData [index].objCoin;
				arrayBezierData[index].objCoin.SetActive (true);
				MonoSingleTon<BezierManager>.Instance.MoveObject(arrayBezierData[index].objCoin.transform, arrayBezierData[index].arrayVec,arrayBezierData[index].speed,delegate {
					MonoSingleTon<PoolingManager>.Instance.PushCoinItem(obj);
					Singleton<GameDataManager>.Instance.common.AddUICoin(1);
					Singleton<GameDataManager>.Instance.common.ShowCoinScaleAnimation();
				});
				totalTime -= coinStartMoveTime;
				index--;
			}
			yield return null;
		}

		// The wait is measured from the last launch, not from the flights' callbacks.
		yield return new WaitForSeconds (0.4f);
		Singleton<GameDataManager>.Instance.common.ShowCoinParticle ();
		SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.COIN);
		if (m_actionComplete != null)
			m_actionComplete ();
	}

	IEnumerator ChangeCoinAlpha()
	{
		m_imgCoin.color = Color.white;
		float fadeTime = 0;
		yield return null;

		// The loop ends once fadeTime passes 1, and Lerp clamps there, so the image finishes fully
		// transparent.
		while (fadeTime <= 1)
		{
			fadeTime += (Time.deltaTime / m_moveTotalTime);
			m_imgCoin.color = Color.Lerp (Color.white, new Color (1, 1, 1, 0), fadeTime);
			yield return null;
		}
	}

	CoinBezierData[] GetBezierData(int coinCount)
	{
		CoinBezierData[] arrayData = new CoinBezierData[coinCount];

		for (int i = 0, max = arrayData.Length; i < max; i++) {
			GameObject obj = MonoSingleTon<PoolingManager>.Instance.PopCoinItem ();
			obj.transform.SetParent (m_tranRootCoin);
			obj.transform.localPosition = m_coinStartPosi;
			obj.transform.localEulerAngles = Vector3.zero;
			obj.transform.localScale = Vector3.one;
			// Each coin stays hidden until its launch turn, so coins not yet launched don't sit
			// visible at the start point.
			obj.SetActive (false);
			arrayData [i] = new CoinBezierData (GetBezierPosition (), obj,2.2f);
		}

		return arrayData;
	}


	/// <summary>
	/// Row 0 holds the start, one random control point and the target; the shorter rows below it
	/// are BezierManager's working space for the interpolation.
	/// </summary>
	Vector3[][] GetBezierPosition()
	{
		Vector3[][] arrayVec;

		arrayVec = new Vector3[3][];

		for (int i = 0, max = arrayVec.Length; i < max; i++)
		{
			arrayVec [i] = new Vector3[max - i];
		}

		float controlX;

		// Random.Range(0, 2) yields 0 or 1, so the control point falls left or right of half the
		// target's x with equal chance, widened by 50 beyond the start or the target.
		controlX = Random.Range (0, 2) == 0 ? Random.Range (m_coinStartPosi.x - 50, m_transTarget.localPosition.x/2) : Random.Range (m_transTarget.localPosition.x/2, m_transTarget.localPosition.x + 50);

		// Example: a start y of 150 and a target y of 750 give a span of 600, so controlY lies
		// between 200 and 400.
		float controlY = Random.Range((m_transTarget.localPosition.y - m_coinStartPosi.y)/3, (m_transTarget.localPosition.y - m_coinStartPosi.y)/3 * 2);

		arrayVec [0] = new Vector3[]{m_coinStartPosi,new Vector3(controlX,controlY,0),m_transTarget.localPosition};
		return arrayVec;
	}
}
