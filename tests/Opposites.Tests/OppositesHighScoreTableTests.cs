/*
 * Runs OppositesHighScoreTable's check-and-add steps against HighScoreTable files at fresh
 * temporary paths, with a toast recorder that keeps each message shown. CheckForHighScores reports
 * whether a card would place, and AddHighScores writes the entry and shows a toast when it adds
 * one. Opening a new table on the same path reads back what was saved.
 */
using System.Collections.Generic;
using System.IO;
using HighScoreBuddy;
using Microsoft.Xna.Framework;
using OppositesLib;
using ToastBuddyLib;
using Xunit;

namespace Opposites.Tests
{
    public class OppositesHighScoreTableTests
    {
        /// <summary>
        /// Keeps each message in order and ignores the colour.
        /// </summary>
        private class ToastRecorder : IToastBuddy
        {
            public List<string> Messages { get; } = new List<string>();

            public void ShowMessage(string message, Color color)
            {
                Messages.Add(message);
            }
        }

        private static string TempPath()
        {
            // GetTempFileName creates an empty file to reserve a unique name; deleting it leaves
            // the path free, so the table begins with no saved file.
            var path = Path.GetTempFileName();
            File.Delete(path);
            return path;
        }

        [Fact]
        public void AHighScoreIsSavedInItsTableWithAToast()
        {
            var path = TempPath();
            var toasts = new ToastRecorder();
            var team = new ScoreCard(false, true) { PlayerName = "ABC" };
            // Hard dropping 50 cells scores 100, two points a cell.
            team.AddHardDrop(50);

            // Each step opens its own table on the path; the third, below, reads back what
            // AddHighScores saved.
            Assert.True(OppositesHighScoreTable.CheckForHighScores(team, new HighScoreTable(path)));
            OppositesHighScoreTable.AddHighScores(team, new HighScoreTable(path), toasts);

            // This card's toast names the combined score.
            Assert.Equal(new[] { "Combined High Score: 100" }, toasts.Messages);
            var saved = Assert.Single(new HighScoreTable(path).GetHighScoreList(OppositesHighScoreTable.HighScoreTeamTableName, false));
            // The card's PlayerName becomes the entry's initials.
            Assert.Equal(("ABC", 100u), (saved.Initials, saved.Score));
        }

        [Fact]
        public void AScoreBelowAFullTableIsNotAdded()
        {
            var table = new HighScoreTable(TempPath());
            for (var i = 0; i < OppositesHighScoreTable.NumHighScores; i++)
            {
                // NumHighScores entries of 1000 fill the single table.
                table.AddHighScore(OppositesHighScoreTable.HighScoreSingleTableName, 1000, "TOP", null);
            }
            var toasts = new ToastRecorder();
            var single = new ScoreCard(true, true) { PlayerName = "LOW" };
            // One soft drop scores far below the lowest entry of 1000.
            single.AddSoftDrop();

            Assert.False(OppositesHighScoreTable.CheckForHighScores(single, table));
            OppositesHighScoreTable.AddHighScores(single, table, toasts);

            Assert.Empty(toasts.Messages);
            // The count is unchanged and no toast was shown.
            Assert.Equal(OppositesHighScoreTable.NumHighScores, table.GetHighScoreList(OppositesHighScoreTable.HighScoreSingleTableName, false).Count);
        }
    }
}
