// Stand-in for UnityEngine.UI.ScrollRect: a view whose content is moved to scroll. The scene assets
// are missing, so a scroll rect with no content set makes an empty child "Content" for it.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        RectTransform m_Content;

        public bool vertical { get; set; } = true;

        public RectTransform content
        {
            get
            {
                if (m_Content == null)
                {
                    GameObject go = new GameObject("Content");
                    go.transform.SetParent(transform, false);
                    m_Content = (RectTransform)go.transform;
                }
                return m_Content;
            }
            set { m_Content = value; }
        }
    }
}
