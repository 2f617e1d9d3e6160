// Stands in for the Google Play Games plugin's platform (namespace GooglePlayGames): sign-in (it
// succeeds), sign-out, achievements (kept in a file under Application.persistentDataPath; showing
// them prints them) and the saved-game client.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Instance { get; private set; }

        // Makes the Play Games platform the one the game talks to.
        public static void Activate()
        {
            if (Instance == null)
                Instance = new PlayGamesPlatform();
        }

        bool m_isSignedIn;

        public SavedGameClient SavedGame { get; private set; }

        PlayGamesPlatform()
        {
            SavedGame = new SavedGameClient(this);
        }

        // The folder that holds the account's achievements and saved games.
        internal static string Folder
        {
            get { return Path.Combine(Application.persistentDataPath, "PlayGames"); }
        }

        static string AchievementsFile
        {
            get { return Path.Combine(Folder, "achievements.txt"); }
        }

        public void Authenticate(Action<bool> callback)
        {
            // The callback runs inside this call, before Authenticate returns, while the real
            // plugin answers only after its sign-in flow has finished.
            m_isSignedIn = true;
            Debug.Log("Play Games: signed in");
            callback(true);
        }

        public bool IsAuthenticated()
        {
            return m_isSignedIn;
        }

        public void SignOut()
        {
            m_isSignedIn = false;
            Debug.Log("Play Games: signed out");
        }

        public void UnlockAchievement(string achievementId, Action<bool> callback)
        {
            if (!m_isSignedIn)
            {
                callback(false);
                return;
            }

            List<string> unlocked = GetUnlocked();
            if (!unlocked.Contains(achievementId))
            {
                Directory.CreateDirectory(Folder);
                File.AppendAllText(AchievementsFile, achievementId + "\n");
            }
            callback(true);
        }

        public void ShowAchievementsUI()
        {
            if (!m_isSignedIn)
            {
                Debug.Log("Play Games: not signed in");
                return;
            }

            List<string> unlocked = GetUnlocked();
            Debug.Log(string.Format("Play Games: achievements shown ({0} unlocked{1}{2})", unlocked.Count,
                unlocked.Count > 0 ? ": " : string.Empty, string.Join(", ", unlocked)));
        }

        static List<string> GetUnlocked()
        {
            List<string> unlocked = new List<string>();
            if (File.Exists(AchievementsFile))
            {
                foreach (string line in File.ReadAllLines(AchievementsFile))
                {
                    if (line.Length > 0)
                        unlocked.Add(line);
                }
            }
            return unlocked;
        }
    }
}
