// Stand-in for the Unity engine's player loop: lifecycle, coroutines, destroy, Instantiate and scene loads.
// EngineHost is the host side (the only member of this stand-in that Unity does not have): a test or the
// example builds scenes in code, feeds input and steps frames through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class EngineHost
    {
        public const float DeltaTime = 0.02f;

        /// <summary>Destroys every object and clears time, input, scenes and the loop's state.</summary>
        public static void Reset()
        {
            Engine.inFrame = false;
            foreach (var go in Engine.objects.ToList()) if (go.transform.parent == null) Engine.DestroyNow(go);
            Engine.objects.Clear();
            Engine.destroyQueue.Clear();
            Engine.asyncLoads.Clear();
            Engine.pendingLoad = null;
            Engine.scenes.Clear();
            SceneManager.active = new Scene();
            Time.time = 0; Time.frameCount = 0; Time.timeScale = 1;
            Input.Reset();
            Physics2D.Reset();
            Gizmos.lines.Clear();
        }

        /// <summary>Runs frames of DeltaTime seconds each.</summary>
        public static void Step(int frames = 1) { for (int i = 0; i < frames; i++) Engine.Frame(); }

        /// <summary>What builds scene <paramref name="name"/>, loaded by name or by its build index.</summary>
        public static void RegisterScene(string name, int buildIndex, Action build) { Engine.scenes.Add(new Engine.SceneEntry { name = name, index = buildIndex, build = build }); }

        public static void SetAxis(string axisName, float value) { Input.axes[axisName] = value; }
        public static void SetKey(KeyCode key, bool held) { if (held) Input.keys.Add(key); else Input.keys.Remove(key); }
        public static void SetMouseButton(int button, bool held) { if (held) Input.mouse.Add(button); else Input.mouse.Remove(button); }
        public static void SetTouches(params Vector2[] positions) { Input.touchList = positions.Select(p => new Touch { position = p }).ToArray(); }
        public static string PersistentDataPath { get { return Application.persistentDataPath; } set { Application.persistentDataPath = value; } }
        public static void Seed(int seed) { Random.InitState(seed); }
    }

    internal static class Engine
    {
        internal class SceneEntry { public string name; public int index; public Action build; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<SceneEntry> scenes = new List<SceneEntry>();
        internal static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        internal static readonly List<AsyncOperation> asyncLoads = new List<AsyncOperation>();
        internal static SceneEntry pendingLoad;
        internal static bool inFrame;
        static int deferDepth;
        static bool Deferred { get { return deferDepth > 0 || !inFrame; } }

        internal static void Register(GameObject go) { objects.Add(go); }
        internal static void Attach(GameObject go, Component c) { c.go = go; go.components.Add(c); }

        internal static Component AddComponent(GameObject go, Type type)
        {
            foreach (RequireComponent req in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (go.GetComponent(req.m_Type0) == null) AddComponent(go, req.m_Type0);
            var c = (Component)Activator.CreateInstance(type, true);
            InitSerialized(c);
            Attach(go, c);
            if (c is MonoBehaviour mb && !Deferred && go.activeInHierarchy) Awaken(mb);
            return c;
        }

        /// <summary>As in the engine, a script's serialized strings, arrays, lists and plain classes are never null.</summary>
        static void InitSerialized(object o)
        {
            for (Type t = o.GetType(); t != null && t.Assembly != engineAssembly; t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Type ft = f.FieldType;
                    if (f.GetValue(o) != null || f.IsInitOnly || f.IsNotSerialized || (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null)) continue;
                    if (ft == typeof(string)) f.SetValue(o, "");
                    else if (ft.IsArray) f.SetValue(o, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsClass && ft.IsSerializable && !typeof(Object).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null)
                        f.SetValue(o, Activator.CreateInstance(ft));
                }
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.ToList().SelectMany(g => g.components.OfType<MonoBehaviour>().ToList());
        }

        static void Awaken(MonoBehaviour mb)
        {
            mb.awoken = true;
            Call(mb, "Awake", null);
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable", null);
        }

        static void AwakePending()
        {
            foreach (var mb in Behaviours())
                if (!mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy) Awaken(mb);
        }

        internal static void SetActive(GameObject go, bool value)
        {
            if (go.activeSelf_ == value) return;
            bool was = go.activeInHierarchy;
            go.activeSelf_ = value;
            HierarchyChanged(go, was);
        }

        internal static void HierarchyChanged(GameObject go, bool wasActive)
        {
            bool now = go.activeInHierarchy;
            if (now == wasActive) return;
            foreach (var g in Subtree(go))
                foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (now && !mb.awoken) { if (!Deferred) Awaken(mb); }
                    else if (mb.awoken && mb.enabled) Call(mb, now ? "OnEnable" : "OnDisable", null);
                    if (!now) mb.coroutines.Clear();
                }
        }

        static IEnumerable<GameObject> Subtree(GameObject go)
        {
            yield return go;
            foreach (Transform child in go.transform)
                if (child.gameObject.activeSelf_)
                    foreach (var g in Subtree(child.gameObject)) yield return g;
        }

        internal static void EnabledChanged(Behaviour b, bool value)
        {
            if (b is MonoBehaviour mb && mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy)
                Call(mb, value ? "OnEnable" : "OnDisable", null);
        }

        // ---- messages -------------------------------------------------------------------------
        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

        static MethodInfo[] Methods(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out var found)) return found;
            var list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && !m.IsAbstract && !list.Any(x => x.GetBaseDefinition() == m.GetBaseDefinition())) list.Add(m);
            return methodCache[(type, name)] = list.ToArray();
        }

        /// <summary>Calls the most derived method of that name that takes the arguments (or none).</summary>
        internal static bool Call(MonoBehaviour mb, string name, object[] args)
        {
            var methods = Methods(mb.GetType(), name);
            int count = args == null ? 0 : args.Length;
            var m = methods.FirstOrDefault(x => x.GetParameters().Length == count) ?? methods.FirstOrDefault(x => x.GetParameters().Length == 0);
            if (m == null) return false;
            Run(mb, m, m.GetParameters().Length == 0 ? null : args);
            return true;
        }

        internal static object Invoke(MonoBehaviour mb, string name, object[] args)
        {
            var m = Methods(mb.GetType(), name).FirstOrDefault();
            return m == null ? null : Run(mb, m, args);
        }

        static object Run(MonoBehaviour mb, MethodInfo m, object[] args)
        {
            try { return m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return null; }
        }

        // ---- the frame ------------------------------------------------------------------------
        internal static void Frame()
        {
            inFrame = true;
            Time.frameCount++;
            AwakePending();
            foreach (var mb in Behaviours())
                if (mb.awoken && !mb.started && !mb.destroyed && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    if (Invoke(mb, "Start", null) is IEnumerator routine) StartCoroutine(mb, routine);
                }
            if (Time.timeScale > 0)
            {
                // FixedUpdate and the physics step run exactly once per frame here. In Unity they
                // run zero or more times per frame, depending on how much fixed time has built up.
                Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
                Broadcast("FixedUpdate");
                Physics2D.Simulate(Time.deltaTime);
            }
            // Update's deltaTime is always the fixed EngineHost.DeltaTime times timeScale, so a
            // timeScale of 0.5 gives 0.01 s. Unity's deltaTime follows the real time each frame
            // took.
            Time.deltaTime = EngineHost.DeltaTime * Time.timeScale;
            Broadcast("Update");
            foreach (var go in objects.ToList())
                if (go.activeInHierarchy) foreach (var c in go.components.ToList()) c.EngineUpdate();
            foreach (var mb in Behaviours()) TickCoroutines(mb);
            Broadcast("LateUpdate");
            EndOfFrame();
            // Time.time grows by the same fixed step, so after 50 frames at timeScale 1 it reads 1
            // second, however long the frames really took.
            Time.time += Time.deltaTime;
            Input.EndFrame();
            inFrame = false;
        }

        static void Broadcast(string message)
        {
            foreach (var mb in Behaviours())
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Call(mb, message, null);
        }

        static void EndOfFrame()
        {
            var due = destroyQueue.Where(d => d.Value <= 1e-5f).Select(d => d.Key).ToList();
            for (int i = destroyQueue.Count - 1; i >= 0; i--)
                destroyQueue[i] = new KeyValuePair<Object, float>(destroyQueue[i].Key, destroyQueue[i].Value - Time.deltaTime);
            destroyQueue.RemoveAll(d => due.Contains(d.Key));
            foreach (var o in due) if (!o.destroyed) DestroyNow(o);

            foreach (var op in asyncLoads.ToList())
            {
                // An async load gets no gradual progress here. It jumps straight to 0.9 at the end
                // of the frame it was started in and, if activation is allowed, the scene is built
                // in that same frame. Unity loads in the background over several frames.
                op.progress = 0.9f;
                if (op.allowSceneActivation) { asyncLoads.Remove(op); Load(op.scene); op.progress = 1f; op.isDone = true; }
            }
            if (pendingLoad != null) { var s = pendingLoad; pendingLoad = null; Load(s); }
        }

        // ---- coroutines ------------------------------------------------------------------------
        internal static Coroutine StartCoroutine(MonoBehaviour mb, IEnumerator routine)
        {
            var c = new Coroutine { owner = mb };
            if (routine == null) return c;
            c.stack.Push(routine);
            mb.coroutines.Add(c);
            c.startFrame = Time.frameCount;
            Advance(c);
            return c;
        }

        static void Advance(Coroutine c)
        {
            while (!c.done)
            {
                if (c.stack.Count == 0) { c.done = true; break; }
                var top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); c.done = true; break; }
                if (!moved) { c.stack.Pop(); continue; }
                object current = top.Current;
                if (current is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (current is WaitForSeconds w) c.wait = w.seconds;
                else if (current is Coroutine || current is AsyncOperation) c.waitOn = current;
                return;
            }
            c.owner.coroutines.Remove(c);
        }

        static void TickCoroutines(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            foreach (var c in mb.coroutines.ToList())
            {
                if (c.done) { mb.coroutines.Remove(c); continue; }
                if (c.startFrame == Time.frameCount) continue;
                if (!mb.gameObject.activeInHierarchy) { c.done = true; mb.coroutines.Remove(c); continue; }
                if (c.wait > 0) { c.wait -= Time.deltaTime; if (c.wait > 1e-5f) continue; c.wait = 0; }
                if (c.waitOn is Coroutine other && !other.done) continue;
                if (c.waitOn is AsyncOperation op && !op.isDone) continue;
                c.waitOn = null;
                Advance(c);
            }
        }

        // ---- destroy --------------------------------------------------------------------------
        internal static void ScheduleDestroy(Object obj, float t)
        {
            // A Destroy with no delay, called between frames, removes the object at once here.
            // Unity always defers Destroy until the end of the current frame.
            if (!inFrame && t <= 0) DestroyNow(obj);
            else destroyQueue.Add(new KeyValuePair<Object, float>(obj, t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is Transform tr) obj = tr.gameObject;
            if (obj is GameObject go)
            {
                foreach (Transform child in go.transform) DestroyNow(child.gameObject);
                bool active = go.activeInHierarchy;
                foreach (var c in go.components.ToList()) DestroyComponent(c, active);
                go.destroyed = true;
                objects.Remove(go);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            }
            else if (obj is Component comp) DestroyComponent(comp, comp.gameObject.activeInHierarchy);
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c, bool active)
        {
            if (c is MonoBehaviour mb && mb.awoken)
            {
                if (active && mb.enabled) Call(mb, "OnDisable", null);
                Call(mb, "OnDestroy", null);
            }
            c.destroyed = true;
            if (!(c is Transform)) c.gameObject.components.Remove(c);
        }

        // ---- finding --------------------------------------------------------------------------
        internal static IEnumerable<Object> FindAll(Type type)
        {
            foreach (var go in objects.ToList())
            {
                if (!go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (var c in go.components.ToList())
                    if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        // ---- Instantiate ----------------------------------------------------------------------
        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation, Transform parent, bool worldSpace)
        {
            if (!(original is GameObject) && !(original is Component))
            {
                var copy = original is Material m ? new Material(m)
                    : (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(original, null);
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<Object, Object>();
            deferDepth++;
            GameObject root;
            try
            {
                root = CloneTree(source, map);
                root.name = source.name + "(Clone)";
                foreach (var pair in map.ToList())
                    if (pair.Key is Component from) CopyFields(from, pair.Value, map);
                if (parent != null) root.transform.SetParent(parent, worldSpace);
                if (position.HasValue) root.transform.position = position.Value;
                if (rotation.HasValue) root.transform.rotation = rotation.Value;
            }
            finally { deferDepth--; }
            if (!Deferred)
                foreach (var g in Subtree(root))
                    foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                        if (!mb.awoken && !mb.destroyed && mb.gameObject.activeInHierarchy) Awaken(mb);
            return original is GameObject ? root : map[original];
        }

        static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
        {
            var go = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            go.activeSelf_ = source.activeSelf_;
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localRotation = source.transform.localRotation;
            go.transform.localScale = source.transform.localScale;
            foreach (var c in source.components)
            {
                if (c is Transform) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                Attach(go, copy);
                map[c] = copy;
            }
            foreach (Transform child in source.transform)
            {
                var childCopy = CloneTree(child.gameObject, map);
                childCopy.transform.SetParent(go.transform, false);
            }
            return go;
        }

        static readonly Assembly engineAssembly = typeof(Engine).Assembly;

        static void CopyFields(object from, object to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
            {
                if (t == typeof(MonoBehaviour) || t == typeof(Behaviour) || t == typeof(Component) || t == typeof(Object)) break;
                bool builtIn = t.Assembly == engineAssembly;
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly || f.IsNotSerialized) continue;
                    if (!builtIn && !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    f.SetValue(to, CopyValue(f.GetValue(from), map));
                }
                if (builtIn && from is Component c) ((Component)to).EngineCopyFrom(c);
            }
        }

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null || value is string || value.GetType().IsPrimitive || value.GetType().IsEnum) return value;
            if (value is Object o) return map.TryGetValue(o, out var mapped) ? mapped : o;
            if (value is Array array)
            {
                var copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(value.GetType());
                foreach (var item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            var type = value.GetType();
            if (type.IsValueType) return value;
            if (type.IsSerializable && !(value is Delegate))
            {
                var copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
                CopyFields(value, copy, map);
                return copy;
            }
            return null;
        }

        // ---- scenes ---------------------------------------------------------------------------
        internal static SceneEntry FindScene(string name) { return scenes.FirstOrDefault(s => s.name == name); }
        internal static SceneEntry FindScene(int index) { return scenes.FirstOrDefault(s => s.index == index); }

        internal static void RequestLoad(SceneEntry scene)
        {
            if (scene == null) { Debug.LogError("Scene couldn't be loaded: it is not registered."); return; }
            if (inFrame) pendingLoad = scene; else Load(scene);
        }

        internal static void Load(SceneEntry scene)
        {
            var old = SceneManager.active;
            foreach (var go in objects.ToList())
                if (!go.destroyed && go.transform.parent == null) DestroyNow(go);
            destroyQueue.Clear();
            SceneManager.active = new Scene(scene.name, scene.index);
            bool outer = inFrame;
            deferDepth++;
            try { scene.build(); }
            finally { deferDepth--; }
            inFrame = true;
            AwakePending();
            inFrame = outer;
            SceneManager.RaiseActiveSceneChanged(old, SceneManager.active);
        }
    }
}
