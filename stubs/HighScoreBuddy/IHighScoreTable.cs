// Stand-in for the HighScoreBuddy library: named tables of high scores, all-time and today's.
#region

using System;
using System.Collections.Generic;

#endregion

namespace HighScoreBuddy
{
    public class HighScoreEntry
    {
        public string Initials { get; set; }
        public uint Score { get; set; }
        public DateTime Date { get; set; }
    }

    public interface IHighScoreTable
    {
        /// <summary>
        /// True when the table holds fewer than num entries or the score beats the lowest of its best num.
        /// </summary>
        bool IsHighScore(string table, uint score, int num);

        /// <summary>
        /// IsHighScore over today's entries only.
        /// </summary>
        bool IsDailyHighScore(string table, uint score, int num);

        void AddHighScore(string table, uint score, string name, object extra);

        /// <summary>
        /// The table's entries, or today's only when daily is set, best first.
        /// </summary>
        IList<HighScoreEntry> GetHighScoreList(string table, bool daily);
    }
}
