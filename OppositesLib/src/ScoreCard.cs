/*
 * Tracks one score. Line clears feed a multiplier that grows with consecutive clearing landings
 * and drives both points and combo statistics, while drops add small fixed bonuses. Each clear
 * raises OnScore before Score is updated.
 */
#region

using System;

#endregion

namespace OppositesLib
{
    public class ScoreCard
    {
        #region Public Fields

        public uint Score { get; private set; }
        public int Multiplier { get; private set; }

        public int ClearedLines { get; set; }

        public bool IsPlayerOne { get; set; }

        public bool IsAi { get; set; }

        public bool IsSinglePlayer { get; protected set; }

        public int Level
        {
            // Starts at 1 and rises every 10 lines: 0 to 9 lines is level 1, 10 to 19 is level 2.
            get { return ClearedLines/10 + 1; }
        }

        public string PlayerName { get; set; }

        public int HighestCombo { get; private set; }

        public int Singles { get; private set; }
        public int Doubles { get; private set; }
        public int Triples { get; private set; }
        public int Quads { get; private set; }

        private int TotalCombo { get; set; }
        public int NumCombos { get; private set; }

        public float AvgCombo
        {
            // Mean of the multipliers from landings that reached a combo. Multipliers 2 and 3
            // average 2.5.
            get
            {
                if (NumCombos > 0)
                {
                    return (float) TotalCombo/NumCombos;
                }

                return 0;
            }
        }

        public int NumLinesWithCombo { get; private set; }

        #endregion

        #region Constructor

        public ScoreCard(bool singlePlayer, bool p1)
        {
            ClearedLines = 0;
            Score = 0;
            Multiplier = 0;
            IsSinglePlayer = singlePlayer;
            HighestCombo = 0;

            IsPlayerOne = p1;
        }

        #endregion

        #region Public Methods

        public void CalculateScore(int linesAdded)
        {
            // A single-player card loses its multiplier on any landing that clears nothing. A
            // combined card keeps it here and is reset only through ResetCombinedMultiplier.
            if (IsSinglePlayer && linesAdded == 0)
            {
                Multiplier = 0;
            }
            if (linesAdded == 0)
            {
                return;
            }
            ClearedLines += linesAdded;
            Multiplier++;

            if (Multiplier > HighestCombo)
            {
                HighestCombo = Multiplier;
            }

            // Only landings whose multiplier is above 1 count toward combo statistics.
            if (Multiplier > 1)
            {
                TotalCombo += Multiplier;
                NumCombos++;
            }

            float lineMult = 0;
            switch (linesAdded)
            {
                case 1:
                    lineMult = TetrisValues.OneLineScore;
                    Singles++;
                    break;
                case 2:
                    lineMult = TetrisValues.TwoLineScore;
                    Doubles++;
                    break;
                case 3:
                    lineMult = TetrisValues.ThreeLineScore;
                    Triples++;
                    break;
                case 4:
                    lineMult = TetrisValues.FourLineScore;
                    Quads++;
                    break;
            }

            // Level is read after ClearedLines grows. A first double taking the count from 9 to 11
            // scores TwoLineScore * 2 * 1. More than four lines give 0.
            float points = lineMult*Level*Multiplier;

            if (OnScore != null)
            {
                OnScore(this, new ScoreEventArgs((int) lineMult, linesAdded, Level, Multiplier, (int) points));
            }

            Score += (uint) (points);
        }

        public void AddSoftDrop()
        {
            Score += 1;
        }

        public void AddHardDrop(uint numCellsDropped)
        {
            Score += 2*numCellsDropped;
        }

        public void ResetCombinedMultiplier(int p1Multiplier, int p2Multiplier)
        {
            // The combined multiplier drops to 0 only when neither player's multiplier is above 0.
            if (p1Multiplier <= 0 && p2Multiplier <= 0)
            {
                Multiplier = 0;
            }
        }

        #endregion

        public event EventHandler<ScoreEventArgs> OnScore;
    }
}
