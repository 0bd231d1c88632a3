// Stand-in for the Unity engine's player loop (UnityEngine): the frame loop that calls the
// behaviours' messages, coroutines, Invokes, destroys and scene loads. The host (player/, tests)
// drives it frame by frame and sets the input.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Plays each frame in a set order: Start for behaviours not yet started, then FixedUpdate,
    /// Update, due coroutines, due Invokes and OnGUI, then queued destroys and a due scene load.
    /// Unlike Unity, every frame is a fixed 0.02 seconds of game time, and FixedUpdate runs exactly
    /// once per frame for each running behaviour rather than on its own fixed step.
    /// </summary>
    public static class Host
    {
        internal const float FrameTime = 0.02f;

        internal class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public int dueFrame;
        }

        class Messages
        {
            public MethodInfo Start, FixedUpdate, Update, OnGUI;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<Type, Messages> messages = new Dictionary<Type, Messages>();
        static readonly Dictionary<(Type, string), MethodInfo> invokeMethods = new Dictionary<(Type, string), MethodInfo>();

        static string pendingScene;
        static int pendingSceneFrame;
        static AsyncOperation pendingOperation;

        internal static bool pointerHeld, pointerHeldBefore;
        internal static Vector3 pointerPosition;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysNextFrame = new HashSet<KeyCode>();

        /// <summary>Frames played so far; frame f spans game time (f-1)*0.02 to f*0.02.</summary>
        internal static int frameCount { get; private set; }

        /// <summary>Frames from now until s seconds of game time have passed.</summary>
        internal static int Frames(float seconds)
        {
            return (int)Math.Ceiling(seconds / FrameTime - 1e-4);
        }

        /// <summary>Holds or lets go of the pointer (mouse button or touch 0) from the next frame on.</summary>
        public static void SetPointer(bool held, Vector2 position)
        {
            pointerHeld = held;
            pointerPosition = new Vector3(position.x, position.y, 0f);
        }

        /// <summary>The key reads as pressed during the next frame only.</summary>
        public static void PressKey(KeyCode key)
        {
            keysNextFrame.Add(key);
        }

        /// <summary>Plays whole frames for the given game time, or until the game quits.</summary>
        public static void Play(float seconds)
        {
            for (int i = Frames(seconds); i > 0 && !Application.hasQuit; i--) Frame();
        }

        /// <summary>One frame of the player loop.</summary>
        public static void Frame()
        {
            frameCount++;
            keysDown.Clear();
            keysDown.UnionWith(keysNextFrame);
            keysNextFrame.Clear();

            for (int i = 0; i < behaviours.Count; i++)
            {
                Behaviour b = behaviours[i];
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Call(b, MessagesOf(b).Start);
                }
            }
            int count = behaviours.Count;
            CallAll(count, m => m.FixedUpdate);
            CallAll(count, m => m.Update);

            foreach (Coroutine co in coroutines.ToArray())
            {
                if (!co.owner) { coroutines.Remove(co); continue; }
                if (frameCount < co.resumeFrame || (co.waitFor != null && !co.waitFor.isDone)) continue;
                if (!Step(co)) coroutines.Remove(co);
            }
            foreach (Invocation inv in invokes.ToArray())
            {
                if (inv.dueFrame > frameCount) continue;
                invokes.Remove(inv);
                if (inv.owner) Call(inv.owner, InvokeMethod(inv.owner.GetType(), inv.method));
            }
            // OnGUI runs once per frame here, while Unity may call it several times per frame,
            // once per GUI event.
            CallAll(count, m => m.OnGUI);

            DestroyQueued();
            if (pendingScene != null && frameCount >= pendingSceneFrame)
            {
                string scene = pendingScene;
                pendingScene = null;
                LoadNow(scene);
                pendingOperation.isDone = true;
            }
            pointerHeldBefore = pointerHeld;
        }

        /// <summary>Destroys every object, persistent ones too, and forgets all pending work.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) DestroyNow(go);
            objects.Clear();
            behaviours.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            invokes.Clear();
            pendingScene = null;
            frameCount = 0;
            pointerHeld = pointerHeldBefore = false;
            keysNextFrame.Clear();
            keysDown.Clear();
            Application.hasQuit = false;
        }

        internal static AsyncOperation RequestLoad(string scene)
        {
            pendingScene = scene;
            pendingSceneFrame = frameCount + Frames(1f) - 1;
            pendingOperation = new AsyncOperation();
            return pendingOperation;
        }

        /// <summary>Destroys every object of the scene before, but the persistent ones, and builds the new scene.</summary>
        internal static void LoadNow(string scene)
        {
            foreach (GameObject go in objects.ToArray())
                if (!go.persistent && go.transform.parent == null) destroyQueue.Add(go);
            DestroyQueued();
            scenes[scene]();
        }

        /// <summary>Moves a coroutine to its next yield; false when it has ended.</summary>
        internal static bool Step(Coroutine co)
        {
            bool more;
            try
            {
                more = co.routine.MoveNext();
            }
            catch (Exception e)
            {
                Debug.Log("Exception in coroutine of " + co.owner.GetType().Name + ": " + e);
                return false;
            }
            if (!more) return false;
            object current = co.routine.Current;
            co.waitFor = current as AsyncOperation;
            co.resumeFrame = frameCount + (current is WaitForSeconds w ? Frames(w.seconds) : 1);
            return true;
        }

        /// <summary>The message of the first count behaviours that have started and run.</summary>
        static void CallAll(int count, Func<Messages, MethodInfo> message)
        {
            for (int i = 0; i < count; i++)
                if (behaviours[i].started && Runs(behaviours[i])) Call(behaviours[i], message(MessagesOf(behaviours[i])));
        }

        static bool Runs(Behaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        static void Call(Behaviour b, MethodInfo method)
        {
            if (method == null) return;
            try
            {
                method.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log("Exception in " + b.GetType().Name + "." + method.Name + ": " + e.InnerException);
            }
        }

        static Messages MessagesOf(Behaviour b)
        {
            Type type = b.GetType();
            if (!messages.TryGetValue(type, out Messages m))
            {
                m = new Messages
                {
                    Start = InvokeMethod(type, "Start"),
                    FixedUpdate = InvokeMethod(type, "FixedUpdate"),
                    Update = InvokeMethod(type, "Update"),
                    OnGUI = InvokeMethod(type, "OnGUI")
                };
                messages[type] = m;
            }
            return m;
        }

        /// <summary>A method without parameters found by name, whatever its access.</summary>
        static MethodInfo InvokeMethod(Type type, string name)
        {
            if (invokeMethods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            invokeMethods[(type, name)] = found;
            return found;
        }

        static void DestroyQueued()
        {
            if (destroyQueue.Count == 0) return;
            while (destroyQueue.Count > 0)
            {
                Object[] queued = destroyQueue.ToArray();
                destroyQueue.Clear();
                foreach (Object obj in queued)
                {
                    if (obj is GameObject go) DestroyNow(go);
                    else if (obj is Component c && !c.destroyed)
                    {
                        c.destroyed = true;
                        c.gameObject.components.Remove(c);
                    }
                }
            }
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
            invokes.RemoveAll(i => i.owner.destroyed);
            coroutines.RemoveAll(c => c.owner.destroyed);
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            go.transform.SetParent(null);
            DestroyTree(go);
        }

        static void DestroyTree(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            foreach (Transform child in go.transform.children) DestroyTree(child.gameObject);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The host registers each scene by name with the function that builds it.</summary>
        public static void AddScene(string sceneName, Action build)
        {
            Host.scenes[sceneName] = build;
        }

        /// <summary>Destroys the scene before and builds this one at once.</summary>
        public static void LoadScene(string sceneName)
        {
            // Unity instead finishes a LoadScene in the next frame.
            Host.LoadNow(sceneName);
        }
    }
}
