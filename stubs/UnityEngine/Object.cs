// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform, RectTransform) with a headless frame loop, EngineLoop,
// that the example and the tests drive. Lifecycle methods are found by reflection, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool m_destroyed;

        /// <summary>
        /// Destruction happens at once here; Unity delays it until after the current Update loop.
        /// </summary>
        public static void Destroy(Object p_object)
        {
            if (p_object is GameObject go) go.destroy();
            else if (p_object is Component c) c.gameObject.removeComponent(c);
        }

        static bool isNull(Object p_object) => p_object is null || p_object.m_destroyed;
        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (isNull(a) && isNull(b));
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object other && this == other;
        public override int GetHashCode() => base.GetHashCode();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool m_active = true;
        public int layer;
        public Transform transform { get; }

        public GameObject(string p_name = "GameObject")
        {
            name = p_name;
            // Every object gets a RectTransform here, so a cast to RectTransform never gives null;
            // a new GameObject in Unity has a plain Transform.
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            EngineLoop.s_objects.Add(this);
        }

        public bool activeSelf => m_active;
        public bool activeInHierarchy => m_active && !m_destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public bool active { get => m_active; set => SetActive(value); }

        public void SetActive(bool p_value)
        {
            bool was = activeInHierarchy;
            m_active = p_value;
            if (was != activeInHierarchy) activate(activeInHierarchy);
        }

        internal void activate(bool p_on)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                if (p_on) behaviour.wake();
                else behaviour.stopAllCoroutines();
                if (behaviour.enabled) behaviour.call(p_on ? "OnEnable" : "OnDisable");
            }
            foreach (Transform child in transform.children.ToList())
            {
                if (child.gameObject.m_active) child.gameObject.activate(p_on);
            }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy)
            {
                behaviour.wake();
                behaviour.call("OnEnable");
            }
            return component;
        }

        internal void removeComponent(Component p_component)
        {
            if (p_component is MonoBehaviour behaviour && behaviour.isActiveAndEnabled) behaviour.call("OnDisable");
            components.Remove(p_component);
            p_component.m_destroyed = true;
        }

        /// <summary>
        /// No OnDestroy is sent here or in removeComponent; Unity sends it to each destroyed
        /// behaviour.
        /// </summary>
        internal void destroy()
        {
            if (m_destroyed) return;
            if (activeInHierarchy) activate(false);
            m_destroyed = true;
            foreach (Transform child in transform.children.ToList()) child.gameObject.destroy();
            transform.SetParent(null);
            foreach (Component component in components) component.m_destroyed = true;
            EngineLoop.s_objects.Remove(this);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            List<T> found = new List<T>();
            collect(found, includeInactive);
            return found.ToArray();
        }

        void collect<T>(List<T> p_found, bool p_includeInactive)
        {
            if (!p_includeInactive && !activeInHierarchy) return;
            p_found.AddRange(components.OfType<T>());
            foreach (Transform child in transform.children) child.gameObject.collect(p_found, p_includeInactive);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
    }

    public class Behaviour : Component
    {
        bool m_enabled = true;
        public bool isActiveAndEnabled => m_enabled && !m_destroyed && gameObject.activeInHierarchy;

        public bool enabled
        {
            get => m_enabled;
            set
            {
                if (m_enabled == value) return;
                m_enabled = value;
                if (this is MonoBehaviour behaviour && gameObject.activeInHierarchy) behaviour.call(value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class Coroutine
    {
        internal string name;
        internal IEnumerator routine;
        internal float wait;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float p_seconds) { seconds = p_seconds; }
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();
        readonly List<Coroutine> m_coroutines = new List<Coroutine>();
        bool m_awoken;
        internal bool m_started;

        static MethodInfo find(Type p_type, string p_name)
        {
            if (!s_methods.TryGetValue((p_type, p_name), out MethodInfo method))
            {
                for (Type type = p_type; method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    method = type.GetMethod(p_name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                s_methods[(p_type, p_name)] = method;
            }
            return method;
        }

        internal object call(string p_name)
        {
            try { return find(GetType(), p_name)?.Invoke(this, null); }
            catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Throw(e.InnerException); throw; }
        }

        internal void wake()
        {
            if (m_awoken) return;
            m_awoken = true;
            call("Awake");
        }

        public Coroutine StartCoroutine(IEnumerator p_routine) => start(p_routine, null);
        public Coroutine StartCoroutine(string p_methodName) => start((IEnumerator)call(p_methodName), p_methodName);
        public void StopCoroutine(string p_methodName) => m_coroutines.RemoveAll(c => c.name == p_methodName);
        internal void stopAllCoroutines() => m_coroutines.Clear();

        Coroutine start(IEnumerator p_routine, string p_name)
        {
            Coroutine coroutine = new Coroutine { name = p_name, routine = p_routine };
            m_coroutines.Add(coroutine);
            resume(coroutine);
            return coroutine;
        }

        void resume(Coroutine p_coroutine)
        {
            if (p_coroutine.routine.MoveNext())
            {
                // Only WaitForSeconds is honoured: null or any other yielded value, a nested
                // coroutine included, waits one frame, whereas Unity waits for a yielded coroutine
                // to finish.
                p_coroutine.wait = (p_coroutine.routine.Current as WaitForSeconds)?.seconds ?? 0;
                p_coroutine.frame = EngineLoop.frameCount;
            }
            else m_coroutines.Remove(p_coroutine);
        }

        internal void advanceCoroutines(float p_deltaTime)
        {
            foreach (Coroutine coroutine in m_coroutines.ToList())
            {
                if (!m_coroutines.Contains(coroutine) || coroutine.frame == EngineLoop.frameCount) continue;
                coroutine.wait -= p_deltaTime;
                if (coroutine.wait <= 0) resume(coroutine);
            }
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// Only a world position with no local one: moving a parent leaves its children in place,
        /// unlike Unity.
        /// </summary>
        public Vector3 position;
        Transform m_parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent { get => m_parent; set => SetParent(value); }

        public void SetParent(Transform p_parent)
        {
            bool was = gameObject.activeInHierarchy;
            m_parent?.children.Remove(this);
            m_parent = p_parent;
            m_parent?.children.Add(this);
            if (was != gameObject.activeInHierarchy) gameObject.activate(!was);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition;
        public Vector2 sizeDelta;
    }

    /// <summary>Stand-in only: the engine's player loop, run one frame at a time.</summary>
    public static class EngineLoop
    {
        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        public static int frameCount;

        /// <summary>
        /// Runs Start, Update and coroutines only; FixedUpdate and LateUpdate, which Unity also
        /// calls, never run here.
        /// </summary>
        public static void Step(float p_deltaTime)
        {
            Time.deltaTime = p_deltaTime;
            frameCount++;
            List<MonoBehaviour> behaviours = s_objects.SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.isActiveAndEnabled && !behaviour.m_started)
                {
                    behaviour.m_started = true;
                    // A Start written as an IEnumerator is invoked but its iterator is dropped, so
                    // its body never runs; Unity runs it as a coroutine.
                    behaviour.call("Start");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.isActiveAndEnabled && behaviour.m_started) behaviour.call("Update");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                // A disabled behaviour's coroutines pause here; in Unity they keep running until
                // the object is deactivated or destroyed.
                if (behaviour.isActiveAndEnabled) behaviour.advanceCoroutines(p_deltaTime);
            }
        }

        /// <summary>Destroys every object, as loading an empty scene would.</summary>
        public static void Clear()
        {
            foreach (GameObject go in s_objects.ToList()) go.destroy();
        }
    }
}
