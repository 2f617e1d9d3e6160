/*
 * Word collection scene with two states: an overview of the three word-type cards and an
 * information panel for one type. Card callbacks registered in SetData either open the information
 * state for a type or claim its reward. Claiming plays a coin animation starting from that type's
 * coin image and refreshes the cards when it finishes. Back returns from the information state to
 * the overview, or from the overview leaves for the in-game scene and resumes play; the coin
 * button opens the shop.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UISceneFindWord : SceneBase {
    public enum FIND_WORD_SCENE_STATE {
        WORD_COLLECTION,
        WORD_INFOMATION,
    }

    public Button m_btnBack;
    public Button m_btnCoin;
    public Button m_btnLargeBack;
    public UIFindWordInfomation m_wordInfo;
    public UIFindWordCollection m_wordCollection;
    public UIDailyGiftCoinEffect m_coinEffect;
    public Image m_imgExtraCoin;
    public Image m_imgEventCoin;
    public Image m_imgAnswerCoin;
    public Text m_textTitleExplain;
    public GameObject m_objCoinEffectBack;



    FIND_WORD_SCENE_STATE m_state;
    WORD_TYPE m_selectWordType;

    public override void AndroidBackKey() {
        base.AndroidBackKey();    
    }

    private void OnEnable() {
        // The coin effect and its backdrop are hidden on every enable and shown only while a
        // reward is being claimed.
        m_coinEffect.gameObject.SetActive( false );
        m_objCoinEffectBack.SetActive( false );

        SoundManager.Instance.PlayBGM( SoundManager.SOUND_BGM_TYPE.OUT_GAME );
        // Each visit starts on the overview, whatever state the scene was left in.
        ChangeState( FIND_WORD_SCENE_STATE.WORD_COLLECTION );

        SetTopPanel();
        SetData();
        AddButtonEvent();

        SetTranslateText();

    }

    private void OnDisable() {
        RemoveButtonEvent();
    }

    private void SetTopPanel() {
        MonoSingleTon<UITopPanel>.Instance.SetActiveButton( UITopPanel.TOP_PANEL_BUTTON_TYPE.BACK );
        MonoSingleTon<UITopPanel>.Instance.SetEnableButton( UITopPanel.TOP_PANEL_BUTTON_TYPE.BACK );
        MonoSingleTon<UITopPanel>.Instance.SetBackEvent(OnClickBack);
    }

    private void AddButtonEvent() {
        m_btnBack.onClick.AddListener( OnClickBack );
        m_btnCoin.onClick.AddListener( OnClickCoin );
        // Back, large back and the top panel's back all run OnClickBack, so each one follows the
        // current state.
        m_btnLargeBack.onClick.AddListener( OnClickBack );

    }

    private void RemoveButtonEvent() {
        m_btnBack.onClick.RemoveListener( OnClickBack );
        m_btnCoin.onClick.RemoveListener( OnClickCoin );
        m_btnLargeBack.onClick.RemoveListener( OnClickBack );

    }

    private void OnClickBack() {
        // From the information panel, back only returns to the overview and stays in this scene.
        if( m_state == FIND_WORD_SCENE_STATE.WORD_INFOMATION ) {
            ChangeState( FIND_WORD_SCENE_STATE.WORD_COLLECTION );
        } else {
            MonoSingleTon<UIManager>.Instance.CloseScene( this );
            MonoSingleTon<UIManager>.Instance.OpenScene< UISceneInGame >();
            MonoSingleTon<GameManager>.Instance.RelayGame();
        }
    }

    private void OnClickCoin() {
        SoundManager.Instance.PlayUISound( SoundManager.SOUND_UI_TYPE.OK );

        MonoSingleTon<UIManager>.Instance.CloseCurrentScene();
        MonoSingleTon<UIManager>.Instance.OpenScene< UISceneShop >();
    }

    private void SetData() {
        m_wordCollection.SetAction( CallBackSelectInfo, CallBackReward );
    }

    private void ChangeState( FIND_WORD_SCENE_STATE state ) {
        // Unlike the information panel's ChangeState, there is no same-state check here, so
        // re-entering a state redoes its activation and loading.
        m_state = state;

        m_wordInfo.gameObject.SetActive( m_state == FIND_WORD_SCENE_STATE.WORD_INFOMATION );
        m_wordCollection.gameObject.SetActive( m_state == FIND_WORD_SCENE_STATE.WORD_COLLECTION );

        switch( m_state ) {
            case FIND_WORD_SCENE_STATE.WORD_COLLECTION: {

            }break;
            case FIND_WORD_SCENE_STATE.WORD_INFOMATION: {
                // This reads m_selectWordType, so CallBackSelectInfo must set the type before
                // changing state.
                m_wordInfo.SetData( Singleton<GameDataManager>.Instance.collect.GetCollectDataByType( m_selectWordType ) );
            }break;
            default: {
            }break;
        }

    }

    private void SetTranslateText() {
        m_textTitleExplain.text = TranslateManager.Instance.GetTranslateText( "(6)UI(Word Collect)" );
    }

    private void CallBackSelectInfo( WORD_TYPE type ) {
        m_selectWordType = type;
        ChangeState( FIND_WORD_SCENE_STATE.WORD_INFOMATION );
    }

    private void CallBackReward( WORD_TYPE type ) {
        // The animation and refresh happen only when GerReward returns true; otherwise the tap
        // does nothing beyond the card's click sound.
        if( Singleton<GameDataManager>.Instance.collect.GerReward( type ) == true ) {
            GameCollectData collectData = Singleton<GameDataManager>.Instance.collect.GetCollectDataByType( type );

            m_coinEffect.gameObject.SetActive( true );
            m_objCoinEffectBack.SetActive( true );
            // The coin image and start position are chosen by word type before MoveCoin runs,
            // which receives the type's reward value.
            m_coinEffect.m_imgCoin = GetWordTypeCoinImage( type );
            m_coinEffect.m_coinStartPosi = GetStartCoinPosition( type );
            m_coinEffect.MoveCoin( collectData.reward, ()=>{
                m_objCoinEffectBack.SetActive( false );
                // On completion, the backdrop hides, the coin image colour returns to white and
                // the cards refresh with the claimed progress; the effect itself hides half a
                // second later.
                m_coinEffect.m_imgCoin.color = Color.white;
                m_wordCollection.SetData();

                // Invoke finds CloseCoinPopup by its name string, so renaming that method stops
                // this call from finding it.
                Invoke( "CloseCoinPopup", 0.5f );
            }, true );
        }
    }

    private void CloseCoinPopup() {
        m_coinEffect.gameObject.SetActive( false );
    }

    private Image GetWordTypeCoinImage( WORD_TYPE type ) {
        switch( type ) {
            case WORD_TYPE.ANSWER: {
                return m_imgAnswerCoin;
            }break;
            case WORD_TYPE.EXTRA: {
                return m_imgExtraCoin;
            }break;
            case WORD_TYPE.EVENT: {
                return m_imgEventCoin;
            }break;
        }

        // Any other word type gets no coin image.
        return null;
    }

    private Vector3 GetStartCoinPosition( WORD_TYPE type ) {
        switch( type ) {
            case WORD_TYPE.ANSWER: {
                return new Vector3( 190, -135, 0 );
            }break;
            case WORD_TYPE.EXTRA: {
                return new Vector3( 0, 235, 0 );
            }break;
            case WORD_TYPE.EVENT: {
                return new Vector3( -190, -135, 0 );
            }break;
        }

        // Any other word type starts the coin at the origin.
        return Vector3.zero;
    }
}
