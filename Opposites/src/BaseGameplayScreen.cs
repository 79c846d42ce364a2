/*
 * Holds the state shared by gameplay screens: the block field, two players, a combined score card
 * with its renderer, and the pixel layout used to draw them. LoadContent makes a 1x1 white texture
 * and then calls InitGame. InitGame rebuilds the field and combined card and centres the field in
 * the title-safe area. Subclasses override InitGame to fill Players, whose two slots start as
 * null. DrawGameField tints that single pixel for every cell and player block, so callers must
 * begin the sprite batch first and must have set both players.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using MenuBuddy;

using OppositesLib;

using ResolutionBuddy;

using System;

namespace Opposites
{
    // This screen implements the gameplay itself
    public abstract class BaseGameplayScreen : WidgetScreen, IGameScreen
    {
        protected Texture2D BlocksTexture { get; private set; }
        
        protected Rectangle GameFieldPosition { get; set; }

        protected Vector2 BlockSize { get; private set; }

        protected GameField GameField { get; private set; }

        /// <summary>
        /// Always two slots. They stay null until a subclass assigns them, and drawing reads both.
        /// </summary>
        protected Player[] Players { get; private set; } = new Player[2];

        protected ScoreCard CombinedScoreCard { get; private set; }

        protected CombinedScoreCardRenderer CombinedScoreCardRenderer { get; set; }
        
        /// <summary>
        /// A cached copy of the field's drop count that subclasses compare against to notice new
        /// drops. InitGame resets it to 0.
        /// </summary>
        protected uint NumBlocksDropped { get; set; }

        protected GameSetup GameSetup { get; private set; }

        #region Initialization
        protected BaseGameplayScreen(String screenName, GameSetup gameSetup) : base(screenName)
        {
            GameSetup = gameSetup;
        }

        public override void LoadContent()
        {
            base.LoadContent();

            // One white pixel can be stretched to any block size and tinted to any colour, so no
            // block artwork is needed.
            BlocksTexture = new Texture2D(ScreenManager.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            BlocksTexture.SetData(new[] { Color.White });
            
            // Runs after the texture exists. Overrides that call InitGame again later reuse this
            // same texture.
            InitGame();
        }

        protected virtual void InitGame()
        {
            NumBlocksDropped = 0;
            BlockSize = GameSetup.BlockSizePixels.ToVector2();
            // Centres the field. Example: a title-safe centre at (640, 360) and a field of 400x600
            // pixels give Rectangle(440, 60, 400, 600).
            GameFieldPosition = new Rectangle(Resolution.TitleSafeArea.Center.X - GameSetup.GameFieldSizePixels.X / 2,
                                              Resolution.TitleSafeArea.Center.Y - GameSetup.GameFieldSizePixels.Y / 2,
                                              GameSetup.GameFieldSizePixels.X, GameSetup.GameFieldSizePixels.Y);

            GameField = new GameField(GameSetup.GameFieldSizeBlocks.X, GameSetup.GameFieldSizeBlocks.Y, GameSetup.IsHorizontalGame);

            CombinedScoreCard = new ScoreCard(false, true);

            // The renderer is anchored at the left edge of the title-safe area, at its vertical
            // centre, with a second point 86 pixels to the right. It is drawn in half-transparent
            // white.
            CombinedScoreCardRenderer = new CombinedScoreCardRenderer(CombinedScoreCard, new Vector2(Resolution.TitleSafeArea.Left, Resolution.TitleSafeArea.Center.Y), new Vector2(Resolution.TitleSafeArea.Left + 86, Resolution.TitleSafeArea.Center.Y), Content.Load<SpriteFont>(StyleSheet.SmallFontResource), 1.1f, new Color(255, 255, 255, 128));
        }
        #endregion

        #region Update and Draw
        protected void DrawGameField()
        {
            // Every colour goes through the transition alpha, so the field fades in and out along
            // with the screen.
            var emptyBlockColor = Transition.AlphaColor(new Color(0.9f, 0.9f, 0.9f));
            var brickCheckColor = Transition.AlphaColor(new Color(0.1f, 0.1f, 0.1f));
            var fullBlockColor = Transition.AlphaColor(new Color(0.8f, 0.8f, 0.8f));
            var emptyCellColor = Transition.AlphaColor(new Color(0.2f, 0.2f, 0.2f));

            // Cell (i, j) is drawn at its pixel offset. Example: with 20-pixel blocks, cell (3, 5)
            // lands at X+60, Y+100. Filled cells are light and empty cells are dark.
            for (var i = 0; i < GameField.Width; ++i)
            {
                for (var j = 0; j < GameField.Height; ++j)
                {
                    ScreenManager.SpriteBatch.Draw(BlocksTexture,
                                  new Rectangle(GameFieldPosition.X + i * (int)BlockSize.X,
                                                GameFieldPosition.Y + j * (int)BlockSize.Y,
                                                (int)BlockSize.X, (int)BlockSize.Y),
                                  GameField.GetShape(i, j) ? fullBlockColor : emptyCellColor);
                }
            }

            // Player shapes are drawn after the field so they sit on top. They use near-black
            // while BrickCheck is set and light grey otherwise.
            for (var k = 0; k < Players.Length; ++k)
            {
                foreach (var block in Players[k].CurrentShape.Blocks)
                {
                    ScreenManager.SpriteBatch.Draw(BlocksTexture,
                                new Rectangle(GameFieldPosition.X + block.X * (int)BlockSize.X,
                                              GameFieldPosition.Y + block.Y * (int)BlockSize.Y,
                                              (int)BlockSize.X, (int)BlockSize.Y),
                                 Players[k].BrickCheck ? brickCheckColor : emptyBlockColor);
                }
            }
        }

        /// <summary>
        /// DrawGameField does not call this, so a subclass that wants scores shown must call it
        /// inside an open sprite batch.
        /// </summary>
        protected virtual void DrawScores()
        {
            CombinedScoreCardRenderer.Draw(ScreenManager.SpriteBatch, Time, this);
        }

        /// <summary>
        /// Empty by default, so gameplay screens ignore input unless they override this.
        /// </summary>
        public virtual void HandleInput(HadoukInput.InputState input)
        {
        }
        #endregion
    }
}
