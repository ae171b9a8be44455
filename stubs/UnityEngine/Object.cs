// Part of the engine stand-in: engine objects, components and scripts (Object, Component, Behaviour, MonoBehaviour).
using System;
using System.Collections;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        static int lastId;
        int id = ++lastId;
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }
        public int GetInstanceID() => id;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        // a destroyed object compares equal to null and is false, as in the engine
        public static implicit operator bool(Object exists) => !(exists is null) && !exists.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            if (a is null) return b is null || b.destroyed;
            if (b is null) return a.destroyed;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj) { if (!(obj is null)) PlayerLoop.destroyQueue.Add(obj); }
        public static void DestroyObject(Object obj) => Destroy(obj);
        public static void DestroyImmediate(Object obj) { if (!(obj is null)) Scene.DestroyNow(obj); }
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.keep = true;
        }

        public static Object Instantiate(Object original)
        {
            if (original is null) throw new ArgumentException("The thing you want to instantiate is null.");
            if (original is GameObject g) return Scene.Clone(g, out _);
            if (original is Component c)
            {
                Scene.Clone(c.gameObject, out var map);
                return map[c];
            }
            Object copy = (Object)original.MemberwiseClone();
            copy.id = ++lastId;
            copy.name = original.name + "(Clone)";
            return copy;
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (Object o in Scene.Objects(type, false)) return o;
            return null;
        }
        public static Object[] FindSceneObjectsOfType(Type type) => Scene.Objects(type, false).ToArray();
        public static Object[] FindObjectsOfType(Type type) => FindSceneObjectsOfType(type);
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public override string name { get { return go?.name; } set { if (go != null) go.name = value; } }
        public Animation animation => GetComponent<Animation>();
        public Collider collider => GetComponent<Collider>();
        public Camera camera => GetComponent<Camera>();

        public T GetComponent<T>() where T : Component => go.GetComponent<T>();
        public Component GetComponent(Type type) => go.GetComponent(type);
        public Component GetComponent(string type) => go.GetComponent(type);
        public T GetComponentInChildren<T>() where T : Component => go.GetComponentInChildren<T>();
        public T[] GetComponents<T>() where T : Component => go.GetComponents<T>();
        public T[] GetComponentsInChildren<T>() where T : Component => go.GetComponentsInChildren<T>();
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component => go.GetComponentsInChildren<T>(includeInactive);
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => go.SendMessage(methodName, value, options);
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => go.BroadcastMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (this is MonoBehaviour mb && mb.awoken && go != null && go.activeInHierarchy)
                    Messages.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.Start(this, routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Messages.Find(GetType(), methodName, true);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { Messages.Arg(m, value) } : null);
            return PlayerLoop.Start(this, routine, methodName);
        }
        public void StopCoroutine(string methodName) => PlayerLoop.StopCoroutines(this, methodName);
        public void StopAllCoroutines() => PlayerLoop.StopCoroutines(this, null);

        /// <summary>
        /// An Invoke whose method name the script lacks just drops out of the queue when its time
        /// comes, and this stub logs nothing. Unity logs an error saying the method couldn't be
        /// called.
        /// </summary>
        public void Invoke(string methodName, float time) => PlayerLoop.invokes.Add(new PlayerLoop.Invocation { owner = this, method = methodName, at = Time.time + time });
        public void CancelInvoke(string methodName) => PlayerLoop.invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName);
        public void CancelInvoke() => PlayerLoop.invokes.RemoveAll(i => i.owner == (object)this);
        public bool IsInvoking(string methodName) => PlayerLoop.invokes.Exists(i => i.owner == (object)this && i.method == methodName);

        public static void print(object message) => Debug.Log(message);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) : this(requiredComponent, requiredComponent2) { m_Type2 = requiredComponent3; }
    }
    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
