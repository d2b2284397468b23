// Stands in for the Unity engine: a scene object with its transform and components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            Attach(new Transform());
        }

        public Transform transform { get; private set; }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only a flag here; Unity would also call OnEnable or OnDisable on the object's
            // behaviours.
            active = value;
        }

        public T AddComponent<T>() where T : Component
        {
            // Unity calls Awake on a new behaviour during AddComponent, but this stub calls no
            // Awake.
            T component = (T)Activator.CreateInstance(typeof(T), true);
            Serialization.ApplyDefaults(component, 0);
            Attach(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// The first active object with that name.
        /// </summary>
        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            if (component is Transform newTransform)
            {
                // A RectTransform takes the place of the plain Transform, as on a UI object.
                components.Remove(transform);
                Engine.components.Remove(transform);
                transform = newTransform;
            }
            components.Add(component);
            Engine.components.Add(component);
        }
    }
}
