// Stand-in for the MenuBuddy library's Label: a line of text sized by its font.
#region

using System.Text;
using FontBuddyLib;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

#endregion

namespace MenuBuddy
{
    public class Label : ScreenItem
    {
        private readonly IFontBuddy _highlightedFont;

        public string Text { get; set; }
        public IFontBuddy Font { get; set; }
        public float Scale { get; set; } = 1f;

        /// <summary>
        /// The highlighted font, when given, writes the text while the label is highlighted.
        /// </summary>
        public Label(string text, IFontBuddy font, IFontBuddy highlightedFont = null)
        {
            Text = text;
            Font = font;
            _highlightedFont = highlightedFont;
        }

        /// <summary>
        /// Writes with the style sheet's font of that size.
        /// </summary>
        public Label(string text, ContentManager content, FontSize size)
            : this(text, new FontBuddy { Font = StyleSheet.LoadFont(content, size) })
        {
        }

        public override Vector2 Size
        {
            get { return Font.MeasureString(Text)*Scale; }
        }

        public override void Draw(IScreen screen, GameTime gameTime)
        {
            var font = IsHighlighted && _highlightedFont != null ? _highlightedFont : Font;
            font.Write(Text, DrawPosition(screen), Justify.Left, Scale, screen.Transition.AlphaColor(Color.White),
                screen.ScreenManager.SpriteBatch, screen.Time);
        }

        /// <summary>
        /// Breaks the text into lines no wider than width, at spaces.
        /// </summary>
        internal static string Wrap(string text, IFontBuddy font, float width)
        {
            var result = new StringBuilder();
            var line = "";
            foreach (var word in text.Split(' '))
            {
                var longer = line.Length == 0 ? word : line + " " + word;
                if (line.Length > 0 && font.MeasureString(longer).X > width)
                {
                    result.Append(line).Append('\n');
                    longer = word;
                }
                line = longer;
            }
            return result.Append(line).ToString();
        }
    }
}
