using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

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

    /// <summary>What the last `show` printed.</summary>
    public static string LastShow(string output)
    {
        int at = output.LastIndexOf("-- show", StringComparison.Ordinal);
        return at < 0 ? "" : output.Substring(at);
    }
}
