// Stand-in for the Unity engine: only the members that the lobby's scripts and the host (example/) call.
using System;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        // the engine's messaging: calls the named method of this component, of any access
        public void SendMessage(string methodName, object value)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                Console.WriteLine("SendMessage " + methodName + " has no receiver!");
                return;
            }
            method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class GameObject
    {
        public string name;
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
        }

        public void SetActive(bool value)
        {
            if (value != activeSelf)
            {
                Console.WriteLine(name + (value ? " shown" : " hidden"));
            }
            activeSelf = value;
        }
    }

    public static class Time
    {
        public static float deltaTime; // set by the host each frame
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Application
    {
        public static string persistentDataPath = AppContext.BaseDirectory;
    }

    public class TextAsset
    {
        public string text;
    }

    public static class Resources
    {
        // src/Assets/Resources/PATH.txt, copied to the output folder
        public static TextAsset Load(string path)
        {
            return new TextAsset { text = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", path + ".txt")) };
        }
    }

    public class AudioSource
    {
        public string name;

        public void Play()
        {
            Console.WriteLine("sound " + name);
        }
    }
}
