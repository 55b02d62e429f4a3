// Stand-in for the Unity engine: draws nothing, holds materials and bounds given by the host.
namespace UnityEngine
{
    public class Renderer : Component
    {
        Material[] slots = new Material[0];

        public Bounds bounds { get; set; }

        public Material sharedMaterial
        {
            get { return slots.Length > 0 ? slots[0] : null; }
            set { if (slots.Length == 0) slots = new Material[1]; slots[0] = value; }
        }

        // Each slot is copied for this renderer on first use, as Unity does.
        public Material material { get { return materials.Length > 0 ? slots[0] : null; } }

        public Material[] materials
        {
            get
            {
                for (int i = 0; i < slots.Length; i++)
                    if (slots[i] != null && slots[i].owner != this) slots[i] = slots[i].Instance(this);
                return (Material[])slots.Clone();
            }
            set { slots = (Material[])value.Clone(); }
        }
    }
}
