// Stand-in for PerpetualEngine's SimpleStorage: named groups of string settings, each kept in a
// JSON file under the user's local application data.
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

#endregion

namespace PerpetualEngine.Storage
{
    public class SimpleStorage
    {
        private readonly string _path;
        private readonly Dictionary<string, string> _values;

        /// <summary>
        /// The Android context given at start; nothing here needs it.
        /// </summary>
        public static object Context { get; private set; }

        private SimpleStorage(string path)
        {
            _path = path;
            _values = File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                : new Dictionary<string, string>();
        }

        public static void SetContext(object context)
        {
            Context = context;
        }

        public static SimpleStorage EditGroup(string name)
        {
            return new SimpleStorage(Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Opposites",
                "SimpleStorage", name + ".json"));
        }

        /// <summary>
        /// The value saved under the key, or null when there is none.
        /// </summary>
        public string Get(string key)
        {
            return _values.TryGetValue(key, out var value) ? value : null;
        }

        /// <summary>
        /// Saves the value under the key, to the group's file at once.
        /// </summary>
        public void Put(string key, string value)
        {
            _values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            File.WriteAllText(_path, JsonSerializer.Serialize(_values));
        }
    }
}
