// Part of a plain stand-in for the Unity engine: the frame loop a host drives, Time, and the cloning behind Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now, unscaledNow;
        internal static bool inFixed;
        static float dt, udt;
        public static float timeScale { get; set; } = 1f;
        /// <summary>
        /// Fixed at 0.02 and read-only here, unlike Unity, where scripts can set it.
        /// </summary>
        public static float fixedDeltaTime => 0.02f;
        public static float deltaTime => inFixed ? fixedDeltaTime : dt;
        public static float unscaledDeltaTime => udt;
        public static float unscaledTime => (float)unscaledNow;

        /// <summary>
        /// deltaTime is the host's value times timeScale with no upper limit, unlike Unity, which
        /// caps it at Time.maximumDeltaTime.
        /// </summary>
        internal static void Advance(float d) { udt = d; dt = d * timeScale; unscaledNow += d; now += dt; }
        internal static void Reset() { now = unscaledNow = 0; dt = udt = 0f; inFixed = false; timeScale = 1f; }
    }

    // The host calls Step once per frame; tests call Reset between cases.
    public static class EngineLoop
    {
        internal class PendingInvoke { public MonoBehaviour target; public string method; public double due; }
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
        static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static double fixedAcc;
        const double Eps = 1e-6;

        public static void Step(float deltaTime)
        {
            Time.Advance(deltaTime);
            foreach (var b in Live())
                if (!b.started && b.isActiveAndEnabled) { b.started = true; Message(b, "Start"); }
            fixedAcc += Time.deltaTime;
            // Runs as many fixed steps as have built up, with no per-frame limit, unlike Unity,
            // where Time.maximumDeltaTime bounds the physics time simulated in one frame.
            while (fixedAcc >= Time.fixedDeltaTime - Eps)
            {
                fixedAcc -= Time.fixedDeltaTime;
                Time.inFixed = true;
                Run("FixedUpdate");
                Physics.Simulate(Time.fixedDeltaTime);
                Time.inFixed = false;
            }
            Run("Update");
            Run("LateUpdate");
            foreach (var i in invokes.FindAll(i => i.due <= Time.now + Eps))
            {
                if (!invokes.Remove(i) || !i.target) continue;
                var m = FindMethod(i.target.GetType(), i.method, 0);
                if (m != null) Call(i.target, m, null);
                else Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
            }
            foreach (var d in destroys.FindAll(d => d.due <= Time.now + Eps))
            {
                destroys.Remove(d);
                DestroyNow(d.obj);
            }
        }

        public static void Reset()
        {
            foreach (var go in objects.ToArray()) DestroyNow(go);
            objects.Clear(); invokes.Clear(); destroys.Clear();
            fixedAcc = 0;
            Time.Reset();
            PlayerPrefs.DeleteAll();
            Resources.Reset();
            Random.InitState(0);
            SceneManagement.SceneManager.Reset();
        }

        static List<MonoBehaviour> Live()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in objects.ToArray())
                if (go && go.activeInHierarchy)
                    foreach (var c in go.components)
                        if (c is MonoBehaviour mb && mb && mb.awoken && mb.enabledState) list.Add(mb);
            return list;
        }
        static void Run(string message)
        {
            foreach (var b in Live())
                if (b && b.started && b.isActiveAndEnabled) Message(b, message);
        }

        internal static MethodInfo FindMethod(Type type, string name, int parameters)
        {
            var key = (type, name, parameters);
            if (methods.TryGetValue(key, out var found)) return found;
            for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == parameters && !m.IsGenericMethodDefinition) { found = m; break; }
            return methods[key] = found;
        }
        internal static void Message(MonoBehaviour b, string name)
        {
            var m = FindMethod(b.GetType(), name, 0);
            // A message method that returns IEnumerator, such as a Start written as a coroutine,
            // is only called here and its result dropped, so its body never runs; Unity would
            // start it as a coroutine.
            if (m != null) Call(b, m, null);
        }
        // Like the engine, an exception thrown by a script is logged and the frame goes on.
        internal static void Call(MonoBehaviour b, MethodInfo m, object[] args)
        {
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }

        internal static void Added(Component c)
        {
            if (c is MonoBehaviour mb && c.gameObject.inScene && c.gameObject.activeInHierarchy) Wake(mb);
        }
        static void Wake(MonoBehaviour mb)
        {
            mb.awoken = true;
            Message(mb, "Awake");
            if (mb && mb.isActiveAndEnabled) Message(mb, "OnEnable");
        }
        internal static void ActiveChanged(GameObject go, bool active)
        {
            if (!go.inScene) return;
            foreach (var c in go.components.ToArray())
            {
                if (!(c is MonoBehaviour mb) || !mb) continue;
                if (active && !mb.awoken) Wake(mb);
                else if (mb.awoken && mb.enabledState) Message(mb, active ? "OnEnable" : "OnDisable");
            }
            foreach (var ch in go.transform.children.ToArray())
                if (ch.gameObject.active) ActiveChanged(ch.gameObject, active);
        }
        internal static void WakeTree(GameObject go)
        {
            go.inScene = true;
            objects.Add(go);
            if (go.activeInHierarchy)
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour mb && mb && !mb.awoken && go.activeInHierarchy) Wake(mb);
            foreach (var ch in go.transform.children.ToArray()) WakeTree(ch.gameObject);
        }
        internal static void MakeAsset(GameObject go)
        {
            go.inScene = false;
            objects.Remove(go);
            foreach (var ch in go.transform.children) MakeAsset(ch.gameObject);
        }

        internal static void ScheduleDestroy(Object obj, float t) => destroys.Add((obj, Time.now + t));
        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject go)
            {
                go.transform.parentT?.children.Remove(go.transform);
                Kill(go);
            }
            else if (o is Transform) Debug.LogError("Can't destroy Transform component of '" + o.name + "'.");
            else if (o is Component c)
            {
                KillComponent(c);
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }
        static void Kill(GameObject go)
        {
            foreach (var c in go.components.ToArray()) KillComponent(c);
            foreach (var ch in go.transform.children.ToArray()) Kill(ch.gameObject);
            go.destroyed = true;
            objects.Remove(go);
        }
        static void KillComponent(Component c)
        {
            if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed)
            {
                if (mb.isActiveAndEnabled) Message(mb, "OnDisable");
                Message(mb, "OnDestroy");
            }
            c.destroyed = true;
            invokes.RemoveAll(i => i.target == (object)c);
        }
    }

    // Instantiate: copies the hierarchy and the serialized fields (public or [SerializeField]) of each component,
    // pointing references into the copied hierarchy at their copies; engine-internal state starts fresh.
    internal static class Cloner
    {
        static readonly Assembly engine = typeof(Object).Assembly;

        public static Object Clone(Object original, Transform parent)
        {
            if (!original) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var root = Build(src, map);
            foreach (var kv in map)
                if (kv.Key is Component sc) CopyFields(sc, kv.Value, sc.GetType(), map, 0);
            root.name = src.name + "(Clone)";
            var t = root.transform;
            if (parent == null) { t.position = src.transform.position; t.rotation = src.transform.rotation; }
            else t.SetParent(parent, false);
            EngineLoop.WakeTree(root);
            return map[original];
        }

        static GameObject Build(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, src.transform is RectTransform) { layer = src.layer, active = src.active, inScene = false };
            go.transform.CopyLocal(src.transform);
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (var c in src.components)
            {
                if (c is Transform || !c) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b) ((Behaviour)n).enabledState = b.enabledState;
                go.Attach(n);
                map[c] = n;
            }
            foreach (var ch in src.transform.children)
            {
                var cg = Build(ch.gameObject, map);
                cg.transform.parentT = go.transform;
                go.transform.children.Add(cg.transform);
            }
            return go;
        }

        static void CopyFields(object src, object dst, Type type, Dictionary<Object, Object> map, int depth)
        {
            for (var t = type; t != null && t != typeof(object) && t != typeof(Object) && t != typeof(Component)
                 && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Transform); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || !Serialized(f.FieldType)) continue;
                    if (t.Assembly != engine && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(dst, Copy(f.GetValue(src), map, depth));
                }
        }

        static bool UserData(Type t) => t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType && t.Assembly != typeof(object).Assembly;
        static bool Serialized(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (t.IsArray) return t.GetArrayRank() == 1 && Serialized(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialized(t.GetGenericArguments()[0]);
            return (t.IsValueType && t.Assembly == engine) || UserData(t);
        }

        static object Copy(object v, Dictionary<Object, Object> map, int depth)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var type = v.GetType();
            if (v is Array a)
            {
                var n = Array.CreateInstance(type.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(Copy(a.GetValue(i), map, depth), i);
                return n;
            }
            if (v is IList list && type.IsGenericType)
            {
                var n = (IList)Activator.CreateInstance(type);
                foreach (var e in list) n.Add(Copy(e, map, depth));
                return n;
            }
            if (!UserData(type)) return v;
            if (depth >= 10) return null;
            var copy = type.IsValueType ? v : Activator.CreateInstance(type, true);
            CopyFields(v, copy, type, map, depth + 1);
            return copy;
        }
    }
}
