// Stand-in for the Unity engine: a ping that is never sent and never done.
namespace UnityEngine
{
    public class Ping
    {
        public Ping(string address) { }

        public bool isDone { get { return false; } }
    }
}
