// Stand-in for the Unity player loop, the host's part of the engine. Time is simulated, not the wall
// clock: one frame is 0.02 s, and in it FixedUpdate runs once, then Update, due Invoke calls,
// LateUpdate, then pending destroys and a pending scene load. The start (example/) and the tests
// drive the game through it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;
        public static float time => frame * FrameTime;
        public static bool quit;
        static int frame;
        internal static bool loading;
        internal static string pendingScene;
        static readonly List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
        static readonly List<(float due, Object target)> destroys = new List<(float, Object)>();

        /// <summary>Starts the app afresh: clears the engine's state and loads the first scene.</summary>
        public static void Boot()
        {
            frame = 0;
            quit = false;
            invokes.Clear();
            destroys.Clear();
            Input.down.Clear();
            pendingScene = null;
            Load("LogoScreen1");
        }

        /// <summary>The host presses a key: GetKeyDown sees it in the next frame.</summary>
        public static void Press(KeyCode key) => Input.down.Add(key);

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / FrameTime); i++) Frame();
        }

        /// <summary>
        /// Only Awake, Start, FixedUpdate, Update, LateUpdate and invoked methods are ever run; the
        /// OnEnable, OnDisable and OnDestroy messages that Unity sends never run here.
        /// </summary>
        public static void Frame()
        {
            frame++;
            foreach (var behaviour in Live()) Start(behaviour);
            Call("FixedUpdate");
            Call("Update");
            for (var next = NextInvoke(); next.target != null; next = NextInvoke())
            {
                invokes.Remove(next);
                if (next.target) Run(next.target, next.method);
            }
            Call("LateUpdate");
            Input.down.Clear();
            foreach (var due in destroys.Where(d => d.due <= time + 1e-4f).ToList())
            {
                destroys.Remove(due);
                DestroyNow(due.target);
            }
            if (pendingScene != null)
            {
                var name = pendingScene;
                pendingScene = null;
                Load(name);
            }
        }

        static (float due, MonoBehaviour target, string method) NextInvoke() =>
            invokes.Where(i => i.due <= time + 1e-4f).OrderBy(i => i.due).FirstOrDefault();

        /// <summary>Clears the scene, builds the named one and runs Awake, then Start, on its scripts.</summary>
        static void Load(string name)
        {
            // Every root is destroyed, unlike Unity, where objects marked DontDestroyOnLoad
            // survive a scene load.
            foreach (var root in GameObject.roots.ToList()) DestroyNow(root);
            loading = true;
            Scenes.Build(name);
            loading = false;
            Console.WriteLine("Scene loaded: " + name);
            foreach (var root in GameObject.roots.ToList()) AwakeTree(root);
            foreach (var behaviour in Live()) Start(behaviour);
        }

        internal static void AwakeTree(GameObject root)
        {
            foreach (var go in root.Tree().Where(go => go.activeInHierarchy).ToList())
                foreach (var component in go.components.ToList()) Awake(component);
        }

        internal static void Awake(Component component)
        {
            if (component is MonoBehaviour behaviour && !behaviour.awoken)
            {
                behaviour.awoken = true;
                Run(behaviour, "Awake");
            }
        }

        static void Start(MonoBehaviour behaviour)
        {
            if (behaviour.started || !behaviour) return;
            behaviour.started = true;
            Run(behaviour, "Start");
        }

        static List<MonoBehaviour> Live() =>
            GameObject.SceneObjects().Where(go => go.activeInHierarchy).SelectMany(go => go.components).OfType<MonoBehaviour>().Where(b => b.enabled).ToList();

        static void Call(string method)
        {
            foreach (var behaviour in Live())
                if (behaviour && behaviour.gameObject.activeInHierarchy) Run(behaviour, method);
        }

        /// <summary>
        /// Unity runs a Start that returns IEnumerator as a coroutine; Run only invokes the method
        /// and drops its result, so such a body never runs here.
        /// </summary>
        static void Run(MonoBehaviour behaviour, string method)
        {
            for (var type = behaviour.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (info != null)
                {
                    try { info.Invoke(behaviour, null); }
                    catch (TargetInvocationException e) { throw e.InnerException; }
                    return;
                }
            }
        }

        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (; type != typeof(Object); type = type.BaseType)
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return field;
        }

        internal static void ScheduleInvoke(MonoBehaviour target, string method, float delay) => invokes.Add((time + delay, target, method));

        internal static void ScheduleDestroy(Object target, float delay) => destroys.Add((time + delay, target));

        static void DestroyNow(Object target)
        {
            if (target is GameObject go)
            {
                if (go.parent != null) go.parent.children.Remove(go);
                else GameObject.roots.Remove(go);
                foreach (var part in go.Tree())
                {
                    part.destroyed = true;
                    part.components.ForEach(c => c.destroyed = true);
                }
            }
            else
                target.destroyed = true;
        }
    }
}
