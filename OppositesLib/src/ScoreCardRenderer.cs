/*
 * Draws a ScoreCard as a three-line text stack plus a rainbow banner centred on ComboPosition for
 * recent doubles, triples, quads or a running combo. It subscribes to the card's OnScore to start
 * the banner timers. Draw ticks those timers before calling the virtual DrawEverything, which
 * subclasses can replace with their own layout. A single-player card that is neither player one
 * nor AI is drawn flipped on both axes.
 */
#region

using System;
using GameTimer;
using FontBuddyLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MenuBuddy;

#endregion

namespace OppositesLib
{
    public class ScoreCardRenderer
    {
        #region Properties

        protected ScoreCard ScoreCard { get; private set; }

        protected IFontBuddy NormalText { get; set; }
        protected IFontBuddy RainbowText { get; set; }

        public Vector2 Position { get; set; }
        public Vector2 ComboPosition { get; set; }
        public float Scale { get; set; }
        public Color Color { get; set; }

        protected CountdownTimer DoubleTimer { get; private set; }
        protected CountdownTimer TripleTimer { get; private set; }
        protected CountdownTimer QuadTimer { get; private set; }

        #endregion

        #region Text Properties

        protected string ScoreText
        {
            get { return string.Format("{0}", ScoreCard.Score); }
        }

        protected string LinesText
        {
            get { return string.Format("Lines: {0}", ScoreCard.ClearedLines); }
        }

        protected string LevelText
        {
            get { return string.Format("Level: {0}", ScoreCard.Level); }
        }

        protected bool FlipText { get; set; }

        protected Justify TextJustification { get; set; }

        #endregion

        #region Constructor

        public ScoreCardRenderer(ScoreCard scoreCard, Vector2 position, Vector2 comboPosition, SpriteFont font, float scale, Color color)
        {
            ScoreCard = scoreCard;

            Position = position;
            ComboPosition = comboPosition;
            NormalText = new FontBuddy
                         {
                             Font = font,
                         };
            RainbowText = new RainbowTextBuddy
                          {
                              Font = font,
                              RainbowSpeed = 5.0f,
                              ShadowSize = 1.0f
                          };
            Scale = scale;
            Color = color;

            // Player passes its BrickCheck as IsPlayerOne, so this flips the Down or Right
            // dropper's card unless it is marked AI.
            FlipText = ScoreCard.IsSinglePlayer && !ScoreCard.IsPlayerOne && !ScoreCard.IsAi;
            if (FlipText)
            {
                // Flipping on both axes turns each string upside down, and the stack is
                // right-justified instead of left.
                NormalText.SpriteEffects = SpriteEffects.FlipHorizontally | SpriteEffects.FlipVertically;
                RainbowText.SpriteEffects = SpriteEffects.FlipHorizontally | SpriteEffects.FlipVertically;
            }

            TextJustification = FlipText ? Justify.Right : Justify.Left;

            DoubleTimer = new CountdownTimer();
            TripleTimer = new CountdownTimer();
            QuadTimer = new CountdownTimer();

            ScoreCard.OnScore += ScoreCard_OnScore;
        }

        #endregion
        #region Event Handlers

        void ScoreCard_OnScore(object sender, ScoreEventArgs e)
        {
            // Single lines start no banner. Doubles and triples run for 1.5 on their countdown
            // timers and quads for 2.0.
            switch (e.Lines)
            {
                case 2:
                    DoubleTimer.Start(1.5f);
                    break;
                case 3:
                    TripleTimer.Start(1.5f);
                    break;
                case 4:
                    QuadTimer.Start(2.0f);
                    break;
            }
        }

        #endregion

        #region Public Methods

        public void Draw(SpriteBatch spriteBatch, GameClock time, IScreen screen)
        {
            // Timers tick here rather than in DrawEverything, so banners still time out when a
            // subclass overrides it.
            DoubleTimer.Update(time);
            TripleTimer.Update(time);
            QuadTimer.Update(time);

            DrawEverything(spriteBatch, time, screen);
        }

        #endregion

        #region Utility Functions

        protected virtual void DrawEverything(SpriteBatch spriteBatch, GameClock time, IScreen screen)
        {
            Color screenColor = screen.Transition.AlphaColor(Color);
            Vector2 pos = Position;
            // When flipped, the level and score lines swap places, so read upside down the stack
            // still runs score, lines, level.
            NormalText.Write(FlipText ? LevelText : ScoreText, pos, TextJustification, Scale, screenColor,
                spriteBatch, time);
            // Lines step by the font's unscaled LineSpacing, whatever Scale is.
            pos.Y += NormalText.Font.LineSpacing;
            NormalText.Write(LinesText, pos, TextJustification, Scale, screenColor, spriteBatch, time);
            pos.Y += NormalText.Font.LineSpacing;
            NormalText.Write(FlipText ? ScoreText : LevelText, pos, TextJustification, Scale, screenColor, spriteBatch,
                time);
            pos.Y += NormalText.Font.LineSpacing;
            string text = string.Empty;
            float textSize = 1.0f;
            bool drawText = false;
            // Only one banner shows: quad beats triple, triple beats double, and a combo of 2 or
            // more shows only when no clear banner is running. When flipped, each clear banner
            // uses its own separate literal.
            if (0.0f < QuadTimer.RemainingTime)
            {
                drawText = true;
                textSize = 2.9f;
                text = FlipText ? "!ELPURDAUQ" : "QUADRUPLE!";
            }
            else if (0.0f < TripleTimer.RemainingTime)
            {
                drawText = true;
                textSize = 2.55f;
                text = FlipText ? "!ELPIRT" : "TRIPLE!";
            }
            else if (0.0f < DoubleTimer.RemainingTime)
            {
                drawText = true;
                textSize = 2.0f;
                text = FlipText ? "!ELBUOD" : "DOUBLE!";
            }
            else if (ScoreCard.Multiplier >= 2)
            {
                drawText = true;
                textSize = 1.4f;
                text = "Combo: " + ScoreCard.Multiplier + "!";
                // The combo text is built at run time, so when flipped it goes through
                // ReverseString.
                if (FlipText)
                {
                    text = ReverseString(text);
                }
            }

            if (drawText)
            {
                Vector2 measure = RainbowText.MeasureString(text);
                // Centres the banner vertically on ComboPosition.Y using the unscaled measure
                // times textSize. A 20-high measure at size 2.0 moves it up 20.
                var textPos = new Vector2(ComboPosition.X, ComboPosition.Y - 0.5f*textSize*measure.Y);
                RainbowText.Write(text, textPos, Justify.Center, textSize, screenColor, spriteBatch, time);
            }
        }

        public static string ReverseString(string s)
        {
            // Reverses the UTF-16 chars one by one, so "Combo: 3!" becomes "!3 :obmoC".
            char[] charArray = s.ToCharArray();
            Array.Reverse(charArray);
            return new string(charArray);
        }

        #endregion
    }
}
