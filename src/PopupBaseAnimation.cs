using UnityEngine;

/// <summary>
/// 팝업에서 공통적인 스크립트를 작성합니다.
/// 
/// 안드로이드 뒤로가기 버튼을 누르면 팝업닫기를 구현합니다. ( 이 함수를 구현한 후에 )
/// </summary>
public class PopupBaseAnimation : PopupBase
{
    public Animator m_anim;

    public enum POPUP_ANIMATION_STATE
    {
        OPEN_PLAYING_ANIMATION = 0,
        OPEN_COMPLETE = 1,
        CLOSE_PLAYING_ANIMATION = 2,
        CLOSE_COMPLETE = 3, 
    }
    public POPUP_ANIMATION_STATE popupState;

    /// <summary>
    /// Every enable replays the open trigger and resets the state.
    /// </summary>
    protected virtual void OnEnable()
    {
        popupState = POPUP_ANIMATION_STATE.OPEN_PLAYING_ANIMATION;
        m_anim.SetTrigger("open");
        
    }

    /// <summary>
    /// This name must match the animation event on the clip, spelling included.
    /// </summary>
    protected virtual void OnCompleteOpenAniamtion()    // 애니메이션 이벤트에서 호출합니다.
    {
        popupState = POPUP_ANIMATION_STATE.OPEN_COMPLETE;
    }

    /// <summary>
    /// The popup is only handed to UIManager once the close clip fires its completion event.
    /// </summary>
    public virtual void Close()
    {
        popupState = POPUP_ANIMATION_STATE.CLOSE_PLAYING_ANIMATION;
        m_anim.SetTrigger("close");
        
    }

    /// <summary>
    /// This name must match the animation event on the clip, spelling included.
    /// </summary>
    protected virtual void OnCompleteCloseAniamtion()   // 애니메이션 이벤트에서 호출합니다.
    {
        MonoSingleTon<UIManager>.Instance.ClosePopup(this);
    }

    /// <summary>
    /// Set on any disable, not only after a close animation.
    /// </summary>
    protected virtual void OnDisable()
    {
        popupState = POPUP_ANIMATION_STATE.CLOSE_COMPLETE;
    }

}
