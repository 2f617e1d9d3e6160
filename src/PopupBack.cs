/*
 * Tints the popup backdrop image black with a caller-chosen alpha.
 */
using UnityEngine;
using UnityEngine.UI;

public class PopupBack : MonoBehaviour
{
    public Image m_imgBack;



    public void SetTransparent(float alpha)
    {
        m_imgBack.color = new Color(0, 0, 0, alpha);
    }
}
