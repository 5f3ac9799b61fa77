// Stand-in for Unity's scenes and frame loop, UI and TextMeshPro.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.EventSystems { }

namespace UnityEngine.UI
{
    public class Button : Component { public ButtonClickedEvent onClick = new(); }

    public class ButtonClickedEvent
    {
        private Action listeners;

        public void AddListener(Action call) => listeners += call;
        public void Invoke() => listeners?.Invoke();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Action[] scenes;
        internal static readonly List<GameObject> objects = new();
        private static readonly HashSet<MonoBehaviour> started = new();

        public static void LoadScene(int sceneBuildIndex)
        {
            // Destroys the old scene at once; Unity's LoadScene completes only in the next frame.
            foreach (Object old in objects.SelectMany(o => o.components.Append<Object>(o))) old.destroyed = true;
            objects.Clear();
            scenes[sceneBuildIndex]();
        }

        public static void RunFrame()
        {
            foreach (string message in new[] { "Start", "Update", "LateUpdate" })
            {
                foreach (MonoBehaviour behaviour in objects.ToList().SelectMany(o => o.components).OfType<MonoBehaviour>())
                {
                    if (!behaviour.enabled || message == "Start" && !started.Add(behaviour)) continue;
                    behaviour.Call(message);
                }
            }
        }
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component { public string text; }
}
