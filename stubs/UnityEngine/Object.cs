// A stand-in for the Unity engine, not the engine: objects, components, scripts and transforms,
// with only the members that the game's scripts and example/ call, each in its plainest form.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        int id;
        internal bool destroyed;

        public int GetInstanceID() => id != 0 ? id : (id = ++lastId);

        internal Object Copy()
        {
            var copy = (Object)MemberwiseClone();
            copy.id = 0;
            return copy;
        }

        public static GameObject Instantiate(GameObject original) =>
            original.Clone(original.transform.position, original.transform.rotation);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) =>
            original.Clone(position, rotation);

        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject go) Engine.objects.Remove(go);
            else if (obj is Component c) c.gameObject.components.Remove(c);
        }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform { get; private set; }
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component
        {
            // The engine runs a script's parameterless constructor, and creates one that has none.
            var c = (T)(typeof(T).GetConstructor(Type.EmptyTypes) != null
                ? Activator.CreateInstance(typeof(T))
                : RuntimeHelpers.GetUninitializedObject(typeof(T)));
            c.gameObject = this;
            if (c is Transform t)
            {
                components.Remove(transform);
                components.Insert(0, transform = t);
            }
            else components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;

        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(g => g.activeSelf && g.name == name);

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(g => g.activeSelf && g.tag == tag);

        internal GameObject Clone(Vector3 position, Quaternion rotation)
        {
            var go = new GameObject(name + "(Clone)") { tag = tag, activeSelf = activeSelf };
            go.transform.position = position;
            go.transform.rotation = rotation;
            go.transform.localScale = transform.localScale;
            foreach (var c in components.Where(c => !(c is Transform)))
            {
                var copy = (Component)c.Copy();
                copy.gameObject = go;
                copy.started = false;
                go.components.Add(copy);
            }
            return go;
        }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        internal bool alive => !destroyed && !gameObject.destroyed && gameObject.activeSelf;
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(string methodName, object value = null)
        {
            var method = Engine.Method(GetType(), methodName);
            var parameters = method.GetParameters();
            var arguments = parameters.Length == 0 ? null
                : new[] { value ?? parameters[0].DefaultValue };
            var routine = new Coroutine { owner = this, routine = (IEnumerator)method.Invoke(this, arguments) };
            if (routine.Step()) Engine.coroutines.Add(routine);
            return routine;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;

        /// <summary>Runs to the next yield; false once the routine has ended or thrown.</summary>
        internal bool Step()
        {
            try
            {
                if (!routine.MoveNext()) return false;
            }
            catch (Exception e)
            {
                Engine.Log(e);
                return false;
            }
            resumeAt = Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
            return true;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Position and rotation are kept local to the parent; scale is kept but not applied.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        Vector3 localPosition;
        Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                parentTransform = value;
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.TransformPoint(localPosition);
            set => localPosition = parent == null ? value
                : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 TransformPoint(Vector3 point) => position + rotation * point;

        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;

        public void Rotate(float x, float y, float z) =>
            localRotation = (localRotation * Quaternion.Euler(x, y, z)).normalized;

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }

        public void LookAt(Vector3 point) => rotation = Quaternion.LookRotation(point - position, Vector3.up);
    }

    public class RectTransform : Transform
    {
    }
}
