// Stand-in for UnityEngine.LineRenderer: the points of a drawn line (kept, not drawn).
namespace UnityEngine
{
    public class LineRenderer : Component
    {
        Vector3[] m_positions = new Vector3[0];

        public int positionCount
        {
            get { return m_positions.Length; }
            set { System.Array.Resize(ref m_positions, value); }
        }

        public void SetPosition(int index, Vector3 position) { m_positions[index] = position; }
    }
}
