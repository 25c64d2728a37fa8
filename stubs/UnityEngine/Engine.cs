// A stand-in for the Unity engine and TextMeshPro, not the engine: only the members that src/ calls.
using System;

namespace UnityEngine
{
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
            activeSelf = value;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Random
    {
        /// <summary>
        /// Like the engine's int overload, max is never returned.
        /// </summary>
        public static int Range(int min, int max)
        {
            return System.Random.Shared.Next(min, max);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Set by Quit; the host reads it and stops.
        /// </summary>
        public static bool quitCalled;

        public static void Quit()
        {
            quitCalled = true;
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class SerializeField : Attribute
    {
    }
}

namespace UnityEngine.UI
{
    public class Image
    {
        public Color color;
    }

    public class Button
    {
        public Image image = new Image();
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The build index asked for; the host loads that scene at the next frame.
        /// </summary>
        public static int? requestedScene;

        public static void LoadScene(int sceneBuildIndex)
        {
            requestedScene = sceneBuildIndex;
        }
    }
}

namespace TMPro
{
    public class TMP_Text
    {
        public string text;
    }
}
