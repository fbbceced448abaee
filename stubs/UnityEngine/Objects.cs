// Stand-in for the Unity engine (not rebuilt): objects, components and scripts, with no renderer and
// no physics. Transforms keep world positions; a child does not follow its parent.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject) Host.DestroyObject((GameObject)obj);
            else if (obj is Component) Host.DestroyComponent((Component)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? ((Component)target).gameObject;
            gameObject.keep = true;
        }

        /// <summary>
        /// Only a GameObject can be copied here: passing a component fails the cast, whereas Unity
        /// copies the component's object and returns the copy's component.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = Copy((GameObject)original, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        private static GameObject Copy(GameObject original, Transform parent)
        {
            GameObject copy = new GameObject(parent == null ? original.name + "(Clone)" : original.name);
            copy.tag = original.tag;
            copy.SetActive(original.activeSelf);
            copy.transform.parent = parent;
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            foreach (Component component in original.components)
            {
                // Components are copied field by field, so a reference a script holds to an object
                // inside the copied hierarchy still points at the original; Unity points such
                // references at the copies.
                Component clone = (Component)component.MemberwiseClone();
                clone.owner = copy;
                if (clone is MonoBehaviour) ((MonoBehaviour)clone).started = false;
                copy.Attach(clone);
            }
            foreach (Transform child in original.transform.children.ToList()) Copy(child.gameObject, copy.transform);
            return copy;
        }

        public static Object FindObjectOfType(Type type)
        {
            return Host.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        internal bool activeSelf = true;
        private readonly Transform _transform;

        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            _transform = new Transform { owner = this };
            Host.objects.Add(this);
        }

        public Transform transform { get { return _transform; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            List<GameObject> tree = Tree().ToList();
            List<bool> before = tree.Select(o => o.activeInHierarchy).ToList();
            activeSelf = value;
            for (int i = 0; i < tree.Count; i++)
            {
                if (tree[i].activeInHierarchy == before[i]) continue;
                foreach (MonoBehaviour script in tree[i].components.OfType<MonoBehaviour>().ToList())
                {
                    Host.Call(script, value ? "OnEnable" : "OnDisable");
                }
            }
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
        }

        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.owner = this;
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            components.Add(component);
            if (!(component is MonoBehaviour)) return;
            Host.Call(component, "Awake");
            if (activeInHierarchy) Host.Call(component, "OnEnable");
        }

        public T GetComponent<T>() where T : class
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(c => type.IsInstanceOfType(c));
        }

        /// <summary>
        /// Inactive descendants are searched too, unlike Unity's GetComponentInChildren without
        /// arguments, which skips inactive objects.
        /// </summary>
        public T GetComponentInChildren<T>() where T : class
        {
            return Tree().Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }

        /// <summary>
        /// Calls the named method, public or not, on every script of this object: with the value
        /// when it takes one parameter, without it when it takes none.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component component in components.ToList())
            {
                Host.Call(component, methodName, value);
            }
        }

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            return Host.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject { get { return owner; } }

        public Transform transform { get { return owner.transform; } }

        public override string name { get { return owner.name; } set { owner.name = value; } }

        public T GetComponent<T>() where T : class { return owner.GetComponent<T>(); }

        public Component GetComponent(Type type) { return owner.GetComponent(type); }

        public T GetComponentInChildren<T>() where T : class { return owner.GetComponentInChildren<T>(); }

        public void SendMessage(string methodName, object value = null) { owner.SendMessage(methodName, value); }

        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Invocation { script = this, method = methodName, due = Host.now + time });
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Host.Step(new Host.Coroutine { script = this, routine = routine });
        }
    }

    public enum Space
    {
        World,
        Self
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform _parent;

        public Vector3 position;
        public Quaternion rotation = new Quaternion(0f, 0f, 0f, 1f);

        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (_parent != null) _parent.children.Remove(this);
                _parent = value;
                if (value != null) value.children.Add(this);
            }
        }

        /// <summary>
        /// Only a direct child with exactly this name matches; Unity also takes a path of names
        /// separated by '/'.
        /// </summary>
        public Transform Find(string name)
        {
            return children.FirstOrDefault(c => c.name == name);
        }

        public Transform FindChild(string name)
        {
            return Find(name);
        }

        public void Translate(Vector3 translation)
        {
            position = position + rotation * translation;
        }

        public void Rotate(Vector3 axis, float angle, Space relativeTo)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            rotation = relativeTo == Space.World ? turn * rotation : rotation * turn;
        }
    }
}
