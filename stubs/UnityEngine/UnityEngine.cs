// A plain stand-in for the Unity engine, which no registry serves: only the members that the scripts, the example
// and the tests call. Destroy calls OnDestroy and AddComponent calls Awake, as the engine does.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        public virtual string name { get; set; }

        /// <summary>
        /// This stub only calls OnDestroy on the object's own components, at once, and leaves the
        /// object usable. Unity delays destruction to the end of the frame and also destroys the
        /// children.
        /// </summary>
        public static void Destroy(GameObject obj) { obj.SendMessage("OnDestroy"); }

        internal static void Call(Component component, string methodName) {
            component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(component, null);
        }
    }

    public class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();

        public GameObject() { transform = AddComponent<Transform>(); }

        public GameObject(string name) : this() { this.name = name; }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        /// <summary>
        /// This stub only flips the flag, whereas Unity also calls OnEnable or OnDisable on the
        /// components.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            components.Add(component);
            Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SendMessage(string methodName) {
            foreach (Component component in components.ToArray()) Call(component, methodName);
        }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component, IEnumerable {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 localPosition;
        public Quaternion localRotation;

        public Transform parent {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public void SetParent(Transform parent) { this.parent = parent; }

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);

        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Quaternion { public static Quaternion identity => new Quaternion(); }

    public struct Bounds { public Vector3 size; }

    public class Material : Object { }

    public class BoxCollider : Component { public Vector3 size; public bool isTrigger; }

    public class MeshRenderer : Component { public Bounds bounds; }

    public class ExecuteInEditMode : System.Attribute { }
}
