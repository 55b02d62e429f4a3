// Stand-in for the Unity engine: an animator's parameters, with no states or clips. Parameters
// start from what the host sets on the object (or its prefab), as a controller's defaults do.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        Dictionary<string, float> parameters = new Dictionary<string, float>();

        float Get(string name)
        {
            float value;
            return parameters.TryGetValue(name, out value) ? value : 0f;
        }

        public void SetFloat(string name, float value) { parameters[name] = value; }
        public float GetFloat(string name) { return Get(name); }
        public void SetBool(string name, bool value) { parameters[name] = value ? 1f : 0f; }
        public bool GetBool(string name) { return Get(name) != 0f; }
        public void SetInteger(string name, int value) { parameters[name] = value; }
        public int GetInteger(string name) { return (int)Get(name); }
        public void SetTrigger(string name) { parameters[name] = 1f; }

        internal override void OnCopied() { parameters = new Dictionary<string, float>(parameters); }
    }
}
