// Stand-in for UnityEngine.RectTransform: the transform of a UI object, with its size. Every object
// here carries one, as the game's objects are UI.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100f, 100f);
        // the rectangle around the centred pivot
        public Rect rect { get { return new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y); } }

        internal override void CopyFrom(Transform source)
        {
            base.CopyFrom(source);
            sizeDelta = ((RectTransform)source).sizeDelta;
        }
    }
}
