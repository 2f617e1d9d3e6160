/*
 * Exposes an empty static method under an editor context-menu entry.
 */
using UnityEngine;

public class TestGraphics : MonoBehaviour
{
    [ContextMenu("ASDF")]
    public static void Test()
    {
    }
}
