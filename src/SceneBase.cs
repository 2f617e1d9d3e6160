using UnityEngine;

/// <summary>
/// 씬에서 공통적인 스크립트를 작성합니다.
/// 
/// 안드로이드 뒤로가기 버튼을 누르면 XX 를 구현합니다. ( 이 함수를 구현한 후에 )
/// </summary>
public class SceneBase : MonoBehaviour
{
    /// <summary>
    /// Scenes override this to react to the Android back key. The base does nothing.
    /// </summary>
    public virtual void AndroidBackKey()
    {
        
    }
}
