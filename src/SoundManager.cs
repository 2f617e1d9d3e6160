using UnityEngine;
using System;

/// <summary>
/// 사운드 관리. Music plays on its own looping source while the BGM setting is on; effects, UI
/// sounds and letter notes play as one-shots on the SFX source while the SFX setting is on.
/// </summary>
public class SoundManager
{
    public enum SOUND_BGM_TYPE
    {
        OUT_GAME,
        IN_GAME,
    }

    public enum SOUND_EFFECT_TYPE
    {
        COLLECT,
        WORDCOLLECT,
        LETTER_EXPLOSION,
        COIN,
        SHUFFLE,
        HINT,
        DAILY_GIFT,
        LEVELCLEAR,
        INCOLLECT,
    }

    public enum SOUND_UI_TYPE
    {
        OK,
        CANCEL,
    }

    // singleton
    static SoundManager instance;

    // singleton
    public static SoundManager Instance
    {
        get
        {
            if (instance == null)
                instance = new SoundManager();
            return instance;
        }
    }

    //실로폰 음 개수 (글자를 더할 때마다 한 음씩 올라감)
    const int XYLOPHONE_NOTE_COUNT = 8;

    private AudioSource m_sourceBGM;
    private AudioSource m_sourceSFX;

    private AudioClip[] m_arrayClipBGM;
    private AudioClip[] m_arrayClipEffect;
    private AudioClip[] m_arrayClipUI;
    private AudioClip[] m_arrayClipXylophone;
    private AudioClip m_clipNotMatchWord;

    /// <summary>
    /// Called once from Intro after the game data is loaded. The sources live on objects that
    /// survive scene loads.
    /// </summary>
    public void Init()
    {
        GameObject goBGM = new GameObject("BGM");
        UnityEngine.Object.DontDestroyOnLoad(goBGM);
        m_sourceBGM = goBGM.AddComponent<AudioSource>();
        m_sourceBGM.loop = true;

        GameObject goSFX = new GameObject("SFX");
        UnityEngine.Object.DontDestroyOnLoad(goSFX);
        m_sourceSFX = goSFX.AddComponent<AudioSource>();

        m_arrayClipBGM = LoadClips("Sound/BGM_", Enum.GetNames(typeof(SOUND_BGM_TYPE)));
        m_arrayClipEffect = LoadClips("Sound/Effect_", Enum.GetNames(typeof(SOUND_EFFECT_TYPE)));
        m_arrayClipUI = LoadClips("Sound/UI_", Enum.GetNames(typeof(SOUND_UI_TYPE)));

        m_arrayClipXylophone = new AudioClip[XYLOPHONE_NOTE_COUNT];
        for (int i = 0; i < XYLOPHONE_NOTE_COUNT; ++i)
            m_arrayClipXylophone[i] = Resources.Load<AudioClip>(string.Format("Sound/Xylophone_{0}", i + 1));

        m_clipNotMatchWord = Resources.Load<AudioClip>("Sound/NotMatchWord");

        Singleton<GameDataManager>.Instance.common.m_eventChangeBGM.AddListener(ChangeBGM);
    }

    AudioClip[] LoadClips(string path, string[] names)
    {
        AudioClip[] clips = new AudioClip[names.Length];
        for (int i = 0; i < names.Length; ++i)
            clips[i] = Resources.Load<AudioClip>(path + names[i]);

        return clips;
    }

    #region BGM
    /// <summary>
    /// The same music already playing goes on without restarting; other music replaces it.
    /// </summary>
    public void PlayBGM(SOUND_BGM_TYPE type)
    {
        AudioClip clip = m_arrayClipBGM[(int)type];
        if (m_sourceBGM.clip == clip && m_sourceBGM.isPlaying)
            return;

        m_sourceBGM.Stop();
        m_sourceBGM.clip = clip;

        if (Singleton<GameDataManager>.Instance.common.m_BGMonoff)
            m_sourceBGM.Play();
    }

    /// <summary>
    /// Turning BGM off stops the music; turning it on plays the last chosen music again.
    /// </summary>
    void ChangeBGM()
    {
        if (Singleton<GameDataManager>.Instance.common.m_BGMonoff)
        {
            if (m_sourceBGM.clip != null && !m_sourceBGM.isPlaying)
                m_sourceBGM.Play();
        }
        else
        {
            m_sourceBGM.Stop();
        }
    }
    #endregion

    #region SFX
    public void PlayEffectSound(SOUND_EFFECT_TYPE type)
    {
        PlaySFX(m_arrayClipEffect[(int)type]);
    }

    public void PlayUISound(SOUND_UI_TYPE type)
    {
        PlaySFX(m_arrayClipUI[(int)type]);
    }

    public void PlayNotMatchWord()
    {
        PlaySFX(m_clipNotMatchWord);
    }

    /// <summary>
    /// depth is the number of letters already selected: 0 plays the lowest note, each further
    /// letter one note higher, staying on the top note past the last.
    /// </summary>
    public void PlayXylophoneSound(int depth)
    {
        PlaySFX(m_arrayClipXylophone[Mathf.Min(depth, XYLOPHONE_NOTE_COUNT - 1)]);
    }

    void PlaySFX(AudioClip clip)
    {
        if (Singleton<GameDataManager>.Instance.common.m_SFXonoff)
            m_sourceSFX.PlayOneShot(clip);
    }
    #endregion
}
