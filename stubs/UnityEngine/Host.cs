// Stand-in for the Unity engine: the host side. It runs the player loop that the engine would run
// and lets the example and the tests press, move and release the pointer. The screen point (0, 0)
// is the centre of the camera's view, and 100 screen pixels make one world unit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public double due;
            public int frame;
        }

        class Call
        {
            public MonoBehaviour owner;
            public string method;
            public double due;
            public float repeat;
        }

        const double Early = 1e-4;
        const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Call> calls = new List<Call>();
        static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static GameObject pressed;

        /// <summary>The last address that Application.OpenURL opened.</summary>
        public static string openedURL;

        /// <summary>
        /// One frame: time, mouse messages, Awake and Start, Update, coroutines and invokes, trigger
        /// contacts, then pending destroys and a pending level load.
        /// </summary>
        public static void Frame()
        {
            Time.frameCount++;
            Time.deltaTime = FrameTime;
            Time.now += FrameTime;
            SendMouse();
            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.started))
            {
                if (b.enabled && Live(b))
                {
                    Send(b, "Update");
                }
            }
            RunRoutines();
            RunCalls();
            Physics2D.Contacts();
            foreach (var d in destroys.Where(d => Time.now >= d.due - Early).ToList())
            {
                destroys.Remove(d);
                Kill(d.obj);
            }
            if (SceneManager.pending != null)
            {
                objects.Where(g => g.transform.parent is null && !g.keepOnLoad).ToList().ForEach(Kill);
                SceneManager.loaded = SceneManager.pending;
                SceneManager.pending = null;
            }
        }

        /// <summary>Runs frames for the given span of seconds.</summary>
        public static void Run(float seconds)
        {
            double end = Time.now + seconds;
            while (Time.now < end - Early)
            {
                Frame();
            }
        }

        /// <summary>Presses the pointer at a screen point and runs the frame of the press.</summary>
        public static void Press(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y);
            Input.held = Input.down = true;
            Frame();
            Input.down = false;
        }

        /// <summary>Moves the pointer, held or not, and runs a frame.</summary>
        public static void Move(float x, float y)
        {
            Input.mousePosition = new Vector3(x, y);
            Frame();
        }

        /// <summary>Releases the pointer and runs the frame of the release.</summary>
        public static void Release()
        {
            Input.held = false;
            Frame();
        }

        public static void Tap(float x, float y)
        {
            Press(x, y);
            Release();
        }

        /// <summary>Clears every object, timer, input and saved value, and sets the time back to 0.</summary>
        public static void Reset()
        {
            objects.ToList().ForEach(Kill);
            routines.Clear();
            calls.Clear();
            destroys.Clear();
            Physics2D.touching.Clear();
            pressed = null;
            Input.mousePosition = default;
            Input.held = Input.down = false;
            Time.now = 0;
            SceneManager.pending = null;
            SceneManager.loaded = "";
            PlayerPrefs.DeleteAll();
            openedURL = null;
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();

        static bool Live(Component c) => !c.destroyed && c.gameObject.activeInHierarchy;

        static void SendMouse()
        {
            if (Input.down)
            {
                pressed = Physics2D.GetRayIntersection(Camera.main.ScreenPointToRay(Input.mousePosition), Mathf.Infinity).collider?.gameObject;
                SendAll(pressed, "OnMouseDown");
            }
            else if (Input.held)
            {
                SendAll(pressed, "OnMouseDrag");
            }
            else
            {
                SendAll(pressed, "OnMouseUp");
                pressed = null;
            }
        }

        /// <summary>Sends a message to the enabled behaviours of an active object.</summary>
        internal static void SendAll(GameObject target, string method, params object[] args)
        {
            if (target != null && target.activeInHierarchy)
            {
                foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
                {
                    if (b.enabled && !b.destroyed)
                    {
                        Send(b, method, args);
                    }
                }
            }
        }

        static void Send(MonoBehaviour b, string method, params object[] args)
        {
            var key = (b.GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                methods[key] = m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            m?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args.Length == 0 ? null : args, null);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Step(new Routine { owner = owner, steps = steps });
            return new Coroutine();
        }

        /// <summary>Runs a coroutine to its next yield: null waits a frame, WaitForSeconds its time.</summary>
        static void Step(Routine routine)
        {
            if (routine.steps.MoveNext())
            {
                routine.due = Time.now + ((routine.steps.Current as WaitForSeconds)?.seconds ?? 0);
                routine.frame = Time.frameCount;
                routines.Add(routine);
            }
        }

        /// <summary>A coroutine stops when its object is destroyed or no longer active, even in its own step.</summary>
        static void RunRoutines()
        {
            foreach (Routine routine in routines.ToList())
            {
                if (routine.frame != Time.frameCount && Time.now >= routine.due - Early)
                {
                    routines.Remove(routine);
                    if (Live(routine.owner))
                    {
                        Step(routine);
                    }
                }
            }
        }

        internal static void StopRoutines() => routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);

        internal static void Invoke(MonoBehaviour owner, string method, float time, float repeat) =>
            calls.Add(new Call { owner = owner, method = method, due = Time.now + time, repeat = repeat });

        /// <summary>Invokes go on while their behaviour is disabled, until it is destroyed.</summary>
        static void RunCalls()
        {
            foreach (Call call in calls.ToList())
            {
                if (call.owner.destroyed)
                {
                    calls.Remove(call);
                }
                else if (Time.now >= call.due - Early)
                {
                    if (call.repeat > 0)
                    {
                        call.due += call.repeat;
                    }
                    else
                    {
                        calls.Remove(call);
                    }
                    Send(call.owner, call.method);
                }
            }
        }

        internal static void Destroy(Object obj, float t) => destroys.Add((obj, Time.now + t));

        /// <summary>Destroys at once; a game object takes its components and children with it.</summary>
        static void Kill(Object obj)
        {
            if (obj is null || obj.destroyed)
            {
                return;
            }
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                objects.Remove(g);
                g.transform.parent?.children.Remove(g.transform);
                g.components.ForEach(c => c.destroyed = true);
                g.transform.children.ToList().ForEach(child => Kill(child.gameObject));
            }
            else if (obj is Component c)
            {
                c.gameObject.components.Remove(c);
            }
        }

        /// <summary>Copies a game object with its components and children, none of them started.</summary>
        internal static GameObject Clone(GameObject original)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.eulerAngles = original.transform.eulerAngles;
            foreach (Component c in original.components.Where(c => c is not Transform))
            {
                var component = (Component)c.Copy();
                component.gameObject = copy;
                if (component is MonoBehaviour b)
                {
                    b.awoken = b.started = false;
                }
                copy.components.Add(component);
            }
            foreach (Transform child in original.transform.children)
            {
                Clone(child.gameObject).transform.SetParent(copy.transform, false);
            }
            return copy;
        }
    }
}
