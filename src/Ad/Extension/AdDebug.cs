using UnityEngine;

namespace Ad.Extension
{
    /// <summary>
    /// Log of the ad layer
    /// </summary>
    public static class AdDebug
    {
        public static void Log(string message)
        {
            Debug.Log(message);
        }

        public static void LogWarning(string message)
        {
            Debug.LogWarning(message);
        }
    }
}
