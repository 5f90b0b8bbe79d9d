// Stand-in for the Unity engine's object model (GameObject, Component, MonoBehaviour and kin): Unity
// can't be had here, so this holds only the members that src/ calls. The frame loop that calls
// Awake, Start, Update, Invoke and coroutines is in SceneManagement/SceneManager.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly List<Component> components = new List<Component>();
        public Transform transform;
        bool active = true;

        /// <summary>Made in the scene being loaded, as Unity does.</summary>
        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return SceneManager.objects.FirstOrDefault(o => o.active && o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class Collider : Component { }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public static void print(object message) { Console.WriteLine(message); }

        /// <summary>Calls the method of that name after that many seconds of scaled time.</summary>
        public void Invoke(string methodName, float time)
        {
            SceneManager.invokes.Add(Tuple.Create(this, methodName, Time.time + time));
        }

        /// <summary>Runs to the first yield now, then a step each frame.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                SceneManager.coroutines.Add(routine);
        }

        /// <summary>Calls this behaviour's own method of that name, private ones too, if it has one.</summary>
        internal void Send(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return;
            try { method.Invoke(this, args); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }
}
