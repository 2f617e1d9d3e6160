/*
 * Gives UnityEvent<bool> a class of its own, with no added members.
 */
using UnityEngine.Events;

public class EventBool : UnityEvent<bool>
{

}
