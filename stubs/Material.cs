// Stand-in for the Unity engine: a shader's values, kept to be read back.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Material : Object
    {
        Dictionary<int, float> floats = new Dictionary<int, float>();
        Dictionary<string, Vector4> vectors = new Dictionary<string, Vector4>();
        internal Renderer owner;

        public Material(Shader shader) { name = shader.name; }

        // A renderer's own copy, named as Unity names it.
        internal Material Instance(Renderer renderer)
        {
            var copy = (Material)Copy();
            copy.name = name + " (Instance)";
            copy.floats = new Dictionary<int, float>(floats);
            copy.vectors = new Dictionary<string, Vector4>(vectors);
            copy.owner = renderer;
            return copy;
        }

        public void SetFloat(int nameID, float value) { floats[nameID] = value; }

        public float GetFloat(int nameID)
        {
            float value;
            return floats.TryGetValue(nameID, out value) ? value : 0f;
        }

        public void SetVector(string name, Vector4 value) { vectors[name] = value; }

        public Vector4 GetVector(string name)
        {
            Vector4 value;
            return vectors.TryGetValue(name, out value) ? value : new Vector4();
        }
    }
}
