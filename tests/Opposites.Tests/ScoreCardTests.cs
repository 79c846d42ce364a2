/*
 * Unit tests for ScoreCard: on a solo card each clear scores the line value times level times
 * combo and a miss resets the combo, while a combined card keeps its combo through a miss until
 * both values passed to ResetCombinedMultiplier are zero.
 */
using OppositesLib;
using Xunit;

namespace Opposites.Tests
{
    public class ScoreCardTests
    {
        [Fact]
        public void ClearsScoreLineValueTimesLevelTimesComboAndAMissEndsTheCombo()
        {
            var card = new ScoreCard(true, true) { ClearedLines = 8 };
            // The handler overwrites this each time, so it holds only the last clear's event.
            ScoreEventArgs scored = null;
            card.OnScore += (sender, e) => scored = e;

            card.CalculateScore(1);
            card.CalculateScore(2);

            // 100 x level 1 x combo 1, then 300 x level 2 (10 lines) x combo 2.
            Assert.Equal(100u + 1200u, card.Score);
            Assert.Equal(1200, scored.TotalScore);
            Assert.Equal(2, scored.Multiplier);
            Assert.Equal(2, card.HighestCombo);
            Assert.Equal(1, card.NumCombos);

            // Clearing zero lines counts as a miss.
            card.CalculateScore(0);
            Assert.Equal(0, card.Multiplier);
        }

        [Fact]
        public void CombinedCardKeepsItsComboUntilBothPlayersMiss()
        {
            var combined = new ScoreCard(false, true);
            combined.CalculateScore(1);
            // This miss alone does not end the combined combo.
            combined.CalculateScore(0);
            // A nonzero value here keeps the combo alive.
            combined.ResetCombinedMultiplier(0, 1);
            Assert.Equal(1, combined.Multiplier);

            combined.ResetCombinedMultiplier(0, 0);
            Assert.Equal(0, combined.Multiplier);
        }
    }
}
