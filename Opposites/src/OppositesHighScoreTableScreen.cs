/*
 * Fills itself when content loads with two vertical stacks read from the IHighScoreTable service:
 * the single table near the top of the title-safe area and the team table just below its centre.
 * Each stack is a medium heading followed by up to ten small ranked lines. The optional back
 * button is either the library's cancel button or, when OtherButtonBackground names a texture, a
 * 240x120 button at the safe area's top-left that exits the screen. OtherButtonBackground must be
 * set before LoadContent runs, since that is when the choice is made.
 */
using HighScoreBuddy;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

using MenuBuddy;

using OppositesLib;

using ResolutionBuddy;

namespace Opposites
{
    /// <summary>
    /// The best single and team scores, one table above the other. With hasBackButton a back
    /// button is shown, drawn on OtherButtonBackground when one is named.
    /// </summary>
    public class OppositesHighScoreTableScreen : WidgetScreen
    {
        private const int NumShown = 10;

        private bool HasBackButton { get; set; }

        public string OtherButtonBackground { get; set; }

        public OppositesHighScoreTableScreen(bool hasBackButton) : base("High Scores")
        {
            HasBackButton = hasBackButton;
            CoverOtherScreens = false;
            CoveredByOtherScreens = true;
        }

        public override void LoadContent()
        {
            base.LoadContent();

            var highScores = ScreenManager.Game.Services.GetService<IHighScoreTable>();
            var area = Resolution.TitleSafeArea;
            // Both tables are centred on the safe area's middle column; the team table starts 60
            // pixels below the centre, e.g. at Y 1020 for a safe area spanning 0 to 1920.
            AddTable(highScores, OppositesHighScoreTable.HighScoreSingleTableName, new Point(area.Center.X, area.Top + 120));
            AddTable(highScores, OppositesHighScoreTable.HighScoreTeamTableName, new Point(area.Center.X, area.Center.Y + 60));

            if (HasBackButton)
            {
                AddBackButton();
            }
        }

        private void AddTable(IHighScoreTable highScores, string table, Point position)
        {
            var layout = new StackLayout(StackAlignment.Vertical)
            {
                Position = position,
                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Top,
                TransitionObject = new WipeTransitionObject(TransitionWipeType.HorzUpper),
            };
            layout.AddItem(new Label(table, Content, FontSize.Medium)
            {
                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Top,
                Highlightable = false,
            });

            var rank = 1;
            // Entries are shown in the order the table returns them, and rank numbers the lines
            // shown.
            foreach (var entry in highScores.GetHighScoreList(table, false))
            {
                // Stops before an eleventh line, so a longer list is cut off and an empty list
                // leaves just the heading.
                if (rank > NumShown)
                {
                    break;
                }
                // rank++ uses the current rank and then advances it, e.g. the first entry reads
                // "1. ABC  1500", with two spaces before the score.
                layout.AddItem(new Label(string.Format("{0}. {1}  {2}", rank++, entry.Initials, entry.Score), Content, FontSize.Small)
                {
                    Horizontal = HorizontalAlignment.Center,
                    Vertical = VerticalAlignment.Top,
                    Highlightable = false,
                });
            }
            AddItem(layout);
        }

        private void AddBackButton()
        {
            // Without a named texture, the library's stock cancel button is used and nothing below
            // runs.
            if (OtherButtonBackground == null)
            {
                AddCancelButton();
                return;
            }

            var button = new RelativeLayoutButton
            {
                Size = new Vector2(240, 120),
                Position = Resolution.TitleSafeArea.Location,
                TransitionObject = new WipeTransitionObject(TransitionWipeType.TopToBottom),
            };
            button.AddItem(new Image(Content.Load<Texture2D>(OtherButtonBackground))
            {
                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Center,
                FillRect = true,
                Size = button.Size,
            });
            button.AddItem(new Label("Back", Content, FontSize.Small)
            {
                Horizontal = HorizontalAlignment.Center,
                Vertical = VerticalAlignment.Center,
                Highlightable = false,
            });
            // Clicking the custom button exits this screen.
            button.OnClick += (sender, e) => ExitScreen();
            AddItem(button);
        }
    }
}
