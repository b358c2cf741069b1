// Stand-in for the Unity engine's object model (UnityEngine): objects, components, behaviours and the
// transform hierarchy, with the lifecycle calls that Unity makes on scripts (Awake, OnEnable, OnDisable).
// Cloning copies an object with its children and components, and remaps references inside the copy.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>
        /// Only a GameObject is queued on Host.destroyed; Destroy on a component or any other
        /// object does nothing in this stub, unlike Unity, which removes the component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                Host.destroyed.Add(gameObject);
            }
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return Instantiate(original, clone => clone.transform.SetParent(parent));
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Instantiate(original, clone =>
            {
                clone.transform.position = position;
                clone.transform.rotation = rotation;
            });
        }

        static T Instantiate<T>(T original, Action<GameObject> place) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            var map = new Dictionary<Object, Object>();
            Host.holdAwake++;
            GameObject clone = CopyTree(source, map);
            clone.name = source.name + "(Clone)";
            foreach (var pair in map.Where(pair => pair.Key is Component).ToList())
            {
                CopyFields(pair.Key, pair.Value, map);
            }
            place(clone);
            Host.holdAwake--;
            clone.Wake();
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component component in source.components.Skip(1))
            {
                map[component] = copy.AddComponent(component.GetType());
            }
            foreach (Transform child in source.transform.children)
            {
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform);
            }
            return copy;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            for (Type type = from.GetType(); type != typeof(Component); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Every field not marked NonSerialized is copied, private ones too, and a list
                    // or other reference that is not an Object ends up shared by original and
                    // clone; Unity copies only serialized fields and gives a clone its own copy of
                    // each serialized list.
                    if (!field.IsDefined(typeof(NonSerializedAttribute), false))
                    {
                        field.SetValue(to, Remap(field.GetValue(from), map));
                    }
                }
            }
        }

        /// <summary>
        /// Only a single Object or an Object array is remapped to the copy; Objects held in a List
        /// keep pointing at the originals, whereas Unity remaps them in serialized lists as well.
        /// </summary>
        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object obj && map.TryGetValue(obj, out Object copy))
            {
                return copy;
            }
            if (value is Object[] array)
            {
                var copies = (Object[])array.Clone();
                for (int i = 0; i < copies.Length; i++)
                {
                    copies[i] = (Object)Remap(copies[i], map);
                }
                return copies;
            }
            return value;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab, gone;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool InScene
        {
            get { return !gone && !transform.root.gameObject.prefab; }
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.SelectMany(child => child.gameObject.Tree()));
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (transform != null && InScene && activeInHierarchy)
            {
                Wake();
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf)
            {
                return;
            }
            if (!value)
            {
                foreach (GameObject obj in Tree().Where(obj => obj.activeInHierarchy).ToList())
                {
                    foreach (Behaviour behaviour in obj.components.OfType<Behaviour>().Where(b => b.awoken))
                    {
                        Host.StopRoutines(behaviour, null);
                        if (behaviour.enabled && InScene)
                        {
                            Host.Call(behaviour, "OnDisable");
                        }
                    }
                }
            }
            activeSelf = value;
            Wake();
        }

        // Awake, then OnEnable, for each component that wakes up now that it is active in the loaded scene.
        internal void Wake()
        {
            if (Host.holdAwake > 0 || !InScene)
            {
                return;
            }
            foreach (GameObject obj in Tree().Where(obj => obj.activeInHierarchy).ToList())
            {
                foreach (Component component in obj.components.ToList())
                {
                    bool firstTime = !component.awoken;
                    component.awoken = true;
                    if (firstTime)
                    {
                        Host.Call(component, "Awake");
                    }
                    if (component is Behaviour behaviour && behaviour.enabled && (firstTime || !behaviour.wasActive))
                    {
                        Host.Call(behaviour, "OnEnable");
                    }
                }
            }
            foreach (GameObject obj in Tree())
            {
                foreach (Behaviour behaviour in obj.components.OfType<Behaviour>())
                {
                    behaviour.wasActive = obj.activeInHierarchy;
                }
            }
        }
    }

    public class Component : Object
    {
        [NonSerialized] public GameObject gameObject;
        [NonSerialized] internal bool awoken;

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            // Searches the whole tree, inactive objects included, unlike Unity's
            // GetComponentInChildren(), which by default skips components on inactive GameObjects.
            return gameObject.Tree().Select(obj => obj.GetComponent<T>()).FirstOrDefault(found => found != null);
        }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        [NonSerialized] internal bool started, wasActive;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (value != isEnabled && awoken && gameObject.activeInHierarchy && gameObject.InScene)
                {
                    Host.Call(this, value ? "OnEnable" : "OnDisable");
                }
                isEnabled = value;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(string methodName)
        {
            return Host.StartRoutine(this, methodName, Host.Call(this, methodName));
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            return Host.StartRoutine(this, methodName, Host.Call(this, methodName, value));
        }

        public void StopCoroutine(string methodName)
        {
            Host.StopRoutines(this, methodName);
        }

        public void StopAllCoroutines()
        {
            Host.StopRoutines(this, null);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Host.StartRoutine(this, null, Repeat(methodName, time, repeatRate));
        }

        System.Collections.IEnumerator Repeat(string methodName, float time, float repeatRate)
        {
            yield return new WaitForSeconds(time);
            while (true)
            {
                Host.Call(this, methodName);
                yield return new WaitForSeconds(repeatRate);
            }
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        [NonSerialized] Transform parentTransform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Transform parent { get { return parentTransform; } }

        public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

        // Host surface: the local position, rotation and scale stay as they are, as the inspector sets them.
        public void SetParent(Transform parent)
        {
            // Unity's SetParent(parent) instead keeps the world position, rotation and scale and
            // recomputes the local values.
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
        }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition); }
            set { localPosition = parent == null ? value : Unscale(Quaternion.Inverse(parent.rotation) * (value - parent.position), parent.lossyScale); }
        }

        static Vector3 Unscale(Vector3 value, Vector3 scale)
        {
            return new Vector3(scale.x == 0 ? 0 : value.x / scale.x, scale.y == 0 ? 0 : value.y / scale.y, scale.z == 0 ? 0 : value.z / scale.z);
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 lossyScale
        {
            get { return parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale); }
        }

        public Vector3 up { get { return rotation * Vector3.up; } }

        public Vector3 right { get { return rotation * Vector3.right; } }

        public void Rotate(Vector3 eulers)
        {
            localRotation = localRotation * Quaternion.Euler(eulers);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle));
        }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        public void Translate(Vector3 translation)
        {
            position += rotation * translation;
        }

        public void Translate(float x, float y, float z)
        {
            Translate(new Vector3(x, y, z));
        }
    }

    public class RectTransform : Transform
    {
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }
}
