/*
 * Daily mission scene. On enable it plays the out-of-game music, points the top panel's back
 * button at closing, and sizes and fills a pool of mission items to match the mission list.
 * Picking an uncleared mission stores its index, sets the daily mission game type, swaps this
 * scene for the in-game scene and starts a new game. Leaving instead sets the normal game type and
 * resumes play through RelayGame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UISceneDailyMission : SceneBase {
    public Transform m_transRootItem;
    public Text m_textExplain1;
    public Text m_textExplain2;
    public Text m_textExplain3;

    private List< UIDailyMissionItem > m_listDailymissionItem = new List< UIDailyMissionItem >();

    public override void AndroidBackKey() {
        // The device back key leaves through the same Close used by the top panel's back button.
        Close();
        base.AndroidBackKey();
    }

    private void OnEnable() {
        SoundManager.Instance.PlayBGM( SoundManager.SOUND_BGM_TYPE.OUT_GAME );
        SetTopPanel();
        SetData();
        SetExplainText();
    }

    private void OnDisable() {
    }

    private void SetTopPanel() {
        MonoSingleTon<UITopPanel>.Instance.SetActiveButton( UITopPanel.TOP_PANEL_BUTTON_TYPE.BACK );
        MonoSingleTon<UITopPanel>.Instance.SetEnableButton( UITopPanel.TOP_PANEL_BUTTON_TYPE.BACK );
        MonoSingleTon<UITopPanel>.Instance.SetBackEvent(OnClickBack);
    }
    private void Close() {
        //게임정보 등록
        Singleton<GameDataManager>.Instance.ingame.SetGameType( GAME_TYPE.NORMAL );
        MonoSingleTon<UIManager>.Instance.CloseScene( this );
        MonoSingleTon<UIManager>.Instance.OpenScene< UISceneInGame >();
        MonoSingleTon<GameManager>.Instance.RelayGame();
    }

    private void OnClickBack() {
        SoundManager.Instance.PlayUISound( SoundManager.SOUND_UI_TYPE.CANCEL );
        Close();
    }
        
    private void CallbackSelectDailyMission( GameDailyMissionData selectData ) {
        // Tapping a cleared mission is ignored, and the scene stays open.
        if( selectData.saveData.isClear ) {
            return;
        }

        // The selected index and game type are stored before the in-game scene opens and NewGame
        // runs.
        Singleton<GameDataManager>.Instance.dailyMission.SetSelectDailyMissioinIndex( selectData.index );

        Singleton<GameDataManager>.Instance.ingame.SetGameType( GAME_TYPE.DAILY_MISSION );
        MonoSingleTon<UIManager>.Instance.CloseScene( this );
        MonoSingleTon<UIManager>.Instance.OpenScene< UISceneInGame >();
        MonoSingleTon<GameManager>.Instance.NewGame();
    }

    private void SetData() {
        List< GameDailyMissionData > listDailyMissionData = Singleton<GameDataManager>.Instance.dailyMission.m_listDailyMissionData;

        SetDailyMissionItem( listDailyMissionData );
        SetDailyMissionData( listDailyMissionData );
    }

    private void SetDailyMissionItem( List< GameDailyMissionData > listDailyMissionData ) {
        // The item list persists across enables, so only the shortfall is instantiated from the
        // prefab under m_transRootItem.
        while( listDailyMissionData.Count > m_listDailymissionItem.Count ) {
            GameObject objItem = Resources.Load< GameObject >( "Prefab/UIDailyMissionItem" );
            UIDailyMissionItem item = GameObject.Instantiate( objItem ).GetComponent< UIDailyMissionItem >();
            item.transform.SetParent( m_transRootItem );
            // SetParent keeps the world transform, so local rotation and scale are reset to cancel
            // the parent's.
            item.transform.localEulerAngles = Vector3.zero;
            item.transform.localScale = Vector3.one;

            m_listDailymissionItem.Add( item );
        }

        while( listDailyMissionData.Count < m_listDailymissionItem.Count ) {
            // Surplus items are taken from the front of the list and destroyed.
            UIDailyMissionItem item = m_listDailymissionItem[ 0 ];
            m_listDailymissionItem.RemoveAt( 0 );

            Destroy( item.gameObject );
        }

        for( int i = 0, max = m_listDailymissionItem.Count ; i < max ; ++i ) {
            // Items stack downward 160 units apart; for example, the third item sits at y -320.
            m_listDailymissionItem[ i ].transform.localPosition = new Vector3( 0, -( 160 * i ), 0 );
        }
    }

    private void SetDailyMissionData( List< GameDailyMissionData > listDailyMissionData ) {
        for( int i = 0, max = listDailyMissionData.Count ; i < max ; ++i ) {
            // The item list was just sized to the mission list, so mission i always has an item i.
            m_listDailymissionItem[ i ].SetData( listDailyMissionData[ i ], CallbackSelectDailyMission );
        }
    }

    private void SetExplainText() {
        m_textExplain1.text = TranslateManager.Instance.GetTranslateText( "(7)Daily Mission1" );
        m_textExplain2.text = TranslateManager.Instance.GetTranslateText( "(7)Daily Mission2" );
        m_textExplain3.text = TranslateManager.Instance.GetTranslateText( "(7)Daily Mission3" );
    }
}
