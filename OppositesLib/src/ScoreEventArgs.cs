/*
 * Carries one clear's figures from ScoreCard.OnScore. Score is the line-count multiplier, and
 * TotalScore is the points that clear adds, not the running total.
 */
#region

using System;

#endregion

namespace OppositesLib
{
    public class ScoreEventArgs : EventArgs
    {
        public int Score { get; set; }
        public int Lines { get; set; }
        public int Multiplier { get; set; }
        public int Level { get; set; }
        public int TotalScore { get; set; }

        public ScoreEventArgs(int score, int lines, int level, int multiplier, int totalScore)
        {
            Score = score;
            Lines = lines;
            Level = level;
            Multiplier = multiplier;
            TotalScore = totalScore;
        }
    }
}
