// Stand-in for the Unity engine: its objects and components, as far as the game's scripts call them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>Clones the object with its tag and components into the running scene; fields that held the original hold the clone.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag, activeSelf = original.activeSelf };
            clone.components.Clear();
            foreach (var component in original.components)
            {
                var copy = (Component)component.MemberwiseClone();
                copy.gameObject = clone;
                clone.components.Add(copy);
            }
            // Only fields holding the original object itself are remapped, so a field holding one
            // of its components keeps pointing at the original's, unlike Unity, which remaps
            // references within the cloned hierarchy.
            foreach (var copy in clone.components)
                foreach (var field in copy.GetType().GetFields(Members))
                    if (field.GetValue(copy) == original) field.SetValue(copy, clone);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Engine.Add(clone);
            return clone;
        }

        public static void Destroy(GameObject obj)
        {
            // Removal is immediate here; Unity destroys the object only after the current Update
            // loop.
            if (obj != null) Engine.objects.Remove(obj);
        }

        public static T FindObjectOfType<T>() where T : Component =>
            Engine.objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
        }

        public GameObject gameObject => this;
        public Transform transform => GetComponent<Transform>();

        /// <summary>
        /// Only the flag changes, and the engine here keeps calling the object's scripts, which
        /// Unity stops for inactive objects.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public bool CompareTag(string tag) => gameObject.tag == tag;
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the named IEnumerator method to its first yield; the engine resumes it when its wait is over.</summary>
        public void StartCoroutine(string methodName) =>
            Engine.Run(this, (IEnumerator)GetType().GetMethod(methodName, Members).Invoke(this, null));
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 right => rotation * new Vector3(1, 0, 0);

        public void Rotate(float x, float y, float z, Space relativeTo) => rotation = Quaternion.Euler(x, y, z) * rotation;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
    }

    public class Collider : Component { }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }
}
