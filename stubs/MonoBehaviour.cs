// Stand-in for the Unity engine: the base of the game's scripts.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Returns void, while Unity returns a Coroutine handle that can be stopped or yielded.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return;
            }
            Engine.Step(new Routine { owner = this, routine = routine });
        }

        public void Invoke(string methodName, float time)
        {
            Engine.routines.Add(new Routine { owner = this, method = methodName, wakeTime = Time.time + time });
        }

        public static void print(object message) { Debug.Log(message); }
    }
}
