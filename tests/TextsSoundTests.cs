/*
 * Calls the game's managers in-process instead of running the player. The constructor gives each
 * test its own empty data directory through WORDGAME_DATA_DIR and initialises DataNode with the
 * GameDataManager singleton. One test switches the language and compares translations and the key
 * sets of every language table; the other turns music and effects off and on and watches the BGM
 * and SFX audio sources.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Texts and sound: the language setting picks the translation, the sound settings gate what plays.
public class TextsSoundTests
{
    /// <summary>
    /// xUnit creates this class anew for each test, so this setup runs before every test.
    /// </summary>
    public TextsSoundTests()
    {
        // A Guid in "N" form keeps each directory name unique.
        string dir = Path.Combine(Path.GetTempPath(), "wordgame-texts-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Environment.SetEnvironmentVariable("WORDGAME_DATA_DIR", dir);

        DataNode.Init(Singleton<GameDataManager>.Instance);
    }

    [Fact]
    public void LanguageChangeSwitchesTextsAndEveryLanguageHoldsEveryKey()
    {
        GameDataManager.Common common = Singleton<GameDataManager>.Instance.common;
        TranslateManager translate = Singleton<TranslateManager>.Instance;

        common.SetLanguage(SystemLanguage.English);
        Assert.Equal("English", translate.GetTranslateText("(6)Setting6"));

        common.SetLanguage(SystemLanguage.Korean);
        Assert.Equal("한국어", translate.GetTranslateText("(6)Setting6"));
        // The Korean text for a key must differ from the English table's entry, showing that
        // lookups follow the setting.
        Assert.NotEqual(translate.dic_english["(6)UI(Shop_Buy)"], translate.GetTranslateText("(6)UI(Shop_Buy)"));
        // Sorting both key lists lets Assert.Equal compare key sets regardless of dictionary
        // order; a missing or extra key in any of the 13 tables fails.
        foreach (var language in new[] { translate.dic_korean, translate.dic_japanese, translate.dic_french, translate.dic_russian, translate.dic_portuguese,
            translate.dic_german, translate.dic_spanish, translate.dic_thai, translate.dic_italian, translate.dic_indonesio, translate.dic_vietnamese,
            translate.dic_traditionChinese, translate.dic_simpleChinese })
            Assert.Equal(translate.dic_english.Keys.OrderBy(k => k), language.Keys.OrderBy(k => k));
    }

    [Fact]
    public void NothingPlaysWhileOffAndMusicComesBackWhenTurnedOn()
    {
        GameDataManager.Common common = Singleton<GameDataManager>.Instance.common;
        common.SetBGM(false);
        common.SetSFX(false);
        // Init runs after both settings are off, so the test starts with nothing allowed to play.
        SoundManager.Instance.Init();
        AudioSource bgm = GameObject.Find("BGM").GetComponent<AudioSource>();
        AudioSource sfx = GameObject.Find("SFX").GetComponent<AudioSource>();

        // Every kind of play call is tried while both are off; neither source may start.
        SoundManager.Instance.PlayBGM(SoundManager.SOUND_BGM_TYPE.OUT_GAME);
        SoundManager.Instance.PlayEffectSound(SoundManager.SOUND_EFFECT_TYPE.COIN);
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);
        SoundManager.Instance.PlayNotMatchWord();
        SoundManager.Instance.PlayXylophoneSound(2);
        Assert.False(bgm.isPlaying);
        Assert.False(sfx.isPlaying);

        common.SetSFX(true);
        SoundManager.Instance.PlayUISound(SoundManager.SOUND_UI_TYPE.OK);
        Assert.True(sfx.isPlaying);

        // Turning music on starts the last requested out-of-game track without another PlayBGM
        // call.
        common.SetBGM(true);
        Assert.True(bgm.isPlaying);
        Assert.Equal("BGM_OUT_GAME", bgm.clip.name);

        SoundManager.Instance.PlayBGM(SoundManager.SOUND_BGM_TYPE.IN_GAME);
        Assert.Equal("BGM_IN_GAME", bgm.clip.name);

        // Turning music off again must stop the track that is playing.
        common.SetBGM(false);
        Assert.False(bgm.isPlaying);
    }
}
