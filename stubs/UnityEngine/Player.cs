// Stand-in for the Unity player's frame loop (not Unity itself): the scene's root objects, Start/Update,
// coroutines, delayed destruction and scene loading. A host program calls Player.Frame() every frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Player
    {
        /// <summary>Declares a scene by name: builds its objects. Set by the host.</summary>
        public static Action<string> SceneBuilder;

        /// <summary>Called once a frame after the behaviours' Update (the tween stand-ins advance here).</summary>
        public static event Action OnFrame;

        /// <summary>Called when a scene is about to be unloaded (the host prints its last screen).</summary>
        public static event Action SceneUnloading;

        /// <summary>Exceptions the scripts threw, as Unity logs and then goes on.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        public static string SceneName { get; private set; }
        public static bool QuitRequested { get; set; }

        internal static readonly List<Transform> Roots = new List<Transform>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<float, Object>> destroyQueue = new List<KeyValuePair<float, Object>>();
        static string pendingScene;

        public static IEnumerable<GameObject> RootObjects { get { return Roots.Where(r => r).Select(r => r.gameObject).ToList(); } }

        internal static Transform Create(string name, Transform parent)
        {
            var go = new GameObject(name, parent == null);
            if (parent != null) { go.transform.SetParent(parent, false); }
            return go.transform;
        }

        internal static void Register(MonoBehaviour mb)
        {
            behaviours.Add(mb);
            mb.Send("Awake");
        }

        /// <summary>Loads a scene at once (the host's start and tests): clears the current one and builds the named one.</summary>
        public static void LoadScene(string name)
        {
            if (SceneUnloading != null) { SceneUnloading(); }
            foreach (var r in Roots.ToList()) { r.gameObject.DestroyNow(); }
            Roots.Clear();
            behaviours.Clear();
            coroutines.Clear();
            destroyQueue.Clear();
            SceneName = name;
            pendingScene = null;
            if (SceneBuilder != null) { SceneBuilder(name); }
        }

        internal static void RequestScene(string name) { pendingScene = name; }

        internal static void Destroy(Object obj, float delay)
        {
            destroyQueue.Add(new KeyValuePair<float, Object>(Time.time + delay, obj));
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            coroutines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutines(Predicate<Coroutine> match) { coroutines.RemoveAll(match); }

        static void Step(Coroutine c)
        {
            bool more;
            try {
                more = c.routine.MoveNext();
            } catch (Exception e) {
                Debug.LogException(e);
                more = false;
            }
            if (!more) { coroutines.Remove(c); return; }
            c.waiting = c.routine.Current;
            if (c.waiting is WaitForSeconds w) { c.wakeTime = Time.time + w.seconds; }
        }

        static bool Alive(MonoBehaviour mb) { return mb && mb.gameObject && mb.gameObject.activeInHierarchy; }

        /// <summary>Runs one frame of deltaTime seconds (unscaled): Start, Update, coroutines, end of frame.</summary>
        public static void Frame(float deltaTime)
        {
            Time.unscaled = deltaTime;
            Time.time += deltaTime * Time.timeScale;
            foreach (var mb in behaviours.ToList()) {
                if (!mb.started && mb.enabled && Alive(mb)) { mb.started = true; mb.Send("Start"); }
            }
            foreach (var mb in behaviours.ToList()) {
                if (mb.started && mb.enabled && Alive(mb)) { mb.Send("Update"); }
            }
            foreach (var c in coroutines.ToList()) {
                if (!coroutines.Contains(c)) { continue; }
                if (!Alive(c.owner)) { coroutines.Remove(c); continue; }
                if (c.waiting is WaitForEndOfFrame) { continue; }
                if (c.waiting is WWW www && !www.isDone) { continue; }
                if (c.waiting is WaitForSeconds && Time.time < c.wakeTime) { continue; }
                Step(c);
            }
            if (OnFrame != null) { OnFrame(); }
            foreach (var c in coroutines.Where(c => c.waiting is WaitForEndOfFrame).ToList()) { Step(c); }
            Input.EndFrame();
            foreach (var d in destroyQueue.Where(d => d.Key <= Time.time).ToList()) {
                destroyQueue.Remove(d);
                if (d.Value) { d.Value.DestroyNow(); }
            }
            behaviours.RemoveAll(mb => !mb);
            if (pendingScene != null) { LoadScene(pendingScene); }
        }

        /// <summary>Sends a message (OnApplicationQuit, OnApplicationPause) to every behaviour that declares it.</summary>
        public static void SendToAll(string message, params object[] args)
        {
            foreach (var mb in behaviours.ToList()) {
                if (mb && mb.Has(message)) { mb.Send(message, args); }
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The current scene's objects are destroyed at the end of the frame and the named scene is built.</summary>
        public static void LoadScene(string sceneName) { Player.RequestScene(sceneName); }
    }
}
