using System.Collections.Generic;

namespace Act
{
    /// <summary>
    /// The values the game's server sent, by key
    /// </summary>
    public static class ActData
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();

        public static void Set(string key, string value)
        {
            values[key] = value;
        }

        /// <summary>
        /// The value, or "" when missing
        /// </summary>
        public static string GetString(string key)
        {
            return values.TryGetValue(key, out string value) ? value : string.Empty;
        }

        /// <summary>
        /// The value as an int, or 0 when missing or not a number
        /// </summary>
        public static int GetInt(string key)
        {
            int.TryParse(GetString(key), out int value);
            return value;
        }
    }
}
