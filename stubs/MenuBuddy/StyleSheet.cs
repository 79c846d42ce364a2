// Stand-in for the MenuBuddy library's StyleSheet: the content names of the menu fonts and sounds.
#region

using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace MenuBuddy
{
    public enum FontSize
    {
        Small,
        Medium,
        Large
    }

    public static class StyleSheet
    {
        public static string SmallFontResource = "Fonts/SmallFont";
        public static string MediumFontResource = "Fonts/MediumFont";
        public static string LargeFontResource = "Fonts/LargeFont";

        /// <summary>
        /// The sound a button that is not quiet plays when clicked.
        /// </summary>
        public static string ClickedSoundResource = "MenuSelect";

        internal static SpriteFont LoadFont(ContentManager content, FontSize size)
        {
            return content.Load<SpriteFont>(size == FontSize.Small ? SmallFontResource :
                size == FontSize.Medium ? MediumFontResource : LargeFontResource);
        }
    }
}
