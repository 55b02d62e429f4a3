// Stand-in for the Unity engine: a scene object holding components and a place in the hierarchy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isPrefab, kept;
        bool m_Active = true;

        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            isPrefab = Engine.makingPrefab;
            if (!isPrefab) Engine.objects.Add(this);
            if (Engine.building) Engine.built.Add(this);
            transform = (Transform)AddComponent(typeof(Transform));
        }

        public GameObject gameObject { get { return this; } }

        public bool activeSelf { get { return m_Active; } }

        public bool activeInHierarchy
        {
            get { return m_Active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (m_Active == value) return;
            m_Active = value;
            Refresh(true);
        }

        internal void SetActiveQuietly(bool value) { m_Active = value; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(required.m_Type0.IsInstanceOfType))
                    AddComponent(required.m_Type0);
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            Engine.Register(component);
            if (component is Behaviour) ((Behaviour)component).Refresh();
            return component;
        }

        public static GameObject Find(string name)
        {
            // Matches the whole name only, while Unity's Find also reads a name containing '/' as
            // a path through the hierarchy.
            return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        // Runs Awake, OnEnable and OnDisable where the object's activity has changed.
        internal void Refresh(bool withChildren)
        {
            foreach (var behaviour in components.OfType<Behaviour>().ToArray()) behaviour.Refresh();
            if (withChildren)
                foreach (var child in transform.children.ToArray()) child.gameObject.Refresh(true);
        }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            foreach (var child in transform.children.ToArray()) child.gameObject.DestroyNow();
            foreach (var component in components.ToArray()) component.DestroyNow();
            if (transform.parent != null) transform.parent.children.Remove(transform);
            Engine.objects.Remove(this);
            destroyed = true;
        }
    }
}
