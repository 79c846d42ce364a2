/*
 * Builds a fixed 220x120 button from two centred items, a stretched BlueButton image and a Done
 * label, both brought in by the given wipe. When flipped is set, only the label's font is drawn
 * turned, while the image stays as loaded.
 */
using FontBuddyLib;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using MenuBuddy;

namespace Opposites
{
    /// <summary>
    /// The button a human taps to finish entering initials; its text is turned for the flipped
    /// player.
    /// </summary>
    public class EndButton : RelativeLayoutButton
    {
        public EndButton(IScreen screen, TransitionWipeType wipeType, bool flipped, bool playerOne)
        {
            // Size is set first because the background image below copies it, so the image fills
            // the whole button.
            Size = new Vector2(220, 120);
            TransitionObject = new WipeTransitionObject(wipeType);

            var font = new FontBuddy
            {
                Font = screen.Content.Load<SpriteFont>(StyleSheet.MediumFontResource),
            };
            if (flipped)
            {
                // Flipping both axes together turns the text half a turn, so it reads upright to a
                // player facing the other way.
                font.SpriteEffects = SpriteEffects.FlipHorizontally | SpriteEffects.FlipVertically;
            }

            AddItem(new Image(screen.Content.Load<Texture2D>("BlueButton"))
            {
                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Center,
                FillRect = true,
                Size = Size,
            });
            // With Highlightable off, only the button itself reacts to highlighting, not its text.
            AddItem(new Label("Done", font)
            {
                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Center,
                Highlightable = false,
            });
        }
    }
}
