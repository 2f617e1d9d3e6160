using UnityEngine;

/// <summary>
/// Base of the rows a Custom_Scrollrect shows. Rows are reused: a row going out of view is
/// disabled and enabled again for another row, so derived rows hook their events on enable.
/// </summary>
public class Custom_Scrollrect_Item : MonoBehaviour
{
    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }
}
