// Stand-in for the Unity engine. Not Unity's API: the few members a host needs to drive the
// stand-in (scenes, frames, keys, mouse, prefabs, shaders, the PlayerPrefs file, reset).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> built = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        internal static bool building, makingPrefab;
        internal static string sceneName = "", pendingScene;
        internal static int frameCount;

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        // Loads a scene at once: destroys what is not kept, builds the scene, then runs Awake and
        // OnEnable object by object in creation order.
        public static void LoadScene(string name)
        {
            Action build;
            if (!scenes.TryGetValue(name, out build))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: it has not been added.");
                return;
            }
            foreach (var go in objects.Where(o => o.transform.parent == null && !o.kept).ToArray()) go.DestroyNow();
            sceneName = name;
            built.Clear();
            building = true;
            try { build(); }
            finally { building = false; }
            foreach (var go in built.ToArray()) go.Refresh(false);
        }

        // Runs frames at 60 a second: Start, FixedUpdate, Update, coroutines and Invokes,
        // then destroys and scene loads.
        public static void Run(float seconds)
        {
            for (int i = 0, frames = Math.Max(1, (int)Math.Round(seconds * 60f)); i < frames; i++) Frame();
        }

        static void Frame()
        {
            EndOfFrame();
            frameCount++;
            // deltaTime here is a fixed sixtieth of a second times timeScale, while Unity uses
            // each frame's measured duration.
            Time.deltaTime = Time.timeScale / 60f;
            Time.time += Time.deltaTime;
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
            foreach (var b in behaviours.ToArray())
                if (b.isActiveAndEnabled && !b.started)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            // FixedUpdate runs exactly once per frame here, while Unity runs it on its own fixed
            // timestep (0.02 s by default), so zero or several times in a frame.
            if (Time.timeScale > 0f) SendAll("FixedUpdate");
            SendAll("Update");
            foreach (var r in routines.ToArray())
            {
                if (!routines.Contains(r) || !r.Due) continue;
                routines.Remove(r);
                if (r.routine != null) Step(r);
                else Send(r.owner, r.method);
            }
            foreach (var load in loads.ToArray())
            {
                load.progress = Mathf.Clamp(load.progress + 0.25f, 0f, 1f);
                if (load.progress >= 1f)
                {
                    loads.Remove(load);
                    pendingScene = load.sceneName;
                }
            }
            EndOfFrame();
        }

        // Destroys and scene loads asked for since the last frame ended (by the frame, or by the
        // host between frames, as a click comes within a frame in the engine).
        static void EndOfFrame()
        {
            foreach (var o in toDestroy.ToArray()) o.DestroyNow();
            toDestroy.Clear();
            if (pendingScene != null)
            {
                string next = pendingScene;
                pendingScene = null;
                LoadScene(next);
            }
        }

        static void SendAll(string message)
        {
            foreach (var b in behaviours.ToArray())
                if (b.isActiveAndEnabled && b.started) Send(b, message);
        }

        internal static void Step(Routine r)
        {
            try
            {
                if (!r.routine.MoveNext()) return;
            }
            catch (Exception e)
            {
                Report(e, r.owner, "coroutine");
                return;
            }
            // Any yielded value other than WaitForSeconds resumes the coroutine on the next frame
            // here, while Unity resumes WaitForEndOfFrame and WaitForFixedUpdate at those points
            // in the frame.
            var wait = r.routine.Current as WaitForSeconds;
            r.wakeFrame = frameCount + 1;
            r.wakeTime = wait != null ? Time.time + wait.seconds : 0f;
            if (r.owner.gameObject.activeInHierarchy) routines.Add(r);
        }

        // Calls a message (Awake, Update, OnParticleCollision...) by name on the script's class or
        // its base classes, private ones too; an exception is logged, as the engine does.
        internal static void Send(Behaviour target, string message, object value = null)
        {
            MethodInfo method;
            string key = target.GetType().FullName + "." + message;
            if (!methods.TryGetValue(key, out method))
            {
                for (Type t = target.GetType(); t != null && method == null; t = t.BaseType)
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length <= 1);
                methods[key] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException, target, message);
            }
        }

        static void Report(Exception e, Behaviour target, string where)
        {
            string at = (e.StackTrace ?? "").Split('\n')[0].Trim();
            Debug.LogError(e.GetType().Name + ": " + e.Message + " (" + target.GetType().Name + "." + where + ", " + at + ")");
        }

        internal static void Register(Component component)
        {
            if (component is Behaviour && !component.gameObject.isPrefab) behaviours.Add((Behaviour)component);
        }

        // Copies an object with its children and components; references inside the copy point
        // at the copy, arrays and the stand-in's own state are copied, assets are shared.
        internal static GameObject Clone(GameObject source, Dictionary<object, object> map)
        {
            var copies = new List<Component>();
            GameObject root = CloneTree(source, null, map, copies);
            foreach (var copy in copies) Remap(copy, map);
            root.name = source.name + "(Clone)";
            root.transform.position = source.transform.position;
            root.transform.rotation = source.transform.rotation;
            root.Refresh(true);
            return root;
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<object, object> map, List<Component> copies)
        {
            var go = new GameObject(source.name);
            go.SetActiveQuietly(source.activeSelf);
            go.transform.Attach(parent, source.transform.localPosition, source.transform.localRotation);
            map[source] = go;
            map[source.transform] = go.transform;
            foreach (var component in source.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)component.Copy();
                copy.gameObject = go;
                var behaviour = copy as Behaviour;
                if (behaviour != null) behaviour.awoken = behaviour.started = behaviour.enabledNow = false;
                go.components.Add(copy);
                map[component] = copy;
                copies.Add(copy);
                Register(copy);
                copy.OnCopied();
            }
            foreach (var child in source.transform.children) CloneTree(child.gameObject, go.transform, map, copies);
            return go;
        }

        static void Remap(Component copy, Dictionary<object, object> map)
        {
            for (Type t = copy.GetType(); t != typeof(Object); t = t.BaseType)
                foreach (var field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object value = field.GetValue(copy), mapped;
                    if (value == null || field.Name == "m_GameObject") continue;
                    if (map.TryGetValue(value, out mapped)) field.SetValue(copy, mapped);
                    else if (value is Array)
                    {
                        // Only array fields get their own copy here, and a List field stays shared
                        // with the original, while Unity's Instantiate gives the clone its own
                        // copy of serialized lists.
                        var array = (Array)((Array)value).Clone();
                        for (int i = 0; i < array.Length; i++)
                            if (array.GetValue(i) != null && map.TryGetValue(array.GetValue(i), out mapped)) array.SetValue(mapped, i);
                        field.SetValue(copy, array);
                    }
                }
        }

        // Makes a prefab: a GameObject outside the scene, with what fill adds; it gets no messages.
        public static GameObject Prefab(string name, Action<GameObject> fill)
        {
            makingPrefab = true;
            try
            {
                var prefab = new GameObject(name);
                fill(prefab);
                return prefab;
            }
            finally { makingPrefab = false; }
        }

        // Presses a key for one frame: GetKeyDown and GetKey are true in the next frame.
        public static void Press(KeyCode key) { pressed.Add(key); }

        public static void Hold(KeyCode key, bool isDown)
        {
            if (isDown) held.Add(key);
            else held.Remove(key);
        }

        public static void SetMouse(Vector3 position) { Input.mousePosition = position; }

        public static Shader AddShader(string name)
        {
            return shaders[name] = new Shader { name = name };
        }

        public static string PrefsFile { set { PlayerPrefs.Open(value); } }

        // Destroys everything and puts the engine back as it was at start.
        public static void Reset()
        {
            foreach (var go in objects.Where(o => o.transform.parent == null).ToArray()) go.DestroyNow();
            toDestroy.Clear();
            routines.Clear();
            loads.Clear();
            held.Clear();
            down.Clear();
            pressed.Clear();
            shaders.Clear();
            scenes.Clear();
            MoPubAds.loaded.Clear();
            PlayerPrefs.Open(null);
            pendingScene = null;
            sceneName = "";
            Time.time = 0f;
            Time.timeScale = 1f;
            Input.mousePosition = new Vector3(0f, 0f, 0f);
            Screen.orientation = ScreenOrientation.Portrait;
        }
    }
}
