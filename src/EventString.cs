/*
 * Gives UnityEvent<string> a class of its own, with no added members.
 */
using UnityEngine.Events;

public class EventString : UnityEvent<string>
{

}
