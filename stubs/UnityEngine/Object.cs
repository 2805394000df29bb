// Stand-in for the Unity engine: objects, components and their tree.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, position, rotation, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var comp = original as Component;
            var source = comp != null ? comp.gameObject : (GameObject)(Object)original;
            var copy = source.Copy(source.name + "(Clone)", parent);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Enable(copy);
            if (comp == null)
            {
                return (T)(Object)copy;
            }
            return (T)(Object)copy.components[source.components.IndexOf(comp)];
        }

        public static void Destroy(GameObject obj)
        {
            Engine.dead.Add(obj);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Call { target = this, method = methodName, time = time });
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public int id;
        public Transform transform { get; }
        internal bool active = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            id = ++Engine.count;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (c is MonoBehaviour && activeInHierarchy)
            {
                Engine.Send(c, "OnEnable");
            }
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var c in components)
            {
                if (c is T t)
                {
                    return t;
                }
            }
            return null;
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            // Only turning an object on sends anything. Unity also sends OnDisable when an object
            // is turned off, which this stub never does.
            if (!was && activeInHierarchy)
            {
                Engine.Enable(this);
            }
        }

        public bool CompareTag(string t)
        {
            return tag == t;
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string t)
        {
            return Engine.objects.FindAll(o => o.tag == t && o.activeInHierarchy).ToArray();
        }

        internal GameObject Copy(string copyName, Transform parent)
        {
            var copy = new GameObject(copyName) { tag = tag, active = active };
            copy.transform.parent = parent;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.rotation = transform.rotation;
            foreach (var c in components)
            {
                if (c is Transform)
                {
                    continue;
                }
                // Fields are copied shallowly, so a field pointing at the original or its children
                // still points there. Unity's Instantiate redirects such references to the copy.
                var cc = c.Copy();
                cc.gameObject = copy;
                if (cc is MonoBehaviour m)
                {
                    m.started = false;
                }
                copy.components.Add(cc);
            }
            foreach (var child in transform.children.ToArray())
            {
                child.gameObject.Copy(child.gameObject.name, copy.transform);
            }
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion rotation = Quaternion.identity;
        Transform up;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => up;
            set
            {
                up?.children.Remove(this);
                up = value;
                up?.children.Add(this);
            }
        }

        public Vector3 position
        {
            // The world position is the parent's position plus the local offset, ignoring the
            // parent's rotation and scale, which Unity applies.
            get => up == null ? localPosition : up.position + localPosition;
            set => localPosition = up == null ? value : value - up.position;
        }

        public void Rotate(float x, float y, float z)
        {
            rotation = Quaternion.Euler(rotation.eulerAngles.x + x, rotation.eulerAngles.y + y, rotation.eulerAngles.z + z);
        }

        public void Translate(float x, float y, float z)
        {
            // Unity's Translate moves along the object's own rotated axes by default; here it adds
            // straight to localPosition.
            localPosition = localPosition + new Vector3(x, y, z);
        }

        public Transform Find(string n)
        {
            return children.Find(c => c.gameObject.name == n);
        }
    }
}
