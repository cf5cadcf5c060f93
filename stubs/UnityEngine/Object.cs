// Stand-in for the Unity engine, written here from what the game's scripts call: objects,
// components and their lifecycle. Not the engine's own code.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = original.CloneUnder(null);
            clone.name = original.name + "(Clone)";
            clone.transform.position = position;
            clone.SetActive(original.activeSelf);
            return clone;
        }

        public static void Destroy(Object obj, float t = 0) => Engine.Destroy(obj, t);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;

        public bool activeInHierarchy =>
            activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf != value) Engine.ChangeActivity(this, () => activeSelf = value);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy && component is Behaviour behaviour) behaviour.Activate();
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);

        // Reaches public and private methods of this object's behaviours; no receiver is required.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToArray()) Engine.Invoke(behaviour, methodName, value);
        }

        internal List<GameObject> Subtree()
        {
            var all = new List<GameObject> { this };
            foreach (var child in transform.children) all.AddRange(child.gameObject.Subtree());
            return all;
        }

        internal GameObject CloneUnder(Transform parent)
        {
            // The copy waits inactive until its components are in, then Instantiate activates it.
            var copy = new GameObject(name) { tag = tag, activeSelf = parent != null && activeSelf };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localEulerAngles = transform.localEulerAngles;
            foreach (var component in components.Where(c => !(c is Transform))) copy.components.Add(component.CopyTo(copy));
            foreach (var child in transform.children.ToArray()) child.gameObject.CloneUnder(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is Behaviour behaviour) behaviour.awoken = behaviour.started = false;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (awoken && gameObject.activeInHierarchy) Engine.Invoke(this, value ? "OnEnable" : "OnDisable", null);
            }
        }

        internal bool running => !destroyed && isEnabled && gameObject.activeInHierarchy;

        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Engine.Invoke(this, "Awake", null);
            }
            if (isEnabled) Engine.Invoke(this, "OnEnable", null);
        }

        internal void Deactivate()
        {
            if (isEnabled && awoken) Engine.Invoke(this, "OnDisable", null);
            Engine.StopCoroutines(this);
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public static void print(object message) => Debug.Log(message);
    }
}
