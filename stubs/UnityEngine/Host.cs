// Stand-in for the Unity player loop (not a Unity API): it holds the running scene and runs its
// frames in Unity's order (Awake, Start, FixedUpdate, Update, Invoke, coroutines, end of frame,
// Destroy), on scaled time. The example and the tests drive the game through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;

namespace UnityEngine
{
    public static class Host
    {
        /// <summary>
        /// While set, new objects are assets: prefabs, or a scene that Load starts.
        /// </summary>
        public static bool loading;
        public static readonly List<Exception> exceptions = new List<Exception>();
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Object> doomed = new List<Object>();
        static double now;
        static double fixedClock;
        static int frameCount;

        class Timer { public MonoBehaviour owner; public string method; public double due; public float rate; }
        class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public double due; public bool endOfFrame; }

        /// <summary>
        /// Starts a scene built while loading was set: its objects join the running scene and wake.
        /// </summary>
        public static void Load(params GameObject[] sceneRoots)
        {
            loading = false;
            foreach (GameObject root in sceneRoots)
            {
                foreach (GameObject go in Tree(root, false))
                    go.asset = false;
                roots.Add(root);
            }
            foreach (GameObject root in sceneRoots)
                Awaken(root);
        }

        /// <summary>
        /// Runs one frame of Time.fixedDeltaTime real seconds.
        /// </summary>
        public static void Frame()
        {
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            now += Time.deltaTime;
            fixedClock += Time.deltaTime;
            Call("Start");
            for (; fixedClock >= Time.fixedDeltaTime - 1e-4; fixedClock -= Time.fixedDeltaTime)
                Call("FixedUpdate");
            Call("Update");
            for (Timer t; (t = timers.Where(x => x.due <= now + 1e-4).OrderBy(x => x.due).FirstOrDefault()) != null; )
            {
                if (t.rate > 0)
                    t.due += t.rate;
                else
                    timers.Remove(t);
                if (t.owner)
                    Send(t.owner, t.method, null);
            }
            timers.RemoveAll(x => !x.owner);
            Resume(false);
            Resume(true);
            while (doomed.Count > 0)
            {
                Object o = doomed[0];
                doomed.RemoveAt(0);
                Kill(o);
            }
            frameCount++;
        }

        /// <summary>
        /// Runs the frames of the given real seconds.
        /// </summary>
        public static void Run(float seconds)
        {
            for (int i = Mathf.RoundToInt(seconds / Time.fixedDeltaTime); i > 0; i--)
                Frame();
        }

        /// <summary>
        /// Ends the running game as a quit would, without its callbacks, so that a new one can start.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject go in Scene(false))
            {
                go.destroyed = true;
                go.components.ForEach(c => c.destroyed = true);
            }
            roots.Clear();
            timers.Clear();
            routines.Clear();
            doomed.Clear();
            exceptions.Clear();
            now = fixedClock = 0;
            Time.timeScale = 1;
            AudioListener.volume = 1;
            PlayerPrefs.Reload();
            Unibiller.Reset();
            RewardBasedVideoAd.Reset();
        }

        internal static List<GameObject> Scene(bool activeOnly)
        {
            return roots.ToList().SelectMany(r => Tree(r, activeOnly)).ToList();
        }

        /// <summary>
        /// The object and those under it, depth first; only the active ones if asked.
        /// </summary>
        public static IEnumerable<GameObject> Tree(GameObject go, bool activeOnly)
        {
            if (activeOnly && !go.activeSelf)
                return Enumerable.Empty<GameObject>();
            return new[] { go }.Concat(go.transform.children.ToList().SelectMany(t => Tree(t.gameObject, activeOnly)));
        }

        internal static void Awaken(GameObject root)
        {
            foreach (GameObject go in Tree(root, true).ToList())
                foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList())
                    if (!mb.awakened && go.activeInHierarchy)
                    {
                        mb.awakened = true;
                        Send(mb, "Awake", null);
                    }
        }

        static void Call(string method)
        {
            bool starting = method == "Start";
            foreach (MonoBehaviour mb in Scene(true).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList())
            {
                if (!mb || !mb.enabled || !mb.gameObject.activeInHierarchy || mb.started == starting)
                    continue;
                mb.started = true;
                Send(mb, method, null);
            }
        }

        internal static void Destroy(Object obj)
        {
            doomed.Add(obj);
        }

        static void Kill(Object o)
        {
            if (!o)
                return;
            GameObject go = o as GameObject;
            Component c = o as Component;
            if (go != null)
            {
                foreach (Transform child in go.transform)
                    Kill(child.gameObject);
                go.components.ToList().ForEach(Kill);
                go.transform.parent = null;
                roots.Remove(go);
            }
            else if (c != null)
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb != null && mb.awakened)
                    Send(mb, "OnDestroy", null);
                c.gameObject.components.Remove(c);
            }
            o.destroyed = true;
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time, float rate)
        {
            timers.Add(new Timer { owner = owner, method = method, due = now + time, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            timers.RemoveAll(t => t.owner == owner && t.method == method);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
            return new Coroutine();
        }

        // A coroutine ends when its object is deactivated.
        internal static void StopCoroutines()
        {
            routines.RemoveAll(r => !r.owner || !r.owner.gameObject.activeInHierarchy);
        }

        static void Step(Routine r)
        {
            if (!r.body.MoveNext())
            {
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.body.Current as WaitForSeconds;
            r.endOfFrame = r.body.Current is WaitForEndOfFrame;
            r.frame = r.endOfFrame ? frameCount : frameCount + 1;
            r.due = wait != null ? now + wait.seconds : now;
        }

        static void Resume(bool endOfFrame)
        {
            StopCoroutines();
            foreach (Routine r in routines.ToList())
                if (r.endOfFrame == endOfFrame && frameCount >= r.frame && now >= r.due - 1e-4 && routines.Contains(r))
                    Step(r);
        }

        /// <summary>
        /// Calls the named method, public or not, on the component: with the value where the method
        /// takes one, else without. An exception in it is logged, as Unity does, and the frame goes on.
        /// </summary>
        internal static void Send(Component target, string method, object value)
        {
            List<MethodInfo> found = new List<MethodInfo>();
            for (Type t = target.GetType(); t != null; t = t.BaseType)
                found.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == method));
            MethodInfo call = found.FirstOrDefault(m => m.GetParameters().Length == 1 && value != null && m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
                ?? found.FirstOrDefault(m => m.GetParameters().Length == 0);
            if (call == null)
                return;
            try
            {
                call.Invoke(target, call.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
        }
    }
}
