/*
 * Animates two layers of grey rectangles drifting sideways across the screen as a backdrop.
 * LoadContent sizes the blocks from the screen resolution and fills each layer with 80 random
 * blocks. Update moves each block by its signed speed times the frame time, and replaces any block
 * that has left the view with a new one entering from a random edge. Draw paints the back layer
 * and then the slightly lighter front layer with non-premultiplied blending. The base Update is
 * always told the screen is not covered.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using ResolutionBuddy;

namespace Opposites
{
    public class BlockScreen : MenuBuddy.Screen
    {
        /// <summary>
        /// A single static generator shared by every instance, seeded from the clock's millisecond.
        /// </summary>
        private static Random Random = new Random(DateTime.Now.Millisecond);

        private List<BackgroundBlock> BackgroundBlocks;
        private List<BackgroundBlock> ForegroundBlocks;

        private int MaxNumBlocks;
        private int MinBlockWidth;
        private int MaxBlockWidth;
        private int MinBlockHeight;
        private int MaxBlockHeight;
        private Rectangle View;

        public BlockScreen() : base("BlockScreen")
        {
            Transition.OnTime = 0.5f;
            Transition.OffTime = 0.5f;

            BackgroundBlocks = new List<BackgroundBlock>();
            ForegroundBlocks = new List<BackgroundBlock>();

            // Only the block count survives. LoadContent overwrites the four size limits from the
            // real screen size.
            MaxNumBlocks = 80;
            MinBlockWidth = 30;
            MaxBlockWidth = 100;
            MinBlockHeight = 20;
            MaxBlockHeight = 80;
        }

        public override void LoadContent()
        {
            base.LoadContent();

            var screenArea = Resolution.ScreenArea;

            // Widths come from the screen height and heights from the width. Example at 1280x720:
            // widths 51 to 72 and heights 91 to 128.
            MinBlockWidth = screenArea.Height / 14;
            MaxBlockWidth = screenArea.Height / 10;
            MinBlockHeight = screenArea.Width / 14;
            MaxBlockHeight = screenArea.Width / 10;

            View = Resolution.ScreenArea;

            for (var i = 0; i < MaxNumBlocks; ++i)
            {
                BackgroundBlocks.Add(RandomBlock());
            }

            for (var i = 0; i < MaxNumBlocks; ++i)
            {
                ForegroundBlocks.Add(RandomBlock());
            }
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, false);

            UpdateRectangles(BackgroundBlocks, gameTime);
            UpdateRectangles(ForegroundBlocks, gameTime);
        }
        
        public override void Draw(GameTime gameTime)
        {
            base.Draw(gameTime);
            ScreenManager.SpriteBatchBegin(BlendState.NonPremultiplied, SpriteSortMode.Deferred);

            DrawRectangles(BackgroundBlocks, Transition.AlphaColor(new Color (0.45f, 0.45f, 0.45f)));
            DrawRectangles(ForegroundBlocks, Transition.AlphaColor(new Color(0.5f, 0.5f, 0.5f)));

            ScreenManager.SpriteBatchEnd();
        }

        private BackgroundBlock RandomBlock()
        {
            // Width is Min plus a value below Max, so it ranges from Min up to Min+Max-1 (51 to
            // 122 in the example). X starts in the view no further right than View.Width minus
            // MaxBlockWidth, so the view must be wider than MaxBlockWidth and taller than
            // MaxBlockHeight for the modulo to work.
            var block = new BackgroundBlock
            {
                _rect =
                {
                    Width = MinBlockWidth + Random.Next() % MaxBlockWidth,
                    Height = MinBlockHeight + Random.Next() % MaxBlockHeight,
                    X = View.X + Random.Next()%(View.Width - MaxBlockWidth),
                    Y = View.Y + Random.Next()%(View.Height - MaxBlockHeight)
                },
                Position = 0
            };
            // Position keeps the fractional X, because the rectangle can only hold whole pixels
            // and slow blocks would otherwise never move.
            block.Position = block.Rect.X;
            // The speed is 30 to 99 pixels per second, and its direction is chosen by a coin flip.
            block.Direction = Random.Next()%2 == 0 ? RandomSpeed() : -RandomSpeed();
            return block;
        }

        private void UpdateRectangles(List<BackgroundBlock> blocks, GameTime currentTime)
        {
            // Uses only the milliseconds component of the frame time. Example: 16 ms becomes 0.016
            // s.
            var dt = currentTime.ElapsedGameTime.Milliseconds/1000.0f;
            for (var i = 0; i < blocks.Count; ++i)
            {
                var item = blocks[i];

                // Example: a speed of -50 over 0.016 s moves the block 0.8 pixels left, and the
                // rectangle X takes the truncated value.
                item.Position = item.Position + item.Direction * dt;
                item._rect.X = (int)item.Position;
                // A block is gone once its right edge is left of View.X or its left edge is past
                // View.Width.
                if (item.Rect.X + item.Rect.Width < View.X || item.Rect.X > View.Width)
                {
                    // The replacement is moved just off an edge and given a speed heading inward,
                    // so it slides into view from the side instead of appearing in the middle.
                    blocks[i] = RandomBlock();
                    item = blocks[i];
                    if (Random.Next() % 2 == 0)
                    {
                        // Placed so only its rightmost pixel sits inside the view, then set moving
                        // right.
                        item._rect.X = View.X + 1 - item.Rect.Width;
                        item.Position = item.Rect.X;
                        item.Direction = RandomSpeed();
                    }
                    else
                    {
                        item._rect.X = View.Width - 1;
                        item.Position = item.Rect.X;
                        item.Direction = -RandomSpeed();
                    }
                }
            }
        }

        private float RandomSpeed()
        {
            return 30f + Random.Next() % 70;
        }

        private void DrawRectangles(List<BackgroundBlock> rectangles, Color rectColor)
        {
            foreach (var rectangle in rectangles)
            {
                ScreenManager.DrawHelper.DrawRect(rectColor, rectangle.Rect);
            }
        }

        class BackgroundBlock
        {
            /// <summary>
            /// A public field, because Rectangle is a struct: setting X through the read-only
            /// property would change a copy, not the stored rectangle.
            /// </summary>
            public Rectangle _rect;
            public float Position { get; set; }
            public float Direction { get; set; }

            public Rectangle Rect
            {
                get { return _rect; }
            }
        }
    }
}
