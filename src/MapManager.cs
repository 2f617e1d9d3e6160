/*
 * Lays out and animates the letter grid of a crossword-style board. Awake builds fixed-size grids
 * of tile data, pooled letter tiles and pooled shadows once, sized by BaseData's maximum map size.
 * SetLevelData must run before any effect: it loads a level's tiles, centres and scales the grid,
 * links each table word to its tiles, and sorts visible tiles into reveal buckets. After that the
 * coroutines reveal the board, replay a solved word, or shake an already-found word. A listener on
 * the finger-animation event starts or stops a hint pulse on one unsolved word.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;




public class MapManager : MonoBehaviour
{
	public Transform m_transMap;
	public Transform m_transRootTile;
	public Transform m_transRootShadow;
	/// <summary>
	/// Per-cell letter state, copied from each level in SetLetterTileData; indexed [x, y] like the
	/// two object grids below.
	/// </summary>
	private WordTileData[,] m_arrayWordTileData;
	private WordLetterItem[,] m_arrayLetterItem;
	private GameObject[,] m_arrayShadowItem;
	/// <summary>
	/// One entry per table word, holding that word's tiles in spelling order; rebuilt by every
	/// SetLevelData.
	/// </summary>
	private List<MapWordData> m_listWordData = new List<MapWordData>();
	private InGameData m_gameData;
	/// <summary>
	/// Reveal buckets indexed by x + y, so each bucket is one anti-diagonal of the grid; every
	/// level's x + y must stay below this length of 40.
	/// </summary>
	private MapLetterEffectData[] m_arrayEffectData = new MapLetterEffectData[40];




	/// <summary>
	/// Handle of the running hint pulse, so it can be stopped when the finger-animation state turns
	/// off.
	/// </summary>
	private Coroutine m_coroutineWaitAnimation;




	private void Awake()
	{
		Init();
	}


	private void OnEnable()
	{
		// Calling once at once applies the current state, since the event only reports later
		// changes.
		Singleton<GameDataManager>.Instance.ingame.m_eventChangeFingerAnimationState.AddListener(CheckWaitAnimation);
		CheckWaitAnimation();
	}


	private void OnDisable()
	{
		Singleton<GameDataManager>.Instance.ingame.m_eventChangeFingerAnimationState.RemoveListener(CheckWaitAnimation);
	}


	/// <summary>
	/// The object grids are popped from the pool once here and reused for every level, so
	/// SetLevelData only repositions and shows or hides them.
	/// </summary>
	public void Init()
	{
		InitLetterTileData();
		CreateWordLetterItem();
		CreateLetterShadowItem();

		for (int i = 0, count = m_arrayEffectData.Length; i < count; i++)
		{
			m_arrayEffectData[i] = new MapLetterEffectData(i);
		}
	}




	private void InitLetterTileData()
	{
		m_arrayWordTileData = new WordTileData[BaseData.m_maxMapSizeX, BaseData.m_maxMapSizeY];

		for (int x = 0; x < BaseData.m_maxMapSizeX; x++)
		{
			for (int y = 0; y < BaseData.m_maxMapSizeY; y++)
			{
				m_arrayWordTileData[x, y] = new WordTileData(x, y);
			}
		}
	}




	private void CreateWordLetterItem()
	{
		m_arrayLetterItem = new WordLetterItem[BaseData.m_maxMapSizeX, BaseData.m_maxMapSizeY];

		for (int x = 0; x < BaseData.m_maxMapSizeX; x++)
		{
			for (int y = 0; y < BaseData.m_maxMapSizeY; y++)
			{
				m_arrayLetterItem[x, y] = MonoSingleTon<PoolingManager>.Instance.PopWordLetterItem();
				m_arrayLetterItem[x, y].transform.SetParent(m_transRootTile);
				m_arrayLetterItem[x, y].transform.localEulerAngles = Vector3.zero;
				m_arrayLetterItem[x, y].transform.localScale = Vector3.one;
				m_arrayLetterItem[x, y].gameObject.name = string.Format("{0},{1}", x, y);
			}
		}
	}




	private void CreateLetterShadowItem()
	{
		m_arrayShadowItem = new GameObject[BaseData.m_maxMapSizeX, BaseData.m_maxMapSizeY];

		for (int x = 0; x < BaseData.m_maxMapSizeX; x++)
		{
			for (int y = 0; y < BaseData.m_maxMapSizeY; y++)
			{
				m_arrayShadowItem[x, y] = MonoSingleTon<PoolingManager>.Instance.PopLetterShadowItem();
				m_arrayShadowItem[x, y].transform.SetParent(m_transRootShadow);
				m_arrayShadowItem[x, y].transform.localEulerAngles = Vector3.zero;
				m_arrayShadowItem[x, y].transform.localScale = Vector3.one;
				m_arrayShadowItem[x, y].gameObject.name = string.Format("{0},{1}", x, y);
			}
		}
	}




	/// <summary>
	/// Order matters: m_gameData must be set before ReSetLetters reads the table size, and tile
	/// data must be copied before SetLetterItem and SetLetterEffectData read it. arrayLetterData
	/// must be at least the maximum map size in both dimensions.
	/// </summary>
	public void SetLevelData(InGameData gameData, WordTileData[,] arrayLetterData)
	{
		m_gameData = gameData;
		// Clears last level's buckets and word list, which would otherwise keep adding to them.
		ResetData();
		ReSetLetters();
		SetLetterTileData(arrayLetterData);
		SetWordData();
		SetMapSize();
		SetLetterItem();
		SetLetterEffectData();
	}




	private void ResetData()
	{
		for (int i = 0, count = m_arrayEffectData.Length; i < count; i++)
		{
			m_arrayEffectData[i].Reset();
		}

		m_listWordData.Clear();
	}




	/// <summary>
	/// Hides every tile and shadow and centres the grid on the level's size, not the maximum size.
	/// For a width of 5, offsetX is 2, so column 2 sits at x = 0 and column 0 at -2 tile widths. Y
	/// is negated so row 0 is at the top.
	/// </summary>
	private void ReSetLetters()
	{
		float offsetX = (m_gameData.m_tableData.width - 1) / 2.0f;
		float offsetY = (m_gameData.m_tableData.height - 1) / 2.0f;

		for (int x = 0; x < BaseData.m_maxMapSizeX; x++)
		{
			for (int y = 0; y < BaseData.m_maxMapSizeY; y++)
			{
				m_arrayLetterItem[x, y].ShowItem(LETTER_SHOW_TYPE.NONE);
				m_arrayLetterItem[x, y].transform.localPosition = new Vector3((BaseData.m_tileSizeX * (x - offsetX)), (-BaseData.m_tileSizeY * (y - offsetY)), 0.0f);

				m_arrayShadowItem[x, y].SetActive(false);
				m_arrayShadowItem[x, y].transform.localPosition = new Vector3((BaseData.m_tileSizeX * (x - offsetX)), (-BaseData.m_tileSizeY * (y - offsetY)), 0.0f);
			}
		}
	}




	private void SetLetterTileData(WordTileData[,] arrayLetterData)
	{
		for (int x = 0; x < BaseData.m_maxMapSizeX; x++)
		{
			for (int y = 0; y < BaseData.m_maxMapSizeY; y++)
			{
				m_arrayWordTileData[x, y].SetData(arrayLetterData[x, y].isEnable, arrayLetterData[x, y].isAnswer, arrayLetterData[x, y].letter);
			}
		}
	}




	/// <summary>
	/// Walks each table word from its start cell, moving along x for horizontal words and along y
	/// for vertical ones. A horizontal "CAT" at (1, 2) collects the tiles at (1, 2), (2, 2) and (3,
	/// 2).
	/// </summary>
	private void SetWordData()
	{
		TableWordData[] arrayWordData = m_gameData.m_tableData.words;

		for (int i = 0, count = arrayWordData.Length; i < count; i++)
		{
			int x = arrayWordData[i].x;
			int y = arrayWordData[i].y;

			MapWordData mapWordData = new MapWordData(arrayWordData[i].word);
			m_listWordData.Add(mapWordData);

			for (int w = 0, wordLength = arrayWordData[i].word.Length; w < wordLength; w++)
			{
				int positionX = x + (arrayWordData[i].direction == WORD_DIRECTION.HOTIZONTAL ? w : 0);
				int positionY = y + (arrayWordData[i].direction == WORD_DIRECTION.VERTICAL ? w : 0);

				mapWordData.listLetterItem.Add(m_arrayLetterItem[positionX, positionY]);
			}
		}
	}




	/// <summary>
	/// Takes the smaller of the two scales for both axes so the whole grid fits the map area
	/// without stretching. If scaleX is 2 and scaleY is 1.5, both axes get 1.5.
	/// </summary>
	private void SetMapSize()
	{
		float sizeX = (m_gameData.m_tableData.width * BaseData.m_tileSizeX);
		float sizeY = (m_gameData.m_tableData.height * BaseData.m_tileSizeY);

		float scaleX = BaseData.m_mapSizeX / sizeX;
		float scaleY = BaseData.m_mapSizeY / sizeY;

		if (scaleX > scaleY)
		{
			m_transMap.localScale = new Vector3(scaleY, scaleY, 1.0f);
		}
		else
		{
			m_transMap.localScale = new Vector3(scaleX, scaleX, 1.0f);
		}
	}




	private void SetLetterItem()
	{
		for (int x = 0; x < BaseData.m_maxMapSizeX; x++)
		{
			for (int y = 0; y < BaseData.m_maxMapSizeY; y++)
			{
				m_arrayLetterItem[x, y].SetLetter(m_arrayWordTileData[x, y].letter);
			}
		}
	}




	/// <summary>
	/// Enabled answer cells are queued to show their letter, enabled other cells to show their
	/// back; disabled cells are queued nowhere and stay hidden. A cell at (2, 3) goes into bucket 5
	/// with (0, 5), (1, 4) and the others on that diagonal.
	/// </summary>
	private void SetLetterEffectData()
	{
		for (int x = 0; x < BaseData.m_maxMapSizeX; x++)
		{
			for (int y = 0; y < BaseData.m_maxMapSizeY; y++)
			{
				if (m_arrayWordTileData[x, y].isEnable == true && m_arrayWordTileData[x, y].isAnswer == true)
				{
					int index = x + y;
					m_arrayEffectData[index].AddPosition(x, y, LETTER_SHOW_TYPE.SHOW_LETTER);
				}
				else if (m_arrayWordTileData[x, y].isEnable == true && m_arrayWordTileData[x, y].isAnswer == false)
				{
					int index = x + y;
					m_arrayEffectData[index].AddPosition(x, y, LETTER_SHOW_TYPE.SHOW_BACK);
				}
			}
		}
	}




	/// <summary>
	/// Reveals the board one diagonal at a time from the top-left corner, turning on each tile's
	/// shadow with it. Only enabled buckets cost a 0.05 s wait, so gaps between diagonals add no
	/// delay.
	/// </summary>
	public IEnumerator PlayStartEffect()
	{
		for (int i = 0, count = m_arrayEffectData.Length; i < count; i++)
		{
			if (m_arrayEffectData[i].isEnable == true)
			{

				for (int j = 0, count2 = m_arrayEffectData[i].listPosition.Count; j < count2; j++)
				{

					int x = m_arrayEffectData[i].listPosition[j].x;
					int y = m_arrayEffectData[i].listPosition[j].y;
					LETTER_SHOW_TYPE type = m_arrayEffectData[i].listPosition[j].type;

					m_arrayLetterItem[x, y].ShowItem(type);
					m_arrayShadowItem[x, y].SetActive(true);
				}

				yield return new WaitForSeconds(0.05f);
			}
		}
	}




	/// <summary>
	/// Only ANSWER_SUCCESS and ANSWER_ALREADY act; any other result, or a word not on this board,
	/// ends at once with no effect.
	/// </summary>
	public IEnumerator AnswerWord(string word, WORD_RESULT result)
	{
		if (result == WORD_RESULT.ANSWER_SUCCESS)
		{
			MapWordData wordData = GetWordDataByWord(word);

			if (wordData == null)
			{
				yield break;
			}

			yield return StartCoroutine(PlayEffectAnswerLetter(wordData));
		}
		else if (result == WORD_RESULT.ANSWER_ALREADY)
		{
			MapWordData wordData = GetWordDataByWord(word);

			if (wordData == null)
			{
				yield break;
			}

			for (int i = 0, count = wordData.listLetterItem.Count; i < count; i++)
			{
				wordData.listLetterItem[i].AlreadyFind();
			}
		}
	}




	/// <summary>
	/// Linear search by exact string match; returns the first match or null.
	/// </summary>
	private MapWordData GetWordDataByWord(string word)
	{
		for (int i = 0, count = m_listWordData.Count; i < count; i++)
		{
			if (m_listWordData[i].word == word)
			{
				return m_listWordData[i];
			}
		}

		return null;
	}




	/// <summary>
	/// All tiles are hidden first so each one is switched on again in turn, 0.1 s apart, with a
	/// trailing 0.1 s; a three-letter word takes about 0.4 s.
	/// </summary>
	private IEnumerator PlayEffectAnswerLetter(MapWordData wordData)
	{
		for (int i = 0, count = wordData.listLetterItem.Count; i < count; i++)
		{
			wordData.listLetterItem[i].ShowItem(LETTER_SHOW_TYPE.NONE);
		}

		for (int i = 0, count = wordData.listLetterItem.Count; i < count; i++)
		{
			wordData.listLetterItem[i].ShowItem(LETTER_SHOW_TYPE.SHOW_LETTER);

			yield return new WaitForSeconds(0.1f);
		}

		yield return new WaitForSeconds(0.1f);
	}




	/// <summary>
	/// Shows a single cell's letter at once, with no reveal timing; x and y must be within the
	/// grid.
	/// </summary>
	public void AnswerLetter(int x, int y)
	{
		m_arrayLetterItem[x, y].ShowItem(LETTER_SHOW_TYPE.SHOW_LETTER);
	}




	private void CheckWaitAnimation()
	{
		if (Singleton<GameDataManager>.Instance.ingame.m_isPlayWaitAnimation == true)
		{
			// The word to pulse comes from the game manager; the pulse is skipped when that word
			// is not on this board.
			GameWordData gameWordData = MonoSingleTon<GameManager>.Instance.m_gameManager.GetNotAnySolvedWord();
			MapWordData mapWordData = GetWordDataByWord(gameWordData.word);

			if (mapWordData == null)
			{
				return;
			}

			m_coroutineWaitAnimation = StartCoroutine(PlayWaitAnimation(mapWordData));
		}
		else
		{
			// Turning off stops the pulse coroutine and then sets every word's tiles to Idle,
			// which also stops their own looping animations and resets their transforms.
			if (m_coroutineWaitAnimation != null)
			{
				StopCoroutine(m_coroutineWaitAnimation);
			}

			for (int i = 0, count = m_listWordData.Count; i < count; i++)
			{
				for (int j = 0, count2 = m_listWordData[i].listLetterItem.Count; j < count2; j++)
				{
					m_listWordData[i].listLetterItem[j].Idle();
				}
			}
		}
	}




	/// <summary>
	/// Starts each tile's looping pulse 0.1 s after the previous one, so the hint runs along the
	/// word; the tiles keep pulsing after this coroutine ends.
	/// </summary>
	private IEnumerator PlayWaitAnimation(MapWordData mapWordData)
	{
		for (int i = 0, count = mapWordData.listLetterItem.Count; i < count; i++)
		{
			mapWordData.listLetterItem[i].WaitLetter();

			yield return new WaitForSeconds(0.1f);
		}

		m_coroutineWaitAnimation = null;
	}
}




/// <summary>
/// Links a word's text to the tiles that spell it, in order; GetWordDataByWord looks words up
/// through the word field.
/// </summary>
public class MapWordData
{
	public string word;
	public List<WordLetterItem> listLetterItem = new List<WordLetterItem>();

	public MapWordData(string word)
	{
		this.word = word;
	}
}
