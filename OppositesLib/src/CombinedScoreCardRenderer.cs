/*
 * Draws the team score card as text rotated a quarter turn counterclockwise. It shows a label
 * column, a score column beside it and, while a combo runs, a combo line. It does not draw the
 * base layout's lines, level or clear banners.
 */
#region

using FontBuddyLib;
using GameTimer;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MenuBuddy;

#endregion

namespace OppositesLib
{
    public class CombinedScoreCardRenderer : ScoreCardRenderer
    {
        public CombinedScoreCardRenderer(ScoreCard scoreCard, Vector2 position, Vector2 comboPosition, SpriteFont font, float scale, Color color)
            : base(scoreCard, position, comboPosition, font, scale, color)
        {
            // An outlined writer replaces the base plain one, and DrawEverything casts NormalText
            // back to OutlineTextBuddy to set its outline colour.
            NormalText = new OutlineTextBuddy
                         {
                             Rotation = MathHelper.ToRadians(-90),
                             Font = font
                         };
            TextJustification = Justify.Left;
        }

        protected override void DrawEverything(SpriteBatch spriteBatch, GameClock time, IScreen screen)
        {
            Color screenColor = screen.Transition.AlphaColor(Color);
            ((OutlineTextBuddy) NormalText).OutlineColor = screen.Transition.AlphaColor(new Color(0, 0, 0, 16));

            var pos = Position;
            var text = "Combined Score:";
            Vector2 measuredSize;

            measuredSize = NormalText.Font.MeasureString(text)*Scale;
            // At -90 degrees the string's width runs up the screen, so starting half the scaled
            // width below Position.Y centres it there. A 200-wide label starts at Position.Y +
            // 100.
            pos.Y = Position.Y + measuredSize.X*.5f;
            NormalText.Write(text, pos, TextJustification, Scale, screenColor, spriteBatch, time);

            // The score column sits one scaled text height to the right of the label.
            pos.X += measuredSize.Y;
            text = ScoreText;
            measuredSize = NormalText.Font.MeasureString(text)*Scale;
            pos.Y = Position.Y + measuredSize.X*.5f;
            NormalText.Write(text, pos, TextJustification, Scale, screenColor, spriteBatch, time);

            if (ScoreCard.Multiplier >= 2)
            {
                text = "Combo: " + ScoreCard.Multiplier + "!";
                pos = ComboPosition;
                measuredSize = NormalText.Font.MeasureString(text)*1.4f;
                pos.Y = ComboPosition.Y + measuredSize.X*.5f;
                NormalText.Write(text, pos, TextJustification, 1.4f, screenColor, spriteBatch, time);
            }
        }
    }
}
