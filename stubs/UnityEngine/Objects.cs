// A plain stand-in for the Unity engine, not the engine: objects, components, behaviours and transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public override string ToString() => name;

        // Only components are destroyed by the game: the component leaves its object.
        public static void Destroy(Object obj)
        {
            // A GameObject passed here is left in place, unlike Unity, which destroys it and its
            // children. A component is removed at once, where Unity waits until the end of the
            // current frame.
            if (obj is Component c) c.gameObject.components.Remove(c);
        }

        // A copy joins the scene, with its components copied field by field and its children copied.
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            copy.SetActive(original.activeSelf);
            copy.transform.localPosition = original.transform.position;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.localEulerAngles = original.transform.localEulerAngles;
            foreach (var c in original.components)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType());
                // Every field is copied as it stands, so a reference to the original's own child
                // or component still points into the original, unlike Unity, which redirects such
                // references to the copy.
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(n, f.GetValue(c));
                copy.Add(n);
            }
            foreach (var child in original.transform.children.ToArray())
                Instantiate(child.gameObject).transform.parent = copy.transform;
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        bool active = true;
        internal List<Component> components = new List<Component>();
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            // A coroutine ends when its object is deactivated.
            if (!value) Engine.coroutines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }

        internal T Add<T>(T c) where T : Component
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component, new() => Add(new T());

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t) return t;
            return default;
        }

        /// <summary>
        /// Inactive objects are searched too, unlike Unity, whose GetComponentInChildren by default
        /// finds components only on active objects.
        /// </summary>
        public T GetComponentInChildren<T>()
        {
            var found = GetComponent<T>();
            foreach (var child in transform.children)
                if (found == null) found = child.gameObject.GetComponentInChildren<T>();
            return found;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invoke { owner = this, method = methodName, next = Engine.now + time, rate = repeatRate });

        // Runs to the first yield at once; the rest runs in the frames after.
        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Engine.Routine { owner = this, routine = routine };
            Engine.coroutines.Add(r);
            Engine.Resume(r);
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition, localEulerAngles, localScale = new Vector3(1, 1, 1);
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(localScale, parent.lossyScale);

        // Rotation of parents is ignored.
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + Vector3.Scale(localPosition, parent.lossyScale);
            set => localPosition = parent == null ? value : Vector3.Scale(value - parent.position, parent.lossyScale.Inverse());
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public Vector3 up => Turn(Vector3.up);

        // Moves along the object's own axes; only a turn about Y is ever set.
        public void Translate(Vector3 translation) => position += Turn(translation);

        Vector3 Turn(Vector3 v)
        {
            double a = localEulerAngles.y * Math.PI / 180;
            return new Vector3((float)(v.x * Math.Cos(a) + v.z * Math.Sin(a)), v.y, (float)(v.z * Math.Cos(a) - v.x * Math.Sin(a)));
        }
    }
}
