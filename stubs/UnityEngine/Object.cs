// Stand-in for the Unity engine's objects (Object, GameObject, Component, Transform,
// MonoBehaviour): only what the game's scripts, the player and the tests call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>
        /// Children are not copied and the clone keeps the source's parent, unlike Unity, which
        /// clones the whole hierarchy and leaves Instantiate(original) without a parent.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            Component component = original as Component;
            GameObject source = component != null ? component.gameObject : (GameObject)(Object)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.SetActive(false);
            copy.transform.parent = source.transform.parent;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.angle = source.transform.angle;
            Dictionary<Component, Component> copies = new Dictionary<Component, Component>();
            foreach (Component c in source.components)
                if (!(c is Transform))
                    copies[c] = copy.Add(c.Copy());
            copies[source.transform] = copy.transform;
            // references between the object's own components point at the copies
            foreach (Component c in copies.Values)
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Component target = f.GetValue(c) as Component;
                        if (target != null && copies.ContainsKey(target))
                            f.SetValue(c, copies[target]);
                    }
            copy.SetActive(source.activeSelf);
            if (component != null)
                return (T)(Object)copies[component];
            return (T)(Object)copy;
        }

        /// <summary>
        /// Only a GameObject is destroyed here and a component is ignored, unlike Unity, which
        /// removes the component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject go = obj as GameObject;
            if (go != null)
                Engine.Destroy(go);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            Engine.Keep((GameObject)target);
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool activeSelf = true;
        internal bool destroyed;
        public Transform transform;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            transform = Add(new Transform());
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
                Engine.Wake();
        }

        internal T Add<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            Engine.Wake();
            return component;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return Add(new T());
        }

        public Component AddComponent(Type type)
        {
            return Add((Component)Activator.CreateInstance(type));
        }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components)
                if (c is T)
                    return c as T;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        internal virtual Component Copy()
        {
            Component copy = (Component)MemberwiseClone();
            Behaviour behaviour = copy as Behaviour;
            if (behaviour != null)
                behaviour.awake = behaviour.started = false;
            return copy;
        }

        public T GetComponent<T>() where T : class
        {
            return gameObject.GetComponent<T>();
        }
    }

    /// <summary>A position, a parent and a rotation about z (degrees) that carries the children round.</summary>
    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        internal float angle;

        float WorldAngle { get { return angle + (parent == null ? 0 : parent.WorldAngle); } }

        public Vector3 position
        {
            get
            {
                if (parent == null)
                    return localPosition;
                Vector3 p = parent.position;
                double a = parent.WorldAngle * Math.PI / 180;
                return new Vector3(p.x + (float)(localPosition.x * Math.Cos(a) - localPosition.y * Math.Sin(a)),
                    p.y + (float)(localPosition.x * Math.Sin(a) + localPosition.y * Math.Cos(a)), localPosition.z);
            }
            set
            {
                if (parent == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 p = parent.position;
                double a = -parent.WorldAngle * Math.PI / 180;
                float x = value.x - p.x, y = value.y - p.y;
                localPosition = new Vector3((float)(x * Math.Cos(a) - y * Math.Sin(a)), (float)(x * Math.Sin(a) + y * Math.Cos(a)), value.z);
            }
        }

        /// <summary>
        /// Only z turns here, whereas Unity rotates about all three axes.
        /// </summary>
        public void Rotate(float x, float y, float z)
        {
            angle += z;
        }
    }

    public class Behaviour : Component
    {
        internal bool awake, started;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add(new Engine.Pending { target = this, method = methodName, time = time });
        }
    }
}
