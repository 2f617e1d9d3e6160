/*
 * Gives UnityEvent<long> a class of its own, with no added members.
 */
using UnityEngine.Events;

public class EventLongInteger : UnityEvent<long>
{

}
