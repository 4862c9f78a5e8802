// Stand-in for the Unity engine (UnityEngine): objects, game objects and components. A plain
// stand-in that lets the game's scripts run; the scene and its lifecycle are run by Host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        /// <summary>
        /// As in Unity, a destroyed object compares equal to null.
        /// </summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }

        /// <summary>
        /// Clones a game object with its children and components, points references inside the
        /// clone at the cloned parts, gives each UnityEvent a fresh listener list and wakes the clone.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            GameObject clone = Host.Clone(original as GameObject, null, map);
            foreach (Component component in map.Values.OfType<Component>())
            {
                for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = field.GetValue(component);
                        if (value is Object reference && map.TryGetValue(reference, out Object mapped))
                            field.SetValue(component, mapped);
                        else if (value is Events.UnityEventBase)
                            field.SetValue(component, Activator.CreateInstance(field.FieldType));
                    }
                }
            }
            clone.name = original.name + "(Clone)";
            Host.Sync(clone);
            return clone as T;
        }

        public static void Destroy(Object obj)
        {
            // Only a game object can be destroyed here, since a component fails this cast, where
            // Unity's Destroy removes just that component; the object also leaves at once, where
            // Unity waits for the end of the current frame.
            var gameObject = (GameObject)obj;
            gameObject.SetActive(false);
            gameObject.transform.parent = null;
            Host.Remove(gameObject);
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Host.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Attach(new Transform());
            Host.Add(this);
        }

        public string tag { get; set; } = "Untagged";

        public Transform transform { get; private set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            active = value;
            Host.Sync(this);
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            if (component is Transform newTransform)
            {
                if (transform is not null)
                {
                    newTransform.TakePlaceOf(transform);
                    components.Remove(transform);
                }
                components.Insert(0, newTransform);
                transform = newTransform;
            }
            else
            {
                components.Add(component);
            }
        }

        /// <summary>
        /// A RectTransform takes the place of the plain Transform, as in Unity.
        /// </summary>
        public T AddComponent<T>() where T : Component
        {
            var component = (T)Activator.CreateInstance(typeof(T), true);
            Attach(component);
            Host.Sync(this);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Host.Objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined just matches nothing here and gives an empty array, unlike
            // Unity, which throws.
            return Host.Objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        /// <summary>
        /// A component's name is its object's.
        /// </summary>
        public new string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;
        internal bool awoken;
        internal bool live;
        internal bool started;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                    return;
                isEnabled = value;
                if (awoken && gameObject.activeInHierarchy)
                {
                    if (value)
                        Host.Wake(this);
                    else
                        Host.Sleep(this);
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Returns nothing here, where Unity's StartCoroutine returns a Coroutine.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Host.StartCoroutine(this, routine);
        }

        /// <summary>
        /// Starts the method of that name, public or not, as Unity does.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            Host.StartCoroutine(this, (IEnumerator)Host.FindMethod(GetType(), methodName).Invoke(this, null), methodName);
        }

        /// <summary>
        /// Stops the coroutines that were started by this method name.
        /// </summary>
        public void StopCoroutine(string methodName)
        {
            Host.StopCoroutines(this, methodName);
        }

        public void StopAllCoroutines()
        {
            Host.StopCoroutines(this);
        }
    }
}
