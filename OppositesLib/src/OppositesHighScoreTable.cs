/*
 * Decides whether a finished ScoreCard qualifies for the high score lists and records it.
 * Single-player cards use the "Single" table and team cards the "Team" table. A score qualifies
 * for the top 25 all time or, only while HasDailyHighScores is set, the top 10 for the day.
 */
#region

using HighScoreBuddy;
using Microsoft.Xna.Framework;

#endregion

namespace OppositesLib
{
    public static class OppositesHighScoreTable
    {
        #region Properties

        public static bool HasDailyHighScores { get; set; }

        #endregion

        #region Constants

        public const string HighScoreSingleTableName = "Single";
        public const string HighScoreTeamTableName = "Team";

        private const string SingleMessage = "High Score: {0}";
        private const string TeamMessage = "Combined High Score: {0}";

        public const int NumHighScores = 25;
        private const int NumDailyHighScores = 10;

        #endregion

        #region Public Methods

        public static bool CheckForHighScores(ScoreCard scoreCard, IHighScoreTable highScores)
        {
            string table = HighScoreSingleTableName;
            if (!scoreCard.IsSinglePlayer)
            {
                table = HighScoreTeamTableName;
            }

            // && binds tighter than ||, so the daily check counts only when HasDailyHighScores is
            // true.
            return highScores.IsHighScore(table, scoreCard.Score, NumHighScores)
                   || HasDailyHighScores && highScores.IsDailyHighScore(table, scoreCard.Score, NumDailyHighScores);
        }

        public static void AddHighScores(ScoreCard scoreCard, IHighScoreTable highScores, ToastBuddyLib.IToastBuddy messageDisplay)
        {
            var table = HighScoreSingleTableName;
            var message = SingleMessage;

            if (!scoreCard.IsSinglePlayer)
            {
                table = HighScoreTeamTableName;
                message = TeamMessage;
            }

            if (highScores.IsHighScore(table, scoreCard.Score, NumHighScores)
                || HasDailyHighScores && highScores.IsDailyHighScore(table, scoreCard.Score, NumDailyHighScores))
            {
                // Repeats the CheckForHighScores test, then stores the score under PlayerName and
                // shows a yellow toast. A team card with 5400 shows "Combined High Score: 5400".
                highScores.AddHighScore(table, scoreCard.Score, scoreCard.PlayerName, null);
                messageDisplay.ShowMessage(string.Format(message, scoreCard.Score), Color.Yellow);
            }
        }

        #endregion
    }
}
