/*
 * Gives UnityEvent<int> a class of its own, with no added members.
 */
using UnityEngine.Events;

public class EventInteger : UnityEvent<int>
{

}
