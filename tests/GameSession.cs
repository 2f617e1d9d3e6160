using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;

/// <summary>
/// Starts the built player as a user does (dotnet player.dll, which loads scene Init), types the
/// commands into its standard input and returns what it printed. Each session gets the save folder it
/// is given (WORDGAME_DATA_DIR), so a second session on the same folder finds the first one's progress.
/// </summary>
public static class GameSession
{
    public static string NewDataDir()
    {
        string dir = Path.Combine(Path.GetTempPath(), "wordgame-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        return dir;
    }

    public static string Run(string dataDir, params string[] commands)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "player.dll"))
        {
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
            RedirectStandardError = true,
            UseShellExecute = false,
        };
        start.Environment["WORDGAME_DATA_DIR"] = dataDir;
        using (Process process = Process.Start(start))
        {
            var error = process.StandardError.ReadToEndAsync();
            var output = process.StandardOutput.ReadToEndAsync();
            foreach (string command in commands) process.StandardInput.WriteLine(command);
            process.StandardInput.Close();
            if (!process.WaitForExit(120000)) { process.Kill(true); throw new TimeoutException("the player did not stop"); }
            return output.Result + error.Result;
        }
    }

    /// <summary>What each `show` printed, in order.</summary>
    public static string[] Shows(string output)
    {
        return output.Split("-- show").Skip(1).ToArray();
    }

    /// <summary>
    /// A save folder where the themes before `theme` are cleared with all their levels (the level counts
    /// of the game's theme table; a hidden stage stays unplayed), the levels of `theme` before `level`
    /// too, `level` is being played, the tutorials are done and today's gift is taken.
    /// </summary>
    public static string SaveAt(int theme, int level, int coin = 100)
    {
        string dir = NewDataDir();
        JArray table = JArray.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Resources", "Table", "Theme.json")));
        var themes = new JArray();
        var levels = new JArray();
        for (int t = 1; t <= theme; t++)
        {
            themes.Add(new JObject { ["index"] = t, ["isOpen"] = true, ["isClear"] = t < theme });
            int last = t < theme ? (int)table[t - 1]["level"] - Math.Sign((int)table[t - 1]["bonuslevel"]) : level;
            for (int l = 1; l <= last; l++)
                levels.Add(new JObject { ["themeIndex"] = t, ["levelIndex"] = l, ["isClear"] = t < theme || l < level, ["isPlay"] = t == theme && l == level });
        }
        var save = new JObject
        {
            ["common"] = new JObject { ["m_commonData"] = new JObject { ["coin"] = coin, ["refreshTime"] = "2999-01-01T00:00:00" } },
            ["theme"] = new JObject { ["listThemeData"] = themes, ["listLevelData"] = levels },
        };
        File.WriteAllText(Path.Combine(dir, "SaveData.json"), save.ToString());
        File.WriteAllText(Path.Combine(dir, "PlayerPrefs.json"), "{\"TUTORIAL_LEVEL\":\"5\"}");
        return dir;
    }
}
