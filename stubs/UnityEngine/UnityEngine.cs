// Stand-in for the Unity engine, which is not rebuilt here: only what UnitySharedLibrary and its
// example call, with the engine's names, so that the components can run without the engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static Object FindObjectOfType(Type type)
        {
            return GameObject.scene.Where(o => o.activeInHierarchy)
                .SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        private bool _active = true;

        public GameObject(string name)
        {
            this.name = name;
            scene.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeSelf { get { return _active; } }

        public bool activeInHierarchy {
            get { return _active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            _active = value;
        }

        // Sends no Awake: as when a scene loads, fields are set first, then Awake is sent.
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return new T[0];
            return GetComponents<T>().Concat(transform.children
                .SelectMany(c => c.gameObject.GetComponentsInChildren<T>(includeInactive))).ToArray();
        }

        /// <summary>
        /// A message that no component handles is skipped silently here, whereas Unity's
        /// SendMessage logs an error for it by default.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var component in components.ToArray())
            {
                var method = component.GetType().GetMethod(methodName,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null)
                    method.Invoke(component, null);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public Collider collider { get { return GetComponents<Collider>().FirstOrDefault(); } }

        public T[] GetComponents<T>()
        {
            return gameObject.GetComponents<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return gameObject.GetComponentsInChildren<T>(includeInactive);
        }
    }

    public class Transform : Component
    {
        private Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent {
            get { return _parent; }
            set {
                if (_parent != null)
                    _parent.children.Remove(this);
                _parent = value;
                if (_parent != null)
                    _parent.children.Add(this);
            }
        }
    }

    public class MonoBehaviour : Component { }

    public class Collider : Component { }

    public class Rigidbody : Component { }

    public class ConfigurableJoint : Component
    {
        public Rigidbody connectedBody;
    }

    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// This stub ignores the argument. Unity adds the required component when a component
        /// carrying the attribute is added.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }

    public static class Physics
    {
        private static readonly HashSet<Tuple<Collider, Collider>> _ignored = new HashSet<Tuple<Collider, Collider>>();

        public static void IgnoreCollision(Collider collider1, Collider collider2)
        {
            _ignored.Add(Tuple.Create(collider1, collider2));
            _ignored.Add(Tuple.Create(collider2, collider1));
        }

        public static bool GetIgnoreCollision(Collider collider1, Collider collider2)
        {
            return _ignored.Contains(Tuple.Create(collider1, collider2));
        }
    }

    public static class Debug
    {
        public static void LogError(object message)
        {
            // Writes to standard error rather than to the Unity console.
            Console.Error.WriteLine(message);
        }
    }

    public enum RuntimePlatform { LinuxEditor, Android }

    public static class Application
    {
        /// <summary>
        /// A writable field here; in Unity, platform is read-only.
        /// </summary>
        public static RuntimePlatform platform;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public class Gyroscope
    {
        /// <summary>
        /// Settable here; in Unity this is a read-only property filled from the device.
        /// </summary>
        public Vector3 rotationRateUnbiased;
    }

    public static class Input
    {
        public static readonly Gyroscope gyro = new Gyroscope();
    }
}
