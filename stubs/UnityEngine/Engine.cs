// Stand-in for the Unity engine, not the engine: the host's side of it. The host (the start example
// and the tests) builds each scene's objects, hands in prefabs, advances frames and delivers the
// messages (triggers, animation events) that Unity's physics and animation would send.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public enum Phase { Now, Update, EndOfFrame }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<Object> toDestroy = new List<Object>();
        private static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
        internal static string activeScene = "", pendingScene;
        internal static int frame;

        /// <summary>Registers how a scene's objects are built; LoadScene(name) calls it.</summary>
        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        /// <summary>Hands a prefab to Resources.Load under its path; it stays out of the scene.</summary>
        public static void RegisterPrefab(string path, GameObject prefab)
        {
            foreach (Transform t in prefab.GetComponentsInChildren<Transform>(true)) t.gameObject.asset = true;
            objects.RemoveAll(o => o.asset);
            prefabs[path] = prefab;
        }

        /// <summary>Runs Awake and OnEnable for the objects the host created since the last call.</summary>
        public static void Flush()
        {
            var fresh = objects.FindAll(o => o.pending);
            foreach (GameObject go in fresh) go.pending = false;
            foreach (GameObject go in fresh) if (go.activeInHierarchy) Activate(go);
        }

        /// <summary>Advances one frame: scene load, Start, Update, coroutines, end of frame, destroys.</summary>
        public static void Step(float deltaTime = 0.02f)
        {
            Flush();
            LoadPending();
            frame++;
            // The step length is set by the caller rather than measured from real time as in
            // Unity, and timeScale scales it as Unity does.
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour mb in Live())
                if (mb.live && !mb.started) { mb.started = true; mb.Call("Start"); }
            // Unlike Unity, a step calls no FixedUpdate or LateUpdate. Only Start and Update reach
            // the scripts.
            foreach (MonoBehaviour mb in Live())
                if (mb.live && mb.started) mb.Call("Update");
            Resume(Phase.Update);
            Resume(Phase.EndOfFrame);
            Input.EndFrame();
            DestroyPending();
        }

        /// <summary>Steps frames of deltaTime until the given seconds have passed.</summary>
        public static void Run(float seconds, float deltaTime = 0.02f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += deltaTime) Step(deltaTime);
        }

        /// <summary>Delivers a message (e.g. OnTriggerEnter2D) to every script on the object.</summary>
        public static void Send(GameObject target, string message, params object[] args)
        {
            foreach (Component c in target.components.ToArray())
                if (c is MonoBehaviour mb && !mb.destroyed) mb.Call(message, args);
        }

        /// <summary>Starts an empty world: no objects, no scene, time at zero, input released.</summary>
        public static void Reset()
        {
            // The old world's objects are destroyed as on unload, so OnDestroy drops the static event
            // subscriptions that scripts remove there (errors of a half-played world are ignored).
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parentValue == null) try { DestroyNow(go); } catch (Exception) { }
            objects.Clear(); toDestroy.Clear(); scenes.Clear(); prefabs.Clear();
            activeScene = ""; pendingScene = null; frame = 0;
            Time.time = Time.deltaTime = 0; Time.timeScale = 1;
            Application.Reset(); Input.Reset();
        }

        private static List<MonoBehaviour> Live()
        {
            var list = new List<MonoBehaviour>();
            foreach (GameObject go in objects.ToArray())
                foreach (Component c in go.components)
                    if (c is MonoBehaviour mb && mb.live) list.Add(mb);
            return list;
        }

        /// <summary>As in Unity, routines due in the same frame resume in the order their waits began.</summary>
        private static void Resume(Phase phase)
        {
            var due = new List<Coroutine>();
            foreach (MonoBehaviour mb in Live()) due.AddRange(mb.coroutines);
            due.Sort((a, b) => a.seq.CompareTo(b.seq));
            foreach (Coroutine co in due) co.Advance(phase);
        }

        internal static void Activate(GameObject go)
        {
            if (go.pending || go.asset || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToArray())
            {
                if (c.destroyed || !go.activeInHierarchy) continue;
                if (!c.awoken) { c.awoken = true; (c as MonoBehaviour)?.Call("Awake"); }
                if (c is Behaviour b && b.enabledValue && !b.live && go.activeInHierarchy)
                {
                    b.live = true;
                    (c as MonoBehaviour)?.Call("OnEnable");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelfValue) Activate(child.gameObject);
        }

        internal static void Deactivate(GameObject go)
        {
            foreach (Component c in go.components.ToArray())
                if (c is Behaviour b) Disable(b);
            foreach (Component c in go.components) (c as MonoBehaviour)?.StopAllCoroutines();
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelfValue) Deactivate(child.gameObject);
        }

        internal static void Disable(Behaviour b)
        {
            if (!b.live) return;
            b.live = false;
            (b as MonoBehaviour)?.Call("OnDisable");
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null && !toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        /// <summary>Destroys now what Destroy marked during the frame.</summary>
        public static void DestroyPending()
        {
            while (toDestroy.Count > 0)
            {
                Object obj = toDestroy[0];
                toDestroy.RemoveAt(0);
                if (obj is GameObject go) DestroyNow(go);
                else if (obj is Component c && !c.destroyed)
                {
                    if (c is Behaviour b) Disable(b);
                    if (c.awoken) (c as MonoBehaviour)?.Call("OnDestroy");
                    (c as MonoBehaviour)?.StopAllCoroutines();
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
                else if (obj != null) obj.destroyed = true;
            }
        }

        private static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            if (go.activeInHierarchy) Deactivate(go);
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
                foreach (Component c in t.gameObject.components.ToArray())
                    if (c.awoken && !c.destroyed) (c as MonoBehaviour)?.Call("OnDestroy");
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
            {
                foreach (Component c in t.gameObject.components) { c.destroyed = true; (c as MonoBehaviour)?.StopAllCoroutines(); }
                t.gameObject.destroyed = true;
                objects.Remove(t.gameObject);
            }
            if (go.transform.parentValue != null) go.transform.parentValue.children.Remove(go.transform);
        }

        internal static void LoadScene(string name) => pendingScene = name;

        private static void LoadPending()
        {
            if (pendingScene == null) return;
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject go in objects.ToArray())
                if (go.transform.parentValue == null && !go.keep) Destroy(go);
            DestroyPending();
            activeScene = name;
            // A name with no registered builder still destroys the old objects and becomes the
            // active scene, left empty. Unity reports an error for an unknown scene and loads
            // nothing.
            if (scenes.TryGetValue(name, out Action build)) build();
            Flush();
        }

        internal static GameObject Clone(GameObject source, Dictionary<object, object> map)
        {
            CloneObjects(source, null, map);
            ((GameObject)map[source]).name = source.name + "(Clone)";
            foreach (object o in map.Values)
                if (o is Component c)
                    foreach (FieldInfo f in Fields(c.GetType())) f.SetValue(c, Remap(f.GetValue(c), map));
            return (GameObject)map[source];
        }

        private static void CloneObjects(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform)
            {
                activeSelfValue = source.activeSelfValue, tag = source.tag, layer = source.layer, pending = false
            };
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.localRotation = source.transform.localRotation;
            if (source.transform is RectTransform r)
            {
                ((RectTransform)copy.transform).sizeDelta = r.sizeDelta;
                ((RectTransform)copy.transform).pivot = r.pivot;
            }
            if (parent != null) { copy.transform.parentValue = parent; parent.children.Add(copy.transform); }
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                // MemberwiseClone copies every field, private and unserialized ones included.
                // Unity's Instantiate copies only serialized fields.
                var cc = (Component)MemberwiseCloneOf(c);
                cc.ResetClone();
                cc.gameObject = copy;
                copy.components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in source.transform.children) CloneObjects(child.gameObject, copy.transform, map);
        }

        private static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        private static object MemberwiseCloneOf(object o) => memberwiseClone.Invoke(o, null);

        private static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.FieldType.IsValueType && f.FieldType != typeof(string)) yield return f;
        }

        private static object Remap(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out object mapped)) return mapped;
            if (value is Events.UnityEventBase e) return e.CloneWith(v => Remap(v, map));
            if (value is Array array && typeof(Object).IsAssignableFrom(array.GetType().GetElementType()))
            {
                var copy = (Array)array.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType && typeof(Object).IsAssignableFrom(value.GetType().GetGenericArguments()[0]))
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            // References to objects or lists that are neither mapped nor Unity objects come back
            // unchanged, so the clone shares them with the source. Unity deep-copies serialized
            // lists and classes instead.
            return value;
        }
    }
}
