// Stand-in for the Unity engine: only what the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class GameObject
    {
        public bool activeSelf { get; private set; } = true;
        public void SetActive(bool value) => activeSelf = value;
    }

    public class MonoBehaviour
    {
        public GameObject gameObject { get; } = new GameObject();
        /// <summary>
        /// This runs the routine only up to its first yield, unlike Unity, which resumes it on
        /// later frames until it ends.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) => routine.MoveNext();
    }

    public class WaitForSeconds
    {
        public WaitForSeconds(float seconds) { }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void Save() => File.WriteAllText("PlayerPrefs.txt", string.Join("\n", values));
    }
}

namespace UnityEngine.UI
{
    public class Button : MonoBehaviour
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            Action calls;
            public void AddListener(Action call) => calls += call;
            public void RemoveListener(Action call) => calls -= call;
            public void Invoke() => calls?.Invoke();
        }
    }
}
