// Stands in for the Google Play Games plugin's saved games (namespace GooglePlayGames): a saved game
// is opened by name, written with a description and read back, kept as files in
// <persistentDataPath>/PlayGames/SavedGames. Signed out, every request fails.
using System;
using System.IO;

namespace GooglePlayGames
{
    public enum SavedGameRequestStatus
    {
        Success,
        AuthenticationError,
    }

    public class SavedGameMetadata
    {
        public string Filename { get; internal set; }
        public string Description { get; internal set; }
        // UTC; DateTime.MinValue for a saved game never written.
        public DateTime LastModifiedTimestamp { get; internal set; }
    }

    public class SavedGameClient
    {
        readonly PlayGamesPlatform m_platform;

        internal SavedGameClient(PlayGamesPlatform platform)
        {
            m_platform = platform;
        }

        static string GetPath(string filename, string extension)
        {
            return Path.Combine(PlayGamesPlatform.Folder, "SavedGames", filename + extension);
        }

        // Opens the saved game of that name; one never written has an empty description.
        public void Open(string filename, Action<SavedGameRequestStatus, SavedGameMetadata> callback)
        {
            if (!m_platform.IsAuthenticated())
            {
                callback(SavedGameRequestStatus.AuthenticationError, null);
                return;
            }

            callback(SavedGameRequestStatus.Success, ReadMetadata(filename));
        }

        /// <summary>
        /// This accepts any metadata that has a filename, including one that was never opened or
        /// was already committed. The real plugin commits only to a saved game that is still open.
        /// </summary>
        public void CommitUpdate(SavedGameMetadata metadata, string description, byte[] data, Action<SavedGameRequestStatus, SavedGameMetadata> callback)
        {
            if (!m_platform.IsAuthenticated())
            {
                callback(SavedGameRequestStatus.AuthenticationError, null);
                return;
            }

            Directory.CreateDirectory(Path.GetDirectoryName(GetPath(metadata.Filename, ".data")));
            File.WriteAllBytes(GetPath(metadata.Filename, ".data"), data);
            File.WriteAllText(GetPath(metadata.Filename, ".desc"), description);
            callback(SavedGameRequestStatus.Success, ReadMetadata(metadata.Filename));
        }

        public void ReadBinaryData(SavedGameMetadata metadata, Action<SavedGameRequestStatus, byte[]> callback)
        {
            if (!m_platform.IsAuthenticated())
            {
                callback(SavedGameRequestStatus.AuthenticationError, null);
                return;
            }

            string path = GetPath(metadata.Filename, ".data");
            callback(SavedGameRequestStatus.Success, File.Exists(path) ? File.ReadAllBytes(path) : new byte[0]);
        }

        static SavedGameMetadata ReadMetadata(string filename)
        {
            SavedGameMetadata metadata = new SavedGameMetadata { Filename = filename, Description = string.Empty, LastModifiedTimestamp = DateTime.MinValue };
            string dataPath = GetPath(filename, ".data");
            if (File.Exists(dataPath))
            {
                metadata.LastModifiedTimestamp = File.GetLastWriteTimeUtc(dataPath);
                metadata.Description = File.ReadAllText(GetPath(filename, ".desc"));
            }
            return metadata;
        }
    }
}
