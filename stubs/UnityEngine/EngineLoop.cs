// Not part of Unity: the one small class with which the host steps the engine stand-in's frames.
// The life cycle runs as in Unity, by name: Awake and OnEnable once an object is in a scene and
// active, Start before its first Update, then each frame Update, one FixedUpdate and the coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int nextFrame;
        }

        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        static List<Routine> routines = new List<Routine>();
        static Dictionary<string, MethodInfo[]> cache = new Dictionary<string, MethodInfo[]>();
        static bool live;
        static string pendingScene;

        public static int frameCount { get; private set; }
        public static bool quitRequested { get; internal set; }

        // Given the name that Application.LoadLevel asks for, builds that scene.
        public static Action<string> SceneBuilder;

        // The objects of the scene, in creation order.
        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        // Takes an object (a prefab) out of the scene: it only serves Instantiate.
        public static void MakeAsset(GameObject asset)
        {
            objects.Remove(asset);
            foreach (Transform child in asset.transform.children)
            {
                MakeAsset(child.gameObject);
            }
        }

        internal static void LoadLevel(string name)
        {
            pendingScene = name;
        }

        // Removes every object of the scene, then builds the named one and wakes it.
        public static void Load(string name)
        {
            foreach (GameObject g in objects)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            objects.Clear();
            destroyQueue.Clear();
            routines.Clear();
            live = false;
            pendingScene = null;
            SceneBuilder(name);
            WakeAll();
        }

        static void WakeAll()
        {
            live = true;
            foreach (GameObject g in objects.ToArray())
            {
                Wake(g, false);
            }
        }

        public static void Step()
        {
            WakeAll();
            foreach (MonoBehaviour b in Running())
            {
                if (!b.started && IsRunning(b))
                {
                    b.started = true;
                    Call(b, "Start", null);
                }
            }
            Each("Update");
            // Here exactly one FixedUpdate follows each Update, whereas Unity runs FixedUpdate
            // before Update, as many times per frame as its fixed time step needs, possibly none.
            Each("FixedUpdate");
            foreach (Routine r in routines.ToArray())
            {
                if (r.nextFrame > frameCount)
                {
                    continue;
                }
                if (!IsRunning(r.owner) || !r.body.MoveNext())
                {
                    routines.Remove(r);
                }
                // The yielded value is ignored, and every coroutine resumes one frame later; Unity
                // instead holds a coroutine that yields WaitForSeconds for that many seconds.
                r.nextFrame = frameCount + 1;
            }
            foreach (Object o in destroyQueue.ToArray())
            {
                Remove(o);
            }
            destroyQueue.Clear();
            frameCount++;
            if (pendingScene != null)
            {
                Load(pendingScene);
            }
        }

        // OnApplicationQuit on every component, then the program ends.
        public static void Quit()
        {
            foreach (GameObject g in objects.ToArray())
            {
                Call(g, "OnApplicationQuit", null);
            }
            quitRequested = false;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            if (body.MoveNext())
            {
                routines.Add(new Routine { owner = owner, body = body, nextFrame = frameCount + 1 });
            }
            return new Coroutine();
        }

        // Awake (once) and OnEnable on the active components of an object and its children.
        internal static void Wake(GameObject g, bool enabling = true)
        {
            if (!live || !g.activeInHierarchy || g.destroyed)
            {
                return;
            }
            foreach (Component c in g.components.ToArray())
            {
                MonoBehaviour b = c as MonoBehaviour;
                if (b == null || (b.awoken && !enabling))
                {
                    continue;
                }
                if (!b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake", null);
                }
                Call(b, "OnEnable", null);
            }
            if (enabling)
            {
                foreach (Transform child in g.transform.children.ToArray())
                {
                    Wake(child.gameObject);
                }
            }
        }

        static bool IsRunning(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.awoken && b.gameObject.activeInHierarchy;
        }

        static List<MonoBehaviour> Running()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in objects)
            {
                foreach (Component c in g.components)
                {
                    MonoBehaviour b = c as MonoBehaviour;
                    if (b != null && IsRunning(b))
                    {
                        list.Add(b);
                    }
                }
            }
            return list;
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour b in Running())
            {
                if (b.started && IsRunning(b))
                {
                    Call(b, method, null);
                }
            }
        }

        internal static bool Call(GameObject g, string method, object value)
        {
            bool found = false;
            foreach (Component c in g.components.ToArray())
            {
                found |= Call(c, method, value);
            }
            return found;
        }

        static bool Call(Component c, string method, object value)
        {
            string key = c.GetType().FullName + "." + method;
            MethodInfo[] methods;
            if (!cache.TryGetValue(key, out methods))
            {
                methods = Array.FindAll(c.GetType().GetMethods(Flags), m => m.Name == method);
                cache[key] = methods;
            }
            foreach (MethodInfo m in methods)
            {
                ParameterInfo[] p = m.GetParameters();
                if (p.Length > (value == null ? 0 : 1))
                {
                    continue;
                }
                object[] args = null;
                try
                {
                    if (p.Length == 1)
                    {
                        Type type = p[0].ParameterType;
                        args = new object[] { value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture) };
                    }
                    m.Invoke(c, args);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException);
                }
                // An argument that its parameter cannot take: an error, as Unity logs it, and nothing is called.
                catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
                {
                    Debug.LogError("SendMessage " + method + ": " + e.Message);
                }
                return true;
            }
            return false;
        }

        static void Remove(Object o)
        {
            GameObject g = o as GameObject;
            if (g == null)
            {
                Component c = (Component)o;
                c.destroyed = true;
                c.gameObject.components.Remove(c);
                return;
            }
            foreach (Transform child in g.transform.children.ToArray())
            {
                Remove(child.gameObject);
            }
            g.transform.SetParent(null);
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
            objects.Remove(g);
        }
    }
}
