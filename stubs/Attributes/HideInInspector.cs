// Stand-in for the Unity engine: an inspector attribute, with no effect here.
using System;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HideInInspector : Attribute
    {
        public HideInInspector() { }
    }
}
