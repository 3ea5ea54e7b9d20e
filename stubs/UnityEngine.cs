// Stands in for the Unity engine, which is not rebuilt here: only the UnityEngine members that
// src/choix.cs and src/menu.cs call, plus what the start (example/) reads to play the engine's part.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class MonoBehaviour
    {
        public static void print(object message)
        {
            Console.WriteLine(message);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class GameObject
    {
        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }
    }

    public static class Random
    {
        private static readonly System.Random tirage = new System.Random();

        /// <summary>
        /// A random int from min to max, max left out.
        /// </summary>
        public static int Range(int min, int max)
        {
            return tirage.Next(min, max);
        }
    }

    public static class Application
    {
        /// <summary>
        /// Set by Quit; the start reads it and stops.
        /// </summary>
        public static bool quitte;

        public static void Quit()
        {
            quitte = true;
        }
    }
}

namespace UnityEngine.UI
{
    public class Dropdown
    {
        public List<string> options = new List<string>();

        public void ClearOptions()
        {
            options.Clear();
        }

        public void AddOptions(List<string> listes)
        {
            options.AddRange(listes);
        }
    }

    public class Text
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The build index asked for by LoadSceneAsync; the start loads it after the frame.
        /// </summary>
        public static int? demandee;

        public static void LoadSceneAsync(int sceneIndex)
        {
            demandee = sceneIndex;
        }
    }
}
