// Stand-in for the Unity engine: objects, components and behaviours, with only the members that
// the game's scripts and the example program call. Objects have no parents: local and world
// transforms are the same.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public override string ToString()
        {
            return name;
        }

        public static void Destroy(Object obj)
        {
            // Unity destroys at the end of the frame and also accepts components. This stub
            // removes the object from the list at once and fails on anything but a GameObject.
            Engine.objects.Remove((GameObject)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; }
        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return GetComponent<Transform>(); } }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unity calls Awake inside AddComponent; in this stub, Awake waits for the next
            // Engine.Frame.
            T component = new T();
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public Component GetComponent(string type)
        {
            return components.FirstOrDefault(c => c.GetType().Name == type);
        }

        /// <summary>
        /// Finds an active object by name, as Unity does.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return gameObject.GetComponent(type);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        List<IEnumerator> routines = new List<IEnumerator>();
        List<IEnumerator> startedRoutines = new List<IEnumerator>();

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Runs the routine up to its first yield; the engine goes on with it once a frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) { startedRoutines.Add(routine); }
        }

        internal void StepRoutines()
        {
            // Each routine advances once a frame, whatever it yields, whereas Unity would wait out
            // a WaitForSeconds or a nested routine.
            routines.RemoveAll(r => !r.MoveNext());
            routines.AddRange(startedRoutines);
            startedRoutines.Clear();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion localRotation = Quaternion.Euler(new Vector3());

        public Vector3 eulerAngles
        {
            get { return localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(value); }
        }

        public Vector3 localEulerAngles
        {
            get { return eulerAngles; }
            set { eulerAngles = value; }
        }
    }
}
