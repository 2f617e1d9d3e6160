// Stands in for the Flurry Analytics Unity plugin (namespace FlurryAnalytics): the Flurry service
// object, its log level and analytics sessions, recorded in a file under
// Application.persistentDataPath (the game runs as its Android build, so the Android key is used).
using System;
using System.IO;
using UnityEngine;

namespace FlurryAnalytics
{
    public enum LogLevel
    {
        None,
        All,
    }

    public interface IAnalytics
    {
        void SetLogLevel(LogLevel level);
        void StartSession(string iosApiKey, string androidApiKey);
    }

    // The one component of type T, made on first use and kept across scenes.
    public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        static T s_instance;

        public static T Instance
        {
            get
            {
                if (s_instance == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    DontDestroyOnLoad(go);
                    s_instance = go.AddComponent<T>();
                }
                return s_instance;
            }
        }
    }

    public class Flurry : MonoSingleton<Flurry>, IAnalytics
    {
        LogLevel m_logLevel;

        public void SetLogLevel(LogLevel level)
        {
            m_logLevel = level;
        }

        public void StartSession(string iosApiKey, string androidApiKey)
        {
            string folder = Path.Combine(Application.persistentDataPath, "Flurry");
            Directory.CreateDirectory(folder);
            File.AppendAllText(Path.Combine(folder, "sessions.txt"), string.Format("{0:o} {1}\n", DateTime.UtcNow, androidApiKey));

            if (m_logLevel == LogLevel.All)
                Debug.Log("Flurry: session started for " + androidApiKey);
        }
    }
}
