// Stand-in for UnityEngine.UI.Selectable: the base of the controls the player can press.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
    }
}
