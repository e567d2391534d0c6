// A plain stand-in for the Unity engine, not Unity itself: what only the engine knows (input, the
// screen, the clicked GUI button, the data folder) is set here by whoever plays the engine, and it
// is told here of scene loads and quitting.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Debug
    {
        /// <summary>
        /// A line of the log, on standard error.
        /// </summary>
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public enum KeyCode
    {
        A,
        D,
        S
    }

    public static class Input
    {
        /// <summary>
        /// The keys pressed in this frame; each is down for that one frame.
        /// </summary>
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key);
        }
    }

    public static class GUI
    {
        /// <summary>
        /// The label of the on-screen button that the player clicked; Button reports it once.
        /// </summary>
        public static string clicked;

        public static bool Button(Rect position, string text)
        {
            if (text != clicked)
            {
                return false;
            }
            clicked = null;
            return true;
        }
    }

    public static class Screen
    {
        public static int width = 960;
        public static int height = 640;
    }

    public static class Application
    {
        /// <summary>
        /// The folder that holds Resources/, as Unity's Assets folder.
        /// </summary>
        public static string dataPath;
        public static bool quitRequested;

        public static void Quit()
        {
            quitRequested = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene asked for, which the engine loads at the end of the frame.
        /// </summary>
        public static string loading;

        public static void LoadScene(string sceneName)
        {
            loading = sceneName;
        }
    }
}
