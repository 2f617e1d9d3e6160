/*
 * Gives the parameterless UnityEvent a class of its own, with no added members.
 */
using UnityEngine.Events;

public class EventVoid : UnityEvent
{

}
