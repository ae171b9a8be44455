// Part of the engine stand-in: GameObject and Transform (the hierarchy), plus copies, destruction and inspector wiring.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool template, keep, placeholder, placeholderInstance;
        // a prefab's view file (PATH.prefab): the inspector values of its scripts' fields, by script name
        internal System.Text.Json.JsonElement view;
        bool activeFlag = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool template)
        {
            this.name = name;
            this.template = template;
            var t = new Transform { go = this };
            comps.Add(t);
            if (!template) Scene.roots.Add(this);
        }

        public Transform transform => (Transform)comps[0];
        public GameObject gameObject => this;
        public Animation animation => GetComponent<Animation>();
        public Collider collider => GetComponent<Collider>();
        public int layer { get; set; }
        /// <summary>
        /// Any string and any int are accepted here, while Unity throws for a tag that is not
        /// defined and refuses a layer outside 0 to 31.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool activeSelf => activeFlag;
        public bool activeInHierarchy
        {
            get
            {
                if (!activeFlag || destroyed) return false;
                Transform p = transform.parentT;
                return p is null ? !template : p.go.activeInHierarchy;
            }
        }
        public bool active { get { return activeInHierarchy; } set { SetActive(value); } }
        public void SetActive(bool value) => Scene.ChangeActivation(this, () => activeFlag = value);
        public void SetActiveRecursively(bool state) => Scene.ChangeActivation(this, () => SetFlagDeep(this, state));
        static void SetFlagDeep(GameObject g, bool state)
        {
            g.activeFlag = state;
            foreach (Transform c in g.transform.children) SetFlagDeep(c.go, state);
        }
        internal void SetActiveFlagQuiet(bool value) => activeFlag = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType) => Add(componentType, true);
        public Component AddComponent(string className) => AddComponent(Scene.TypeByName(className));
        internal Component Add(Type t, bool wake)
        {
            if (t == null || !typeof(Component).IsAssignableFrom(t) || t.IsAbstract || t == typeof(Transform))
            {
                Debug.LogError("AddComponent failed: " + (t == null ? "type not found" : t.FullName));
                return null;
            }
            foreach (RequireComponent r in t.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type req in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (req != null && GetComponent(req) == null) Add(req, wake);
            var c = (Component)Activator.CreateInstance(t, true);
            c.go = this;
            comps.Add(c);
            if (wake) Scene.Wake(c);
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            // Unity's GetComponent returns null when the object has no such component.
            var c = (T)GetComponent(typeof(T));
            // an instance of a blank prefab placeholder answers for a script (or a model's Animation) it lacks with a blank one
            if (c == null && placeholderInstance && typeof(Behaviour).IsAssignableFrom(typeof(T)) && !typeof(T).IsAbstract)
            {
                int n = comps.Count;
                c = (T)Add(typeof(T), false);
                Scene.WireFrom(this, n, new HashSet<Type> { typeof(T) }, 0);
                Scene.WakeTree(this);
            }
            return c;
        }
        public Component GetComponent(Type type)
        {
            foreach (Component c in comps) if (type.IsInstanceOfType(c)) return c;
            return null;
        }
        public Component GetComponent(string type)
        {
            foreach (Component c in comps) if (c.GetType().Name == type || c.GetType().FullName == type) return c;
            return null;
        }
        public T[] GetComponents<T>() where T : Component
        {
            var list = new List<T>();
            foreach (Component c in comps) if (c is T t) list.Add(t);
            return list.ToArray();
        }
        // each object of the tree answers by its own active flag, as in the engine of the code's era (SetActiveRecursively):
        // a copy made under a hidden parent answers before the parent is shown
        public T GetComponentInChildren<T>() where T : Component
        {
            foreach (T t in Scene.InTree<T>(this, true)) if (t.go.activeSelf) return t;
            return null;
        }
        public T[] GetComponentsInChildren<T>() where T : Component => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) where T : Component => Scene.InTree<T>(this, includeInactive).ToArray();

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            if (activeInHierarchy)
                foreach (Component c in comps.ToArray())
                    if (c is MonoBehaviour mb && !mb.destroyed) received |= Messages.Call(mb, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName) => BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, object value) => BroadcastMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (MonoBehaviour mb in Scene.InTree<MonoBehaviour>(this, false))
                if (!mb.destroyed) received |= Messages.Call(mb, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }

        // an active object by name, or by path "a/b" ("/a/b": a is a root object)
        public static GameObject Find(string name)
        {
            string[] parts = name.TrimStart('/').Split('/');
            foreach (GameObject g in Scene.AllObjects(false))
            {
                if (g.name != parts[0] || (name.StartsWith("/") && g.transform.parentT != null)) continue;
                Transform t = parts.Length == 1 ? g.transform : g.transform.Find(string.Join("/", parts, 1, parts.Length - 1));
                if (t != null && t.go.activeInHierarchy) return t.go;
            }
            return null;
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        internal Transform() { }

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
            set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }
        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        internal Vector3 lossyScale => parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale);

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = localPosition + localRotation * Vector3.Scale(localScale, p);
            return parentT == null ? v : parentT.TransformPoint(v);
        }
        public Vector3 InverseTransformPoint(Vector3 position)
        {
            Vector3 v = (parentT == null ? position : parentT.InverseTransformPoint(position)) - localPosition;
            v = Quaternion.Inverse(localRotation) * v;
            return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        // setting the parent keeps the world position, rotation and scale, as the engine does
        public Transform parent
        {
            get { return parentT; }
            set
            {
                if (value == (object)parentT) return;
                for (Transform p = value; p != null; p = p.parentT) if (p == (object)this) return;
                Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
                Scene.ChangeActivation(go, () =>
                {
                    if (parentT != null) parentT.children.Remove(this); else Scene.roots.Remove(go);
                    parentT = value;
                    if (value != null) value.children.Add(this); else if (!go.template) Scene.roots.Add(go);
                });
                position = pos; rotation = rot;
                Vector3 ps = parentT == null ? Vector3.one : parentT.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
        }
        public Transform root => parentT == null ? this : parentT.root;
        public int childCount => children.Count;
        public int GetChildCount() => children.Count;
        public Transform GetChild(int index) => children[index];
        // a direct child by name, or a path "a/b" through children
        public Transform Find(string name)
        {
            Transform t = this;
            foreach (string part in name.Split('/'))
            {
                t = t.children.Find(c => c.go.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public Transform FindChild(string name) => Find(name);
        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        public void Rotate(Vector3 eulerAngles) => localRotation = localRotation * Quaternion.Euler(eulerAngles.x, eulerAngles.y, eulerAngles.z);
        public void Rotate(float xAngle, float yAngle, float zAngle) => Rotate(new Vector3(xAngle, yAngle, zAngle));
        public void Rotate(Vector3 axis, float angle) => localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            position = point + q * (position - point);
            rotation = q * rotation;
        }
    }

    // the scene: root objects, activation, destruction, copies and inspector wiring
    internal static class Scene
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly Assembly engine = typeof(Object).Assembly;

        internal static IEnumerable<GameObject> AllObjects(bool includeInactive)
        {
            foreach (GameObject r in roots.ToArray())
                foreach (GameObject g in Tree(r, includeInactive)) yield return g;
        }
        static IEnumerable<GameObject> Tree(GameObject g, bool includeInactive)
        {
            if (g.destroyed || (!includeInactive && !g.activeInHierarchy)) yield break;
            yield return g;
            foreach (Transform c in g.transform.children.ToArray())
                foreach (GameObject x in Tree(c.go, includeInactive)) yield return x;
        }
        internal static List<T> InTree<T>(GameObject g, bool includeInactive) where T : Component
        {
            var list = new List<T>();
            foreach (GameObject x in Tree(g, includeInactive || g.template))
                foreach (Component c in x.comps) if (c is T t) list.Add(t);
            return list;
        }
        internal static List<Object> Objects(Type type, bool includeInactive)
        {
            var list = new List<Object>();
            foreach (GameObject g in AllObjects(includeInactive))
            {
                if (type.IsInstanceOfType(g)) list.Add(g);
                foreach (Component c in g.comps) if (type.IsInstanceOfType(c) && !c.destroyed) list.Add(c);
            }
            return list;
        }

        internal static Type TypeByName(string name)
        {
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type t = a.GetType(name);
                if (t == null)
                    try { t = Array.Find(a.GetTypes(), x => x.Name == name); } catch (ReflectionTypeLoadException) { }
                if (t != null && typeof(Component).IsAssignableFrom(t)) return t;
            }
            return null;
        }

        // --- activation: Awake/OnEnable when an object becomes active, OnDisable when it stops being
        internal static void Wake(Component c)
        {
            if (c is MonoBehaviour mb && !mb.awoken && !mb.destroyed && mb.go.activeInHierarchy)
            {
                mb.awoken = true;
                Messages.Call(mb, "Awake");
                if (mb.enabledFlag && !mb.destroyed && mb.go.activeInHierarchy) Messages.Call(mb, "OnEnable");
            }
        }
        internal static void WakeTree(GameObject g)
        {
            foreach (GameObject x in Tree(g, false))
                foreach (Component c in x.comps.ToArray()) Wake(c);
        }
        internal static void ChangeActivation(GameObject g, Action change)
        {
            var before = new List<KeyValuePair<GameObject, bool>>();
            foreach (GameObject x in Tree(g, true)) before.Add(new KeyValuePair<GameObject, bool>(x, x.activeInHierarchy));
            change();
            foreach (var p in before)
            {
                bool now = p.Key.activeInHierarchy;
                if (now == p.Value) continue;
                foreach (Component c in p.Key.comps.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                    if (now) { if (!mb.awoken) Wake(mb); else if (mb.enabledFlag) Messages.Call(mb, "OnEnable"); }
                    else if (mb.awoken)
                    {
                        if (mb.enabledFlag) Messages.Call(mb, "OnDisable");
                        PlayerLoop.StopCoroutines(mb, null);
                    }
                }
            }
        }

        // --- destruction
        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g) DestroyObject(g);
            else if (o is Transform) Debug.LogError("Destroying the transform component is not allowed.");
            else if (o is Component c) { DestroyComponent(c); c.go?.comps.Remove(c); }
            else o.destroyed = true;
        }
        static void DestroyObject(GameObject g)
        {
            if (g.destroyed) return;
            foreach (Transform t in g.transform.children.ToArray()) DestroyObject(t.go);
            foreach (Component c in g.comps.ToArray()) DestroyComponent(c);
            Transform p = g.transform.parentT;
            if (!(p is null)) p.children.Remove(g.transform); else roots.Remove(g);
            g.destroyed = true;
        }
        static void DestroyComponent(Component c)
        {
            if (c.destroyed) return;
            if (c is MonoBehaviour mb && mb.awoken)
            {
                if (mb.enabledFlag && mb.go.activeInHierarchy) Messages.Call(mb, "OnDisable");
                Messages.Call(mb, "OnDestroy");
            }
            if (c is MonoBehaviour m2) { PlayerLoop.StopCoroutines(m2, null); PlayerLoop.invokes.RemoveAll(i => i.owner == (object)m2); }
            c.destroyed = true;
        }

        // --- Instantiate: a copy of the tree; the scripts' serialized fields copied, references into the tree remapped
        internal static GameObject Clone(GameObject src, out Dictionary<Object, Object> map)
        {
            map = new Dictionary<Object, Object>();
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CopyTree(src, null, map, pairs);
            copy.name = src.name + "(Clone)";
            copy.transform.localPosition = src.transform.position;
            copy.transform.localRotation = src.transform.rotation;
            copy.placeholderInstance = src.placeholder || src.placeholderInstance;
            copy.view = src.view;
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            foreach (Object o in map.Keys) if (o is GameObject g) ((GameObject)map[g]).template = false;
            roots.Add(copy);
            WakeTree(copy);
            return copy;
        }
        static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var g = new GameObject(src.name, true) { layer = src.layer, tag = src.tag };
            g.SetActiveFlagQuiet(src.activeSelf);
            Transform st = src.transform, t = g.transform;
            t.localPosition = st.localPosition; t.localRotation = st.localRotation; t.localScale = st.localScale;
            if (parent != null) { t.parentT = parent; parent.children.Add(t); }
            map[src] = g; map[st] = t;
            foreach (Component c in src.comps)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g; g.comps.Add(n);
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform ch in st.children) CopyTree(ch.go, t, map, pairs);
            return g;
        }
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            if (src is Behaviour b) ((Behaviour)dst).enabledFlag = b.enabledFlag;
            for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (t.Assembly == engine ? !f.FieldType.IsClass || f.FieldType == typeof(string) || f.FieldType.IsArray || typeof(Object).IsAssignableFrom(f.FieldType) : Serialized(f)) f.SetValue(dst, Remap(f.GetValue(src), map));
        }
        // what the engine serializes: public or [SerializeField] fields (and here public auto-properties)
        static bool Serialized(FieldInfo f)
        {
            if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) return false;
            if (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) return true;
            if (!f.Name.StartsWith("<")) return false;
            PropertyInfo p = f.DeclaringType.GetProperty(f.Name.Substring(1, f.Name.IndexOf('>') - 1), BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly);
            return p != null;
        }
        static object Remap(object v, Dictionary<Object, Object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out Object n) ? n : o;
            if (v is Array a)
            {
                var copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                var copy = (IList)Activator.CreateInstance(v.GetType());
                foreach (object x in l) copy.Add(Remap(x, map));
                return copy;
            }
            // Any other value, such as an instance of a serializable class or a Dictionary, is
            // shared by the source and the copy. Unity's Instantiate gives the copy its own
            // serializable class instances and does not copy Dictionary fields.
            return v;
        }

        // --- inspector wiring: a script made by the stand-in gets blank objects in its null serialized fields, and the
        // values its view gives (a game script's or an NGUI script's); a string given for an object field is the path
        // of an object of the same prefab from its root ("" the root), resolved once the whole prefab is made
        static bool IsGameType(Type t) => t.Assembly != engine && t.Assembly.GetName().Name != "NGUI";
        static readonly List<Action> paths = new List<Action>();
        internal static void WireFrom(GameObject g, int first, HashSet<Type> chain, int depth)
        {
            for (int i = first; i < g.comps.Count; i++) Wire(g.comps[i], chain, depth);
            if (depth > 0) return;
            foreach (Action resolve in paths.ToArray()) resolve();
            paths.Clear();
        }
        /// <summary>
        /// In Unity an object reference field with nothing assigned stays null. Here a game
        /// script's null object field gets a blank object, or one of that type found in the prefab
        /// or scene. Null strings become "" and null arrays or lists become empty ones, as Unity's
        /// deserializer also leaves them.
        /// </summary>
        static void Wire(Component c, HashSet<Type> chain, int depth)
        {
            for (Type t = c.GetType(); t != null && t.Assembly != engine; t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
                    Type ft = f.FieldType;
                    if (View(c.go, c.GetType().Name, f.Name, out System.Text.Json.JsonElement v))
                    {
                        if (v.ValueKind == System.Text.Json.JsonValueKind.Null) continue;   // left empty in the prefab (set by the code)
                        bool list = ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>);   // a List field is serialized as an array is
                        if (!ft.IsArray && !list) { f.SetValue(c, Value(v, ft, f.Name, c, chain, depth, x => f.SetValue(c, x))); continue; }
                        Type et = ft.IsArray ? ft.GetElementType() : ft.GetGenericArguments()[0];
                        // an array of objects: the number of blank elements, or each one's description or path; else the values
                        var a = Array.CreateInstance(et, v.ValueKind == System.Text.Json.JsonValueKind.Array ? v.GetArrayLength() : v.GetInt32());
                        var field = list ? (IList)Activator.CreateInstance(ft, a) : a;
                        for (int i = 0; i < a.Length; i++)
                        {
                            int at = i;
                            field[i] = v.ValueKind != System.Text.Json.JsonValueKind.Array ? Blank(et, f.Name + i, c.go, chain, depth)
                                : Value(v[i], et, f.Name + i, c, chain, depth, o => field[at] = o);
                        }
                        f.SetValue(c, field);
                    }
                    else if (!IsGameType(t) || f.GetValue(c) != null) continue;   // an NGUI script takes only its view's values
                    else if (ft == typeof(string)) f.SetValue(c, "");
                    else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                    else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(c, Activator.CreateInstance(ft));
                    else if (typeof(Object).IsAssignableFrom(ft)) f.SetValue(c, Blank(ft, f.Name, c.go, chain, depth));
                }
        }
        // one inspector value: a description ({...}) makes a blank object, a path names one of the prefab (set later)
        static object Value(System.Text.Json.JsonElement v, Type ft, string name, Component c, HashSet<Type> chain, int depth, Action<object> set)
        {
            if (v.ValueKind == System.Text.Json.JsonValueKind.Object) return Blank(ft, name, c.go, chain, depth, v);
            if (v.ValueKind == System.Text.Json.JsonValueKind.String && typeof(Object).IsAssignableFrom(ft))
            {
                Transform root = c.go.transform.root;
                string path = v.GetString();
                paths.Add(() =>
                {
                    Transform t = path == "" ? root : root.Find(path);
                    object o = t == null ? null : ft == typeof(GameObject) ? t.go : (object)t.go.GetComponent(ft);
                    if (o == null) Debug.LogError("view of " + root.name + ": no " + ft.Name + " at " + path);
                    set(o);
                });
                return null;
            }
            if (v.ValueKind == System.Text.Json.JsonValueKind.String) return ft.IsEnum ? Enum.Parse(ft, v.GetString()) : Convert.ChangeType(v.GetString(), ft);
            if (v.ValueKind == System.Text.Json.JsonValueKind.True || v.ValueKind == System.Text.Json.JsonValueKind.False) return v.GetBoolean();
            return ft.IsEnum ? Enum.ToObject(ft, v.GetInt32()) : Convert.ChangeType(v.GetDouble(), ft);
        }
        static bool View(GameObject g, string script, string field, out System.Text.Json.JsonElement value)
        {
            value = default;
            for (Transform t = g.transform; !(t is null); t = t.parentT)
                if (t.go.view.ValueKind == System.Text.Json.JsonValueKind.Object)
                    return t.go.view.TryGetProperty(script, out System.Text.Json.JsonElement s) && s.TryGetProperty(field, out value);
            return false;
        }
        // what a view describes of an object: its scripts (by name), "active": false, and its children (any other name;
        // a name that is also a script's ends with "/")
        internal static void Describe(GameObject g, HashSet<Type> chain, int depth)
        {
            foreach (var p in g.view.EnumerateObject())
                if (p.Name == "active") g.SetActiveFlagQuiet(p.Value.GetBoolean());
                else if (!p.Name.EndsWith("/") && TypeByName(p.Name) is Type t) { if (g.GetComponent(t) == null) g.Add(t, false); }
                else Blank(typeof(GameObject), p.Name.TrimEnd('/'), g, chain, depth + 1, p.Value);
        }
        static Object Blank(Type ft, string name, GameObject owner, HashSet<Type> chain, int depth, System.Text.Json.JsonElement view = default)
        {
            if (ft.IsAbstract || ft == typeof(Object)) return null;
            if (!typeof(Component).IsAssignableFrom(ft) && ft != typeof(GameObject))
            {
                var asset = (Object)Activator.CreateInstance(ft, true);
                asset.name = name;
                return asset;
            }
            bool described = view.ValueKind == System.Text.Json.JsonValueKind.Object;
            // a script of that type in the same prefab (a scene's: in the scene) where there is one; a prefab cannot hold
            // a scene's root script (the code sets such a field)
            GameObject root = owner.transform.root.go;
            bool prefab = root.placeholder || root.placeholderInstance;
            if (!described && prefab && SceneRegistry.scenes.Values.Any(roots => roots.Contains(ft))) return null;
            if (!described && typeof(MonoBehaviour).IsAssignableFrom(ft) && IsGameType(ft))
                foreach (Object o in InTree<Component>(root, true).Where(ft.IsInstanceOfType).Cast<Object>().Concat(prefab ? new Object[0] : Objects(ft, true))) return o;
            if (!described && (depth > 4 || chain.Contains(ft))) return null;
            var child = new GameObject(name) { view = view };
            child.transform.parent = owner.transform;
            Component comp = ft == typeof(GameObject) || ft == typeof(Transform) ? child.transform : child.Add(ft, false);
            if (described) Describe(child, chain, depth);
            chain.Add(ft);
            WireFrom(child, 1, chain, depth + 1);
            chain.Remove(ft);
            return ft == typeof(GameObject) ? child : (Object)comp;
        }
    }
}
