/*
 * Connects the game to Google Play Games for sign-in, theme achievements and one cloud save slot
 * named by SAVE_FILE_NAME. A lazily created singleton holds the last known saved-game metadata and
 * raises m_eventChangeSaveData whenever that metadata is set or cleared. Login, SaveGame and
 * LoadGame all work through asynchronous callbacks, so their results arrive later, and each
 * outcome is written to GameDataManager. Saving turns SaveDataManager's JSON into UTF-8 bytes and
 * commits them. Loading reads those bytes back, replaces the save data and reloads the game data
 * from it.
 */
using System.Text;
using UnityEngine;
using UnityEngine.Events;
using GooglePlayGames;

/// <summary>
/// 구글 플레이 게임 서비스 관리 (로그인, 업적, 클라우드 저장).
/// </summary>
public class GPGSManager
{
    // 저장 파일 이름
    const string SAVE_FILE_NAME = "savegame";

    // 저장 파일 설명 (UIOptionSetting 에서 확인)
    const string SAVE_DESCRIPTION = "savefile";

    // singleton
    static GPGSManager instance;

    // 테마별 업적 (테마 1부터)
    readonly string[] m_arrayThemeAchievement = new string[]
    {
        GPGSIds.achievement_beginner,
        GPGSIds.achievement_rookie,
        GPGSIds.achievement_junior,
        GPGSIds.achievement_senior,
        GPGSIds.achievement_expert,
        GPGSIds.achievement_veteran,
        GPGSIds.achievement_king_of_chef,
        GPGSIds.achievement_god_of_chef,
    };

    /// <summary>
    /// 저장된 게임 정보 (로그인 후 설정).
    /// </summary>
    public SavedGameMetadata m_saveGamemeteData { get; private set; }

    /// <summary>
    /// 저장된 게임 정보 변경시 호출.
    /// </summary>
    public EventVoid m_eventChangeSaveData = new EventVoid();

    // singleton
    public static GPGSManager Instance
    {
        get
        {
            // The instance is made on first access. The class is not a MonoBehaviour, so no scene
            // object holds it.
            if (instance == null)
                instance = new GPGSManager();
            return instance;
        }
    }

    /// <summary>
    /// 초기화.
    /// </summary>
    public void Init()
    {
        PlayGamesPlatform.Activate();
    }

    #region 로그인
    public void Login()
    {
        Login(null);
    }

    void Login(UnityAction onLogin)
    {
        // The callback gets only a success flag. On failure nothing is changed and onLogin is not
        // called.
        PlayGamesPlatform.Instance.Authenticate((isSuccess) =>
        {
            if (!isSuccess)
                return;

            // 다음 실행시 자동 로그인.
            PlayerPrefs.SetInt(GameDataManager.Common.KEY_GPGS_LOGIN, 1);
            Singleton<GameDataManager>.Instance.common.SetLogin(true);

            // The saved-game metadata is fetched after every successful sign-in. Listeners hear of
            // it only if opening the slot succeeds.
            ReadSaveGameMetaData();

            if (onLogin != null)
                onLogin();
        });
    }

    public void Logout()
    {
        PlayGamesPlatform.Instance.SignOut();

        PlayerPrefs.SetInt(GameDataManager.Common.KEY_GPGS_LOGIN, 0);
        Singleton<GameDataManager>.Instance.common.SetLogin(false);

        // The metadata is cleared and the event raised, so listeners stop showing a cloud save
        // after sign-out.
        m_saveGamemeteData = null;
        m_eventChangeSaveData.Invoke();
    }
    #endregion

    #region 업적
    public void ShowAchievement()
    {
        // 로그인 안된 경우 로그인 후 표시.
        if (!PlayGamesPlatform.Instance.IsAuthenticated())
        {
            // ShowAchievementsUI is passed as the login callback, so the achievements list opens
            // only after sign-in succeeds.
            Login(PlayGamesPlatform.Instance.ShowAchievementsUI);
            return;
        }

        PlayGamesPlatform.Instance.ShowAchievementsUI();
    }

    public void ClearThemeAchievement(int themeIndex)
    {
        // 로그인 안된 경우, 업적 없는 테마는 무시.
        if (!Singleton<GameDataManager>.Instance.common.m_isGPGSLogin || themeIndex < 1 || themeIndex > m_arrayThemeAchievement.Length)
            return;

        // Theme numbers start at 1. For example, theme 3 maps to element 2, achievement_junior.
        // The unlock result is ignored.
        PlayGamesPlatform.Instance.UnlockAchievement(m_arrayThemeAchievement[themeIndex - 1], (isSuccess) => { });
    }
    #endregion

    #region 클라우드 저장
    /// <summary>
    /// 저장된 게임 정보 읽기.
    /// </summary>
    void ReadSaveGameMetaData()
    {
        PlayGamesPlatform.Instance.SavedGame.Open(SAVE_FILE_NAME, (status, metaData) =>
        {
            if (status != SavedGameRequestStatus.Success)
                return;

            m_saveGamemeteData = metaData;
            m_eventChangeSaveData.Invoke();
        });
    }

    /// <summary>
    /// 현재 진행 상황을 저장.
    /// </summary>
    public void SaveGame()
    {
        // The data is serialized before the slot is opened, so it holds the progress as of this
        // call, even if play changes it before the callback runs.
        byte[] data = Encoding.UTF8.GetBytes(Singleton<SaveDataManager>.Instance.ToJson());

        PlayGamesPlatform.Instance.SavedGame.Open(SAVE_FILE_NAME, (status, metaData) =>
        {
            if (status != SavedGameRequestStatus.Success)
            {
                Singleton<GameDataManager>.Instance.common.SetGPGSSaveState(GPGS_SAVE_STATE.SAVE_FAIL);
                return;
            }

            // A successful commit returns fresh metadata, which replaces the stored copy before
            // listeners are told.
            PlayGamesPlatform.Instance.SavedGame.CommitUpdate(metaData, SAVE_DESCRIPTION, data, (commitStatus, commitMetaData) =>
            {
                if (commitStatus != SavedGameRequestStatus.Success)
                {
                    Singleton<GameDataManager>.Instance.common.SetGPGSSaveState(GPGS_SAVE_STATE.SAVE_FAIL);
                    return;
                }

                m_saveGamemeteData = commitMetaData;
                m_eventChangeSaveData.Invoke();
                Singleton<GameDataManager>.Instance.common.SetGPGSSaveState(GPGS_SAVE_STATE.SAVE_SUCCESS);
            });
        });
    }

    /// <summary>
    /// 저장된 진행 상황을 불러와 적용.
    /// </summary>
    public void LoadGame()
    {
        PlayGamesPlatform.Instance.SavedGame.Open(SAVE_FILE_NAME, (status, metaData) =>
        {
            if (status != SavedGameRequestStatus.Success)
            {
                Singleton<GameDataManager>.Instance.common.SetGPGSSaveState(GPGS_SAVE_STATE.LOAD_FAIL);
                return;
            }

            PlayGamesPlatform.Instance.SavedGame.ReadBinaryData(metaData, (readStatus, data) =>
            {
                // 저장된 데이터 없음.
                if (readStatus != SavedGameRequestStatus.Success || data.Length == 0)
                {
                    Singleton<GameDataManager>.Instance.common.SetGPGSSaveState(GPGS_SAVE_STATE.LOAD_FAIL);
                    return;
                }

                // 저장 데이터 교체 후 로컬에도 저장, 게임 데이터 다시 읽기.
                Singleton<SaveDataManager>.Instance.FromJson(Encoding.UTF8.GetString(data));
                // The cloud JSON has already replaced the save data when the game data is
                // reloaded. The result is then written locally, and LOAD_SUCCESS is reported last.
                Singleton<GameDataManager>.Instance.LoadData();
                Singleton<SaveDataManager>.Instance.SaveData();

                Singleton<GameDataManager>.Instance.common.SetGPGSSaveState(GPGS_SAVE_STATE.LOAD_SUCCESS);
            });
        });
    }
    #endregion
}
