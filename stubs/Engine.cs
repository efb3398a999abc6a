// Stand-in for the Unity engine's own part, which no script calls: the scene that holds the GameObjects,
// the frame loop that calls Start, Update and coroutines, and the field setting that a scene file does.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        private static readonly List<IEnumerator> coroutines = new List<IEnumerator>();

        // Starts an empty scene.
        public static void NewScene()
        {
            scene.Clear();
            coroutines.Clear();
            Time.deltaTime = 0;
        }

        // Sets a component's field by name, public or [SerializeField], as loading a scene does.
        public static void SetField(Component component, string fieldName, object value)
        {
            component.GetType().GetField(fieldName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
        }

        // Plays one frame: Start on each behaviour not started yet, then Update on all, then every
        // coroutine on to its next yield.
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            MonoBehaviour[] behaviours = ActiveComponents().OfType<MonoBehaviour>().ToArray();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                Call(behaviour, "Update");
            }
            foreach (IEnumerator routine in coroutines.ToArray())
            {
                if (!routine.MoveNext())
                {
                    coroutines.Remove(routine);
                }
            }
        }

        // Runs the coroutine to its first yield now, as Unity does, and on from there each frame.
        internal static void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                coroutines.Add(routine);
            }
        }

        internal static IEnumerable<Component> ActiveComponents()
        {
            return scene.Where(go => go.activeSelf).SelectMany(go => go.components);
        }

        internal static void Call(MonoBehaviour behaviour, string methodName, params object[] args)
        {
            behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, args);
        }
    }
}
