// Stand-in for the HighScoreBuddy library's table: every entry kept in a JSON file across runs.
#region

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

#endregion

namespace HighScoreBuddy
{
    public class HighScoreTable : IHighScoreTable
    {
        private readonly string _path;
        private readonly Dictionary<string, List<HighScoreEntry>> _tables;

        public static string DefaultPath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "Opposites", "HighScores.json");
            }
        }

        /// <summary>
        /// Loads the tables saved at the path, or the default path when it is null.
        /// </summary>
        public HighScoreTable(string path = null)
        {
            _path = path ?? DefaultPath;
            _tables = File.Exists(_path)
                ? JsonSerializer.Deserialize<Dictionary<string, List<HighScoreEntry>>>(File.ReadAllText(_path))
                : new Dictionary<string, List<HighScoreEntry>>();
        }

        public bool IsHighScore(string table, uint score, int num)
        {
            return Beats(GetHighScoreList(table, false), score, num);
        }

        public bool IsDailyHighScore(string table, uint score, int num)
        {
            return Beats(GetHighScoreList(table, true), score, num);
        }

        /// <summary>
        /// Adds the entry dated now and saves every table.
        /// </summary>
        public void AddHighScore(string table, uint score, string name, object extra)
        {
            if (!_tables.TryGetValue(table, out var entries))
            {
                entries = _tables[table] = new List<HighScoreEntry>();
            }
            entries.Add(new HighScoreEntry { Initials = name, Score = score, Date = DateTime.Now });
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_path)));
            File.WriteAllText(_path, JsonSerializer.Serialize(_tables));
        }

        public IList<HighScoreEntry> GetHighScoreList(string table, bool daily)
        {
            if (!_tables.TryGetValue(table, out var entries))
            {
                return new List<HighScoreEntry>();
            }
            return entries.Where(e => !daily || e.Date.Date == DateTime.Today)
                .OrderByDescending(e => e.Score).ToList();
        }

        private static bool Beats(IList<HighScoreEntry> entries, uint score, int num)
        {
            return entries.Count < num || score > entries[num - 1].Score;
        }
    }
}
