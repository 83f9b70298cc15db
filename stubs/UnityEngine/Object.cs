// Stand-in of the Unity engine, written for BBQ Dad from the scripts' calls (not Unity's code):
// the base of every object in a scene, with Instantiate and Destroy.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // false when null or destroyed
        public static implicit operator bool(Object o)
        {
            return o is not null && !o.destroyed;
        }

        // Copies the object with its children and components; references into the original point into the copy.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(original, copies);
            foreach (var pair in copies)
            {
                for (Type type = pair.Key.GetType(); type != typeof(Component) && type != typeof(Behaviour) && type != typeof(MonoBehaviour) && type != typeof(GameObject); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (type == typeof(Transform) && field.FieldType != typeof(Vector3) && field.FieldType != typeof(Quaternion))
                            continue;
                        object value = field.GetValue(pair.Key);
                        if (value is Object o && copies.TryGetValue(o, out Object mapped))
                            value = mapped;
                        else if (value is Material material)
                            value = new Material { mainTexture = material.mainTexture };
                        field.SetValue(pair.Value, value);
                    }
                }
            }
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        static GameObject CopyTree(GameObject original, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name);
            copy.active = original.active;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.components)
                if (component is not Transform)
                    copies[component] = copy.AddComponent(component.GetType(), false);
            foreach (Transform child in original.transform.children)
                CopyTree(child.gameObject, copies).transform.parent = copy.transform;
            return copy;
        }

        // Takes the object and its children out of the scene at the end of the frame.
        public static void Destroy(Object obj)
        {
            Engine.destroying.Add((GameObject)obj);
        }
    }
}
