// Stand-in for the Unity engine: a material whose textures are generated from inputs.
using System.Collections.Generic;

namespace UnityEngine
{
    public class ProceduralMaterial : Material
    {
        Dictionary<string, Color> colors = new Dictionary<string, Color>();

        public ProceduralMaterial(Shader shader) : base(shader) { }

        public bool isRebuilt { get; private set; }

        public void SetProceduralColor(string inputName, Color value)
        {
            colors = new Dictionary<string, Color>(colors);
            colors[inputName] = value;
            isRebuilt = false;
        }

        public Color GetProceduralColor(string inputName)
        {
            Color value;
            return colors.TryGetValue(inputName, out value) ? value : new Color();
        }

        /// <summary>
        /// Only sets a flag, whereas Unity regenerates the textures here before returning.
        /// </summary>
        public void RebuildTexturesImmediately() { isRebuilt = true; }
    }
}
