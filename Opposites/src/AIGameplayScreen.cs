/*
 * Runs a match between two AI players on one shared field, as a demo. InitGame lets the base class
 * build the field and then creates both players with opposite "singles" flags picked at random. It
 * also starts every score card at 80 cleared lines and has each player choose a target. Update
 * drives both players against the field and the combined score card, and calls InitGame whenever
 * either UpdateInput returns false. When the field's dropped-block count changes, both players
 * choose new targets, and the combined multiplier is recomputed from the two players' multipliers.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using MenuBuddy;

using OppositesLib;

using RandomExtensions;

using System;

namespace Opposites
{
    public class AIGameplayScreen : BaseGameplayScreen
    {
        #region Initialization
        public AIGameplayScreen(string screenName, GameSetup gameSetup) : base(screenName, gameSetup)
        {
            Transition.OnTime = 0.75f;
            Transition.OffTime = 0.75f;

            CoveredByOtherScreens = false;
            CoverOtherScreens = true;
        }

        public AIGameplayScreen(GameSetup gameSetup) : this("AIGameplayScreen", gameSetup) { }

        /// Play a game with two AI players, to showcase an attract mode. Nobody wins for now.
        protected override void InitGame()
        {
            base.InitGame();

            // The seed is the millisecond part of the clock, so it is always between 0 and 999.
            var random = new Random(DateTime.Now.Millisecond);

            // One coin flip decides both flags, so the two players always get opposite values.
            var singles = random.NextBool();

            Players[0] = new AIPlayer(GameSetup.P1DropDirection, GameField, null, singles);
            Players[1] = new AIPlayer(GameSetup.P2DropDirection, GameField, null, !singles);

            // The combined card and both player cards all start at the same 80, so they stay in
            // step from the first frame.
            CombinedScoreCard.ClearedLines = 80;
            Players[0].ScoreCard.ClearedLines = 80;
            Players[1].ScoreCard.ClearedLines = 80;

            Players[0].FindTarget(GameField);
            Players[1].FindTarget(GameField);
        }
        #endregion

        #region Update and Draw
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            if (!IsActive)
            {
                return;
            }

            // If player 0 triggers a restart, player 1 still updates in this same frame, against
            // the freshly built field.
            if (!Players[0].UpdateInput(GameField, Time, CombinedScoreCard, Players[1]))
            {
                InitGame();
            }

            if (!Players[1].UpdateInput(GameField, Time, CombinedScoreCard, Players[0]))
            {
                InitGame();
            }

            // InitGame resets the cached count to 0 along with the new field, so a restart is not
            // mistaken for a drop.
            if (NumBlocksDropped != GameField.NumBlocksDropped)
            {
                NumBlocksDropped = GameField.NumBlocksDropped;
                for (var i = 0; i < Players.Length; ++i)
                {
                    Players[i].FindTarget(GameField);
                }
            }

            CombinedScoreCard.ResetCombinedMultiplier(Players[0].ScoreCard.Multiplier, Players[1].ScoreCard.Multiplier);
        }

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.SpriteBatchBegin();
            DrawGameField();
            ScreenManager.SpriteBatchEnd();

            base.Draw(gameTime);
        }
        #endregion
    }
}
