/*
 * Drives HumanPlayer and AIPlayer one frame at a time against GameField, feeding them input
 * through keyboard states, on-screen buttons or the AI's own choices. Every test calls UpdateInput
 * with a shared GameClock advanced by Tick and a shared combined ScoreCard. Each then checks the
 * shape's orientation and position, the cells left in the field, and the scores on both the
 * player's card and the combined one. xUnit builds a new instance for each test, so these fields
 * start fresh every time.
 */
using System;
using System.Linq;
using GameTimer;
using HadoukInput;
using MenuBuddy;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using OppositesLib;
using Xunit;

namespace Opposites.Tests
{
    public class PlayerTests
    {
        /// <summary>
        /// Advanced only by Tick, so time moves just as far as each test asks.
        /// </summary>
        private readonly GameClock _clock = new GameClock();
        private readonly ScoreCard _combined = new ScoreCard(false, true);

        /// <summary>
        /// The default step of 0.02 seconds is one frame at 50 frames a second.
        /// </summary>
        private void Tick(float seconds = 0.02f)
        {
            _clock.Update(new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds)));
        }

        /// <summary>
        /// Runs the player a frame at a time, as the screens do, until a shape lands.
        /// </summary>
        private bool PlayUntilLanded(Player player, Player opponent, GameField field)
        {
            // A landing shows as a change in NumBlocksDropped.
            var dropped = field.NumBlocksDropped;
            // 500 frames of 0.02 seconds give the player 10 seconds to land.
            for (var frame = 0; frame < 500; frame++)
            {
                Tick();
                var playing = player.UpdateInput(field, _clock, _combined, opponent);
                if (field.NumBlocksDropped != dropped)
                {
                    // The bool from the landing frame is false when the next shape cannot be
                    // placed, as the game-over test relies on.
                    return playing;
                }
            }
            throw new Exception("no shape landed");
        }

        private static void Press(OppositesController controller, InputState input, params Keys[] keys)
        {
            // The old current state becomes the last one, so the controller sees which keys just
            // went down; a key present in both states counts as held, not pressed.
            input.LastKeyboardState = input.CurrentKeyboardState;
            input.CurrentKeyboardState = new KeyboardState(keys);
            controller.Update(input);
        }

        [Fact]
        public void HumanTurnsSlidesAndHardDropsThroughTheKeyboard()
        {
            var field = new GameField(10, 20, false);
            var controller = new OppositesController(null);
            var input = new InputState();
            // Player one drops Down with the keyboard controller; the opponent drops Up on the
            // same field.
            var human = new HumanPlayer(EDirection.Down, field, null, controller, false);
            var opponent = new HumanPlayer(EDirection.Up, field, null, new OppositesController(null), true);

            // X turns the shape and Left slides it in the same frame, giving CW90 at (2, 0).
            Press(controller, input, Keys.X, Keys.Left);
            Assert.True(human.UpdateInput(field, _clock, _combined, opponent));
            Assert.Equal(EShapeOrientation.CW90, human.CurrentShape.Orientation);
            Assert.Equal(new Point(2, 0), human.CurrentShape.Position);

            // Still holding X is no new press; the space bar drops the shape six cells.
            Press(controller, input, Keys.X, Keys.Space);
            var next = human.NextShape;
            Assert.True(human.UpdateInput(field, _clock, _combined, opponent));
            // The hard drop lands the shape at once and promotes the very NextShape instance.
            Assert.Same(next, human.CurrentShape);
            Assert.True(field.GetShape(4, 6) && field.GetShape(4, 9) && !field.GetShape(4, 5));
            // Six cells at two points each; the same 12 also lands on the shared combined card.
            Assert.Equal(12u, human.ScoreCard.Score);
            Assert.Equal(12u, _combined.Score);
        }

        [Fact]
        public void HumanTurnsSlidesAndSoftDropsThroughOnScreenButtons()
        {
            // A bare screen with its own ScreenManager supplies the input the buttons read; it is
            // updated once before its Input is used.
            var screen = new Screen("Match") { ScreenManager = new ScreenManager(null) };
            screen.Update(new GameTime(), false, false);
            var input = screen.ScreenManager.Input;
            // Clockwise, up, left and right; the Up dropper has no use for a down button.
            var buttons = Enumerable.Range(0, 4).Select(i => new RelativeLayoutButton
                          {
                              Position = new Point(i*100, 0), Size = new Vector2(100, 100), IsQuiet = true
                          }).ToArray();
            var field = new GameField(10, 8, false);
            var human = new HumanPlayer(EDirection.Up, field, null, new SoftController(buttons[0], buttons[1], null, buttons[2], buttons[3]), true);

            // One frame: tick the clock, replace the held touches with the centres of the listed
            // buttons, let each button read them, then drop this frame's presses so a press counts
            // for one frame only.
            bool Frame(params int[] touched)
            {
                Tick();
                input.Held.Clear();
                input.Held.AddRange(touched.Select(i => buttons[i].Rect.Center.ToVector2()));
                foreach (var button in buttons)
                {
                    button.Update(screen, new GameTime());
                }
                input.Presses.Clear();
                // The human is passed as its own opponent.
                return human.UpdateInput(field, _clock, _combined, human);
            }

            // Presses on clockwise and right are queued before the first frame, so that frame
            // turns and slides the shape together.
            input.Presses.AddRange(new[] { buttons[0], buttons[3] }.Select(b => b.Rect.Center.ToVector2()));
            Assert.True(Frame(0, 3));
            Assert.Equal(EShapeOrientation.CW90, human.CurrentShape.Orientation);
            // CW90 at (7, 7) after one turn and one step right.
            Assert.Equal(new Point(7, 7), human.CurrentShape.Position);

            // Holding up soft drops the square two rows into the bricks, where it lands.
            for (var frame = 0; field.NumBlocksDropped == 0; frame++)
            {
                // Each frame holds only up; the loop fails after 100 frames or if the player stops
                // playing.
                Assert.True(frame < 100 && Frame(1));
            }
            Assert.Equal(3u, human.ScoreCard.Score);
            Assert.False(field.GetShape(6, 4) || field.GetShape(7, 5));
            Assert.True(field.GetShape(6, 6) && field.GetShape(5, 4));
        }

        [Fact]
        public void AIPlaysItsShapeToClearALine()
        {
            var field = new GameField(4, 8, false);
            // On a 4 by 8 field the AI's first shape is enough to clear a line.
            var ai = new AIPlayer(EDirection.Down, field, null, false);
            var opponent = new AIPlayer(EDirection.Up, field, null, true);
            Assert.True(ai.ScoreCard.IsAi);

            Assert.True(PlayUntilLanded(ai, opponent, field));

            // Three soft-drop steps (the last one blocked) and a single line.
            Assert.Equal(103u, ai.ScoreCard.Score);
            // The cleared line is counted on both the AI's card and the shared combined card.
            Assert.Equal(1, ai.ScoreCard.ClearedLines);
            Assert.Equal(1, _combined.ClearedLines);
            Assert.False(field.GetShape(0, 3));
        }

        [Fact]
        public void AIKeepsTheMiddleFreeUnlessTheCenterWeightSaysOtherwise()
        {
            var field = new GameField(6, 8, false);
            var ai = new AIPlayer(EDirection.Down, field, null, true);
            PlayUntilLanded(ai, ai, field);
            // With the default weights the AI fills column 0 of row 3 and leaves column 2 empty.
            Assert.True(field.GetShape(0, 3) && !field.GetShape(2, 3));

            var weight = TetrisValues.CenterFieldWeight;
            // The weight is static and set only while the AI is built; finally restores it even if
            // construction throws, so no other test sees it. The landing below still changes, so
            // the AI takes the weight in at construction.
            TetrisValues.CenterFieldWeight = -1f;
            try
            {
                field = new GameField(6, 8, false);
                ai = new AIPlayer(EDirection.Down, field, null, true);
            }
            finally
            {
                TetrisValues.CenterFieldWeight = weight;
            }
            PlayUntilLanded(ai, ai, field);
            // With a negative weight the shape lands across the middle columns 2 and 3.
            Assert.True(field.GetShape(2, 3) && field.GetShape(3, 3));
        }

        [Fact]
        public void ALandingThatLeavesNoRoomForTheNextShapeEndsTheGame()
        {
            // On a 4 by 4 field a single landing already leaves no room.
            var field = new GameField(4, 4, false);
            var ai = new AIPlayer(EDirection.Down, field, null, true);
            var opponent = new AIPlayer(EDirection.Up, field, null, false);

            Assert.False(PlayUntilLanded(ai, opponent, field));
            // The player keeps the new shape as CurrentShape even though it does not fit.
            Assert.False(field.IsValidShape(ai.CurrentShape));
        }
    }
}
