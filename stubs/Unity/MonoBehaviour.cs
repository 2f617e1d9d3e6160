// Stand-in for UnityEngine.MonoBehaviour: the base of the game's scripts; coroutines and Invoke
// (the engine calls its messages Awake, OnEnable, Start, Update, ... by name, see Lifecycle).
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Coroutines.Start(this, routine); }
        public void StopCoroutine(Coroutine routine) { Coroutines.Stop(this, routine); }

        // calls the method of that name after time seconds of game time
        public void Invoke(string methodName, float time) { Host.AddInvoke(this, methodName, time); }
    }
}
