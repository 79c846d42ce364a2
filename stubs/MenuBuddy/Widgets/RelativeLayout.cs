// Stand-in for the MenuBuddy library's RelativeLayout: items placed at the side of its rect they align to.
namespace MenuBuddy
{
    /// <summary>
    /// Each item sits inside this layout's Rect by its own alignments: a Left, Top item in the top
    /// left corner, a Center, Center one in the middle. The items' own positions are overwritten.
    /// </summary>
    public class RelativeLayout : Layout
    {
        protected override void Arrange()
        {
            var rect = Rect;
            foreach (var item in Items)
            {
                Place(item, rect);
            }
        }
    }
}
