// Stand-in for the Unity engine: a running coroutine or a pending Invoke.
using System.Collections;

namespace UnityEngine
{
    class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator routine;
        public string method;
        public float wakeTime;
        public int wakeFrame;

        public bool Due { get { return Engine.frameCount >= wakeFrame && Time.time >= wakeTime; } }
    }
}
