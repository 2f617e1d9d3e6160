// Stand-in for UnityEngine.Camera: the orthographic main camera, 100 screen pixels per world unit,
// the screen centre at the camera's position.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        const float PixelsPerUnit = 100f;
        static Camera s_main;

        // the first active, enabled camera (null when the scene has none)
        public static Camera main
        {
            get
            {
                if (s_main == null || !s_main.isActiveAndEnabled)
                    s_main = (Camera)System.Array.Find(FindObjectsOfType(typeof(Camera)), c => ((Camera)c).isActiveAndEnabled);
                return s_main;
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 screen)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (screen.x - Screen.width / 2f) / PixelsPerUnit, c.y + (screen.y - Screen.height / 2f) / PixelsPerUnit, c.z + screen.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 world)
        {
            Vector3 c = transform.position;
            return new Vector3((world.x - c.x) * PixelsPerUnit + Screen.width / 2f, (world.y - c.y) * PixelsPerUnit + Screen.height / 2f, world.z - c.z);
        }
    }
}
