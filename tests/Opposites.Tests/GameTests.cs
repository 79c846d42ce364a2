/*
 * Drives the whole game through Game1's screens with taps, held touches and stepped time, then
 * asserts on the screen stack, the tracked analytics events and the saved high-score tables.
 * StartMatch walks the menu to a running match and returns its players, and PlayToEnd holds the
 * drop button until the match ends. Initials pushes an initials screen with an empty score
 * straight over the menu, so the end-of-game screens can be timed without playing. Each test
 * starts its own TestGame and disposes it through using.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using ClutchPlayBuddy;
using HighScoreBuddy;
using MenuBuddy;
using Microsoft.Xna.Framework;
using OppositesLib;
using Palantir.Analytics;
using PerpetualEngine.Storage;
using ResolutionBuddy;
using Xunit;

#endregion

namespace Opposites.Tests
{
    /// <summary>
    /// What the game does, driven through Game1's own screens by taps.
    /// </summary>
    public class GameTests
    {
        /// <summary>
        /// Screen centre in resolution space: where taps land when a test needs no particular
        /// button, and the reference for which half of the screen a button sits in.
        /// </summary>
        private static readonly Vector2 Centre = Resolution.ScreenArea.Center.ToVector2();

        /// <summary>
        /// Battle!, then the 1P (left) or 2P (right) button, then the countdown.
        /// </summary>
        private static Player[] StartMatch(TestGame game, bool onePlayer)
        {
            // One second of startup, so the main menu exists before its button is tapped.
            game.Step(1);
            game.Tap(game.Button("Battle!"));
            game.Step(1);
            Assert.IsType<NumPlayersScreen>(game.Top);
            // Taps at mid-height, at 30% or 70% of the width.
            game.Tap(new Vector2(Resolution.ScreenArea.Width*(onePlayer ? 0.3f : 0.7f), Centre.Y));
            // The countdown must appear within 3 seconds and hand over to play within 5 more; each
            // wait sits in Assert.True, so a timeout fails the test.
            Assert.True(game.StepUntil(() => game.Top is CountDownScreen, 3));
            Assert.True(game.StepUntil(() => game.Top is GameplayScreen, 5));
            // The players are read from the gameplay screen's Players member; index 0 is player
            // one.
            return (Player[]) TestGame.Get(game.Top, "Players");
        }

        /// <summary>
        /// Player one holds the drop button until a player's next shape no longer fits.
        /// </summary>
        private static void PlayToEnd(TestGame game)
        {
            // Centre of the "^" button, injected as a held touch on every step of the wait below.
            var drop = game.Button("^").Rect.Center.ToVector2();
            // The match may end on either screen, depending on whether a score made the tables; up
            // to 120 seconds of game time are allowed.
            Assert.True(game.StepUntil(() => game.Top is EnterInitialsScreen || IsGameOver(game.Top), 120,
                () => game.Manager.Input.InjectHeld(drop)));
        }

        private static bool IsGameOver(IScreen screen)
        {
            // Matched on the runtime type's simple name.
            return screen.GetType().Name == "GameOverScreen";
        }

        private static IEnumerable<string> Names(TestGame game, string table)
        {
            // Only the initials of each entry are compared.
            return game.Services.GetService<IHighScoreTable>().GetHighScoreList(table, false).Select(e => e.Initials);
        }

        /// <summary>
        /// A human and the AI with nothing scored, on the initials screen over the menu.
        /// </summary>
        private static EnterInitialsScreen Initials(TestGame game)
        {
            // One fresh 10 by 20 field is shared by a human dropping Up, whose button controller
            // has all five buttons null, and an AI dropping Down.
            var field = new GameField(10, 20, false);
            var human = new HumanPlayer(EDirection.Up, field, null, new SoftController(null, null, null, null, null), true);
            var screen = new EnterInitialsScreen(human, new AIPlayer(EDirection.Down, field, null, false),
                new ScoreCard(false, true), null);
            // Startup runs first, so the menu lies under the pushed screen.
            game.Step(1);
            game.Manager.AddScreen(screen);
            return screen;
        }

        /// <summary>
        /// Leaves the initials screen by its Back button; returns the game-over screen that follows.
        /// </summary>
        private static IScreen CancelInitials(TestGame game)
        {
            Initials(game);
            game.Step(0.5f);
            game.Tap(game.Button("Back"));
            // Whatever is on top right after the tap; the cancel test below shows it is already
            // the game-over screen.
            return game.Top;
        }

        private static void AssertBackOnANewMenu(TestGame game, IScreen oldMenu, float seconds)
        {
            // The menu must be a different instance from the one shown at startup, and the stack
            // must be back to just the blocks and the menu.
            Assert.True(game.StepUntil(() => game.Top is MainMenuScreen && game.Top != oldMenu, seconds));
            Assert.Equal(new[] {"BlockScreen", "MainMenuScreen"}, game.ScreenNames);
        }

        [Fact]
        public void StartShowsTheMainMenuOverTheBlocks()
        {
            using var game = TestGame.Start();
            game.Step(1);
            Assert.Equal(new[] {"BlockScreen", "MainMenuScreen"}, game.ScreenNames);
            // Exactly one Loaded App event after one second.
            Assert.Single(game.Tracked("Loaded App"));
        }

        [Fact]
        public void OnePlayerPlaysOnButtonsAgainstTheAI()
        {
            using var game = TestGame.Start();
            var players = StartMatch(game, true);

            Assert.Equal(new[] {"BlockScreen", "SingleGameplayScreen"}, game.ScreenNames);
            Assert.IsType<HumanPlayer>(players[0]);
            Assert.IsType<AIPlayer>(players[1]);
            // The Start Game event records the player count as the string "1".
            Assert.Equal("1", game.Tracked("Start Game").Single().Properties["numPlayer"]);
            // The button must lie fully inside the screen area.
            Assert.True(Resolution.ScreenArea.Contains(game.Button("<").Rect));
            var x = players[0].CurrentShape.Position.X;
            game.Tap(game.Button("<"));
            // One tap on "<" moves player one's shape one column toward lower x.
            Assert.Equal(x - 1, players[0].CurrentShape.Position.X);
        }

        [Fact]
        public void TwoPlayersAreTwoHumans()
        {
            using var game = TestGame.Start();
            var players = StartMatch(game, false);

            Assert.Equal(new[] {"BlockScreen", "MultiplayerGameplayScreen"}, game.ScreenNames);
            Assert.All(players, p => Assert.IsType<HumanPlayer>(p));
            Assert.Equal("2", game.Tracked("Start Game").Single().Properties["numPlayer"]);
            // The top player's "<" is on the screen's right, and moves their shape their left.
            var top = game.Buttons("<")[1];
            Assert.True(top.Rect.Center.X > Centre.X && top.Rect.Center.Y < Centre.Y);
            var x = players[1].CurrentShape.Position.X;
            game.Tap(top);
            // For the top player "<" raises x by one, the mirror of player one's move.
            Assert.Equal(x + 1, players[1].CurrentShape.Position.X);
        }

        [Fact]
        public void LostMatchWithHighScoreSavesTheInitials()
        {
            using var game = TestGame.Start();
            StartMatch(game, true);
            PlayToEnd(game);
            // The end of the match fires one Game Ended event and three Player Stats events.
            Assert.Single(game.Tracked("Game Ended"));
            Assert.Equal(3, game.Tracked("Player Stats", 3).Count);

            var screen = Assert.IsType<EnterInitialsScreen>(game.Top);
            game.Step(1);
            // Player one's letter controls are reached through the screen's P1Initials member and
            // its InitialControls list.
            var letters = (List<InitialControl>) TestGame.Get(TestGame.Get(screen, "P1Initials"), "InitialControls");
            // One tap on the first letter turns the default "AAA", seen in the timeout test, into
            // "BAA".
            game.Tap(letters[0]);
            game.Tap(game.Button("Done"));
            Assert.True(game.StepUntil(() => IsGameOver(game.Top), 15));

            // The AI's entry is saved as "BOT" beside the human's, and the team table joins both
            // names as "BAA & BOT".
            Assert.Equal(new[] {"BAA", "BOT"}, Names(game, OppositesHighScoreTable.HighScoreSingleTableName).OrderBy(n => n));
            Assert.Equal(new[] {"BAA & BOT"}, Names(game, OppositesHighScoreTable.HighScoreTeamTableName));
            // The initials are also kept under the key p1 in the "high scores" storage group.
            Assert.Equal("BAA", SimpleStorage.EditGroup("high scores").Get("p1"));
        }

        [Fact]
        public void LostMatchEndsWithoutGameAnalytics()
        {
            using var game = TestGame.Start();
            // Swaps the registered analytics for a SegmentAnalytics built with null; the match
            // must still reach the initials screen.
            game.Services.RemoveService(typeof(IAnalytics));
            game.Services.AddService<IAnalytics>(new SegmentAnalytics(null));
            StartMatch(game, true);
            PlayToEnd(game);

            Assert.IsType<EnterInitialsScreen>(game.Top);
        }

        [Fact]
        public void LostMatchWithoutHighScoreGoesStraightToGameOver()
        {
            using var game = TestGame.Start();
            var table = game.Services.GetService<IHighScoreTable>();
            // Fills both tables with NumHighScores entries of uint.MaxValue, which no match score
            // can beat.
            for (var i = 0; i < OppositesHighScoreTable.NumHighScores; i++)
            {
                table.AddHighScore(OppositesHighScoreTable.HighScoreSingleTableName, uint.MaxValue, "TOP", null);
                table.AddHighScore(OppositesHighScoreTable.HighScoreTeamTableName, uint.MaxValue, "TOP", null);
            }
            StartMatch(game, true);
            PlayToEnd(game);

            Assert.True(IsGameOver(game.Top));
            // No initials screen anywhere in the stack, not just off the top.
            Assert.DoesNotContain(game.Screens, s => s is EnterInitialsScreen);
        }

        [Fact]
        public void GameOverTapReturnsToTheMenuAfterItsGuard()
        {
            using var game = TestGame.Start();
            var menu = game.Top;
            var gameOver = CancelInitials(game);
            Assert.True(IsGameOver(gameOver));

            game.Step(1.5f);
            // This first tap, 1.5 seconds after game over appears, is ignored: a second later the
            // same screen is on top. The second tap, at 2.5 seconds, leads back to the menu within
            // 3 seconds.
            game.Tap(Centre);
            game.Step(1);
            Assert.Same(gameOver, game.Top);
            game.Tap(Centre);
            AssertBackOnANewMenu(game, menu, 3);
        }

        [Fact]
        public void GameOverReturnsToTheMenuByItself()
        {
            using var game = TestGame.Start();
            var menu = game.Top;
            var gameOver = CancelInitials(game);

            // Left alone, game over is still up after 9.5 seconds and gives way to a new menu
            // before 12.5 seconds.
            game.Step(9.5f);
            Assert.Same(gameOver, game.Top);
            AssertBackOnANewMenu(game, menu, 3);
        }

        [Fact]
        public void GameOverAsksToShareAClutchPlay()
        {
            using var game = TestGame.Start();
            // A recorded clutch play worth 600 makes a ShareMessageBox appear within 3 seconds of
            // cancelling the initials.
            game.Services.GetService<IClutchPlayListener>().AddPlay(600, "300 Point Double");
            CancelInitials(game);

            Assert.True(game.StepUntil(() => game.Top is ShareMessageBox, 3));
            game.Step(0.5f);
            // OK closes the box, and the game-over screen is back on top within 2 seconds.
            game.Tap(game.Button("OK"));
            Assert.True(game.StepUntil(() => IsGameOver(game.Top), 2));
        }

        [Fact]
        public void HighScoresShowTheAddedEntriesOverAnAIGame()
        {
            using var game = TestGame.Start();
            var table = game.Services.GetService<IHighScoreTable>();
            // One entry in each table; the team entry joins two names with " & ".
            table.AddHighScore(OppositesHighScoreTable.HighScoreSingleTableName, 4321, "XYZ", null);
            table.AddHighScore(OppositesHighScoreTable.HighScoreTeamTableName, 8765, "XYZ & BOT", null);
            game.Step(1);
            game.Tap(game.Button("High Scores"));
            game.Step(1);

            // The table screen opens over an AI game running on top of the menu.
            Assert.Equal(new[] {"BlockScreen", "MainMenuScreen", "AIGameplayScreen", "OppositesHighScoreTableScreen"},
                game.ScreenNames);
            var texts = TestGame.Widgets(game.Top).OfType<Label>().Select(l => l.Text).ToList();
            // Each label reads rank, a dot, the initials, two spaces and the score.
            Assert.Contains("1. XYZ  4321", texts);
            Assert.Contains("1. XYZ & BOT  8765", texts);

            game.Tap(game.Button("Back"));
            // Back removes only the table screen, leaving the AI game on top.
            Assert.True(game.StepUntil(() => game.Top is AIGameplayScreen, 2));
        }

        [Fact]
        public void IdleMenuStartsTheAttractModeAndATapLeavesIt()
        {
            using var game = TestGame.Start();
            // An idle menu switches to attract mode within 16 seconds.
            Assert.True(game.StepUntil(() => game.Top is AttractModeScreen, 16));
            game.Step(1);
            // A tap one second in leaves attract mode, and the stack returns to the blocks and the
            // menu.
            game.Tap(Centre);
            Assert.True(game.StepUntil(() => game.Top is MainMenuScreen, 2));
            Assert.Equal(new[] {"BlockScreen", "MainMenuScreen"}, game.ScreenNames);
        }

        [Fact]
        public void AttractModeEndsByItselfAfter20Seconds()
        {
            using var game = TestGame.Start();
            Assert.True(game.StepUntil(() => game.Top is AttractModeScreen, 16));
            // Attract mode is still up after 19.5 seconds and gone within 2 more, so it lasts
            // between 19.5 and 21.5 seconds.
            game.Step(19.5f);
            Assert.IsType<AttractModeScreen>(game.Top);
            Assert.True(game.StepUntil(() => game.Top is MainMenuScreen, 2));
        }

        [Fact]
        public void InitialsFinishWhenTheirTimeRunsOut()
        {
            using var game = TestGame.Start();
            var screen = Initials(game);

            // The screen is still up 34.5 seconds after it is pushed and replaced by game over a
            // second later; the untouched initials are saved as "AAA" beside "BOT".
            game.Step(34.5f);
            Assert.Same(screen, game.Top);
            game.Step(1);
            Assert.True(IsGameOver(game.Top));
            Assert.Equal(new[] {"AAA", "BOT"}, Names(game, OppositesHighScoreTable.HighScoreSingleTableName).OrderBy(n => n));
        }

        [Fact]
        public void InitialsCancelSavesAtOnceWithTheBotName()
        {
            using var game = TestGame.Start();
            var screen = Initials(game);
            game.Step(1);

            game.Tap(game.Button("Back"));
            // Back exits the screen within the same call, and game over is already on top with the
            // team entry saved.
            Assert.True(screen.IsExiting);
            Assert.True(IsGameOver(game.Top));
            Assert.Equal(new[] {"AAA & BOT"}, Names(game, OppositesHighScoreTable.HighScoreTeamTableName));
        }
    }
}
