// Stands in for the Unity engine: objects, components, behaviours and settings assets, created with
// the values that Unity's serializer leaves in them.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        /// <summary>
        /// A copy of a GameObject with copies of its components, at the root of the scene.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            GameObject source = original as GameObject;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.SetActive(source.activeSelf);
            foreach (Component component in source.components)
            {
                copy.Attach(component.Copy());
            }
            return copy as T;
        }

        /// <summary>
        /// The GameObject goes at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            Engine.destroyed.Add((GameObject)obj);
        }

        /// <summary>
        /// Components of type T on active objects.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.components.Where(c => c.gameObject.activeInHierarchy).OfType<T>().ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Copy()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Runs the routine to its first yield now; Engine.RunFrame resumes it.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(routine);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject
        {
            T asset = (T)Activator.CreateInstance(typeof(T), true);
            Serialization.ApplyDefaults(asset, 0);
            return asset;
        }
    }

    /// <summary>
    /// What Unity's serializer leaves in a new component or asset: a serialized field (public, or
    /// marked SerializeField) of string, array or [Serializable] class type is never null.
    /// </summary>
    internal static class Serialization
    {
        private const int maxDepth = 10;

        internal static void ApplyDefaults(object target, int depth)
        {
            for (Type type = target.GetType(); type != typeof(object); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public |
                                                           BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    Type fieldType = field.FieldType;
                    if (field.GetValue(target) != null || !(field.IsPublic || field.IsDefined(typeof(SerializeField))))
                    {
                        continue;
                    }
                    if (fieldType == typeof(string))
                    {
                        field.SetValue(target, string.Empty);
                    }
                    else if (fieldType.IsArray)
                    {
                        field.SetValue(target, Array.CreateInstance(fieldType.GetElementType(), 0));
                    }
                    else if (fieldType.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(fieldType) && depth < maxDepth)
                    {
                        object value = Activator.CreateInstance(fieldType, true);
                        ApplyDefaults(value, depth + 1);
                        field.SetValue(target, value);
                    }
                }
            }
        }
    }
}
