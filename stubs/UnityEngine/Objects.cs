// Stand-in for the game engine: objects, components and behaviours. The host's part (the scene,
// frames, coroutines and Invokes) is in EngineHost.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;
        internal virtual bool Gone => destroyed;

        /// <summary>False for a missing or destroyed object.</summary>
        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.Gone;

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only a GameObject can be copied here: a component passed as the original fails this
            // cast, where Unity copies that component's whole object and returns the copy's
            // matching component.
            var go = (GameObject)(object)original;
            return Instantiate(original, go.transform.position, go.transform.rotation);
        }

        /// <summary>Copies the object, its children and its components, and starts the copy like a new object.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var source = (GameObject)(object)original;
            var copy = Copy(source, null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.SetActive(source.activeSelf);
            return (T)(object)copy;
        }

        static GameObject Copy(GameObject source, Transform parent)
        {
            // Each copy keeps its source's name; Unity adds "(Clone)" to the name of the top copy.
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.SetActive(false);
            copy.transform.parent = parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            foreach (var c in source.components.Skip(1))
            {
                // A shallow copy: fields that point at objects inside the copied hierarchy still
                // point at the originals, where Unity repoints them to the matching copies.
                var clone = (Component)c.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour mb) mb.awoken = mb.started = false;
                copy.components.Add(clone);
            }
            foreach (var child in source.transform.children.ToList())
                Copy(child.gameObject, copy.transform).SetActive(child.gameObject.activeSelf);
            return copy;
        }

        /// <summary>Takes a GameObject, with its children, out of the scene.</summary>
        public static void Destroy(Object obj)
        {
            // Only a GameObject can be destroyed here, and it leaves at once; Unity also destroys
            // a single component and delays the removal until the end of the current frame.
            var go = (GameObject)obj;
            if (go.destroyed) return;
            if (go.activeInHierarchy) EngineHost.Activate(go, false);
            go.transform.parent = null;
            EngineHost.Remove(go);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            EngineHost.scene.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy) EngineHost.Activate(this, !was);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        /// <summary>On an active object, calls Awake and then OnEnable.</summary>
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour mb && activeInHierarchy) EngineHost.Wake(mb);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<T>() is T found) return found;
            return default;
        }

        /// <summary>Calls the named method, public or private, on every MonoBehaviour of this object that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            if (!activeInHierarchy) return;
            // A method that no script has is skipped silently; Unity's default option logs an
            // error when nothing receives the message.
            foreach (var mb in components.OfType<MonoBehaviour>().ToList())
                EngineHost.Call(mb, methodName, value);
        }

        /// <summary>
        /// A tag with no active object gives null; so does a tag that is not defined in this stub,
        /// unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            EngineHost.scene.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        internal override bool Gone => destroyed || gameObject.destroyed;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        bool on = true;

        /// <summary>Turning a script off calls OnDisable and stops its Update; its coroutines go on.</summary>
        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour mb && mb.awoken && gameObject.activeInHierarchy)
                    EngineHost.Call(mb, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the routine at once up to its first yield; each yield waits one frame.</summary>
        public void StartCoroutine(IEnumerator routine) => EngineHost.Start(this, routine, null);

        public void StartCoroutine(string methodName) =>
            EngineHost.Start(this, (IEnumerator)EngineHost.Call(this, methodName), methodName);

        /// <summary>Stops the routines started under this name.</summary>
        public void StopCoroutine(string methodName) =>
            EngineHost.routines.RemoveAll(r => r.owner == this && r.name == methodName);

        /// <summary>Calls the named method after the given seconds of scaled time.</summary>
        public void Invoke(string methodName, float time) =>
            EngineHost.invokes.Add((this, methodName, EngineHost.scaledTime + time));

        public void CancelInvoke() => EngineHost.invokes.RemoveAll(i => i.owner == this);
    }

    /// <summary>Position and rotation, local to the parent. Scale is not modelled.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition { get; set; }
        internal Quaternion localRotation { get; set; } = Quaternion.identity;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        /// <summary>Setting the parent keeps the world position and rotation.</summary>
        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public int childCount => children.Count;
        public int GetChildCount() => children.Count;
        public Transform GetChild(int index) => children[index];

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 translation) => position += rotation * translation;
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        public void LookAt(Transform target)
        {
            Vector3 towards = target.position - position;
            if (towards.magnitude > 0) rotation = Quaternion.LookRotation(towards);
        }
    }
}
