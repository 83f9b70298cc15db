// Stand-in of the Unity engine, written for BBQ Dad (not Unity's code): the player loop. Unity runs it itself;
// here the host (the start, the tests) calls Frame for each frame, with the object clicked in it if any.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<GameObject> destroying = new List<GameObject>();
        static string lastLine;
        static int repeats;

        // an empty scene, its clock at 0
        public static void NewScene()
        {
            roots.Clear();
            destroying.Clear();
            AudioSettings.dspTime = 0;
        }

        // every object of the scene, parents before their children
        public static List<GameObject> Objects()
        {
            var found = new List<GameObject>();
            foreach (GameObject root in roots.ToList())
                AddTree(root.transform, found);
            return found;
        }

        static void AddTree(Transform transform, List<GameObject> found)
        {
            found.Add(transform.gameObject);
            foreach (Transform child in transform.children)
                AddTree(child, found);
        }

        // Start once on each script before its first Update, OnMouseOver on the clicked object's scripts,
        // Update on every script active in the hierarchy; what was destroyed leaves at the end.
        public static void Frame(float deltaTime, GameObject clicked = null)
        {
            Time.deltaTime = deltaTime;
            AudioSettings.dspTime += deltaTime;
            List<MonoBehaviour> scripts = Objects().SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour script in scripts)
            {
                if (!script.started && script.gameObject.activeInHierarchy)
                {
                    script.started = true;
                    Call(script, "Start");
                }
            }
            if (clicked != null && clicked.activeInHierarchy)
            {
                Input.mouseDown = true;
                foreach (MonoBehaviour script in clicked.components.OfType<MonoBehaviour>().ToList())
                    Call(script, "OnMouseOver");
            }
            foreach (MonoBehaviour script in scripts)
                if (script.started && script.gameObject.activeInHierarchy)
                    Call(script, "Update");
            Input.mouseDown = false;
            foreach (AudioSource source in Objects().SelectMany(o => o.components).OfType<AudioSource>())
                source.Tick();
            foreach (GameObject gone in destroying)
            {
                var parts = new List<GameObject>();
                AddTree(gone.transform, parts);
                parts.ForEach(part => part.destroyed = true);
                gone.transform.parent = null;
                roots.Remove(gone);
            }
            destroying.Clear();
        }

        // Start, Update and OnMouseOver are called by name, public or private
        static void Call(MonoBehaviour script, string method)
        {
            MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            found?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        // A line of the console; a line repeated frame after frame is printed once, then counted (Unity's Collapse).
        internal static void Log(string line)
        {
            if (line == lastLine)
            {
                repeats++;
                return;
            }
            Flush();
            Console.WriteLine(line);
            lastLine = line;
        }

        public static void Flush()
        {
            if (repeats > 0)
                Console.WriteLine("  (and " + repeats + " times more)");
            repeats = 0;
            lastLine = null;
        }
    }
}
