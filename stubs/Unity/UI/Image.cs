// Stand-in for UnityEngine.UI.Image: a UI picture. The art is missing, so an image with no sprite
// set shows a blank placeholder sprite.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        Sprite m_Sprite;

        public Sprite sprite
        {
            get
            {
                if (m_Sprite == null) m_Sprite = Sprite.Blank(name);
                return m_Sprite;
            }
            set { m_Sprite = value; }
        }

        // sizes the object to the sprite's pixel size
        public void SetNativeSize()
        {
            RectTransform rt = GetComponent<RectTransform>();
            if (rt != null) rt.sizeDelta = new Vector2(sprite.rect.width, sprite.rect.height);
        }
    }
}
