// A stand-in for the Unity engine, which can't run here: its objects, components and the state of a
// frame, with only the members this project calls and what a host needs to set them going.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// This truth test is only a null check, unlike Unity, which also gives false for an object
        /// that has been destroyed.
        /// </summary>
        public static implicit operator bool(Object o) => o != null;
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => gameObject.transform;
        public Rigidbody rigidbody => (Rigidbody)gameObject.GetComponent("Rigidbody");
        public ParticleEmitter particleEmitter => (ParticleEmitter)gameObject.GetComponent("ParticleEmitter");
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour { }

    public class Rigidbody : Component
    {
        /// <summary>
        /// These are plain flags that move nothing here, unlike Unity, where a body that is not
        /// kinematic falls under gravity on each physics step.
        /// </summary>
        public bool isKinematic;
        public bool useGravity = true;
    }

    public class ParticleEmitter : Component
    {
        public float minEmission, maxEmission;
    }

    public class Collision { }

    public class GameObject : Object
    {
        static readonly List<GameObject> made = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            made.Add(this);
        }

        // The newest object of that name, so that a new scene finds its own.
        public static GameObject Find(string name) => made.FindLast(o => o.name == name);

        public Component GetComponent(string typeName) => components.Find(c => c.GetType().Name == typeName);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    // Position and rotation without scale; setting parent keeps the local values.
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Transform parent;

        public Vector3 position
        {
            get => parent ? parent.position + parent.rotation * localPosition : localPosition;
            set => localPosition = parent ? Quaternion.Inverse(parent.rotation) * (value - parent.position) : value;
        }

        public Quaternion rotation
        {
            get => parent ? parent.rotation * localRotation : localRotation;
            set => localRotation = parent ? Quaternion.Inverse(parent.rotation) * value : value;
        }

        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);

        public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public struct RaycastHit
    {
        public float distance;
    }

    public static class Physics
    {
        // The ground is the plane y = 0.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            float length = MathF.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
            hit = new RaycastHit { distance = -origin.y * length / direction.y };
            return hit.distance >= 0 && hit.distance <= maxDistance;
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static string[] keys = new string[0];
        public static bool[] mouseButtons = new bool[3];

        public static bool GetKey(string name) => Array.IndexOf(keys, name) >= 0;
        public static bool GetMouseButton(int button) => mouseButtons[button];
    }

    public static class Screen
    {
        public static int width, height;
    }

    public static class Time
    {
        /// <summary>
        /// These are writable fields that only the host advances, unlike Unity, where they are
        /// read-only and the engine sets them.
        /// </summary>
        public static float deltaTime, time;
    }
}
