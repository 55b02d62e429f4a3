// Stand-in for the Unity engine: a component that can be enabled, with the script lifecycle.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        bool m_Enabled = true;
        internal bool awoken, started, enabledNow;

        public bool enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; Refresh(); }
        }

        /// <summary>
        /// Internal in this stub, while Unity exposes isActiveAndEnabled publicly to scripts.
        /// </summary>
        internal bool isActiveAndEnabled { get { return enabledNow && !destroyed; } }

        // Awake on first activity; OnEnable and OnDisable when being active and enabled changes.
        internal void Refresh()
        {
            if (Engine.building || gameObject.isPrefab || destroyed) return;
            bool active = gameObject.activeInHierarchy;
            if (active && !awoken)
            {
                awoken = true;
                Engine.Send(this, "Awake");
            }
            bool on = active && m_Enabled && !destroyed && !gameObject.destroyed;
            if (!active) Engine.routines.RemoveAll(r => r.owner == this && r.routine != null);
            if (on == enabledNow) return;
            enabledNow = on;
            Engine.Send(this, on ? "OnEnable" : "OnDisable");
        }

        internal override void DestroyNow()
        {
            if (enabledNow)
            {
                enabledNow = false;
                Engine.Send(this, "OnDisable");
            }
            if (awoken) Engine.Send(this, "OnDestroy");
            Engine.routines.RemoveAll(r => r.owner == this);
            base.DestroyNow();
        }
    }
}
