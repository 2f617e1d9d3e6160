// Stand-in for UnityEngine.Debug: log lines go to the player's output (Host.Output).
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) { Host.Output("" + message); }
        public static void LogError(object message) { Host.Output("Error: " + message); }
        public static void LogException(Exception exception) { Host.Output("Exception: " + exception); }
    }
}
