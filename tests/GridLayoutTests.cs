/*
 * Checks where rows are placed in a grid layout, and how placement follows a changed span count or
 * layout type. It also covers how ItemSpacing insets each item and how horizontal and grouped
 * grids fill their cells. Each list is shown at 300 by 400 and compared through Bounds, which
 * lists the row rectangles in the order Rows gives them.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using StandIn;
using Syncfusion.Maui.DataSource;
using Syncfusion.Maui.ListView;
using static Tests.ShowItemsTests;

namespace Tests
{
    /// <summary>
    /// Grid layout and item spacing.
    /// </summary>
    public class GridLayoutTests
    {
        /// <summary>
        /// Gets the bounds of the rows, in order.
        /// </summary>
        private static List<Rect> Bounds(SfListView listView)
        {
            // Copied into a list, so the rectangles stay as they were read even after a later
            // layout moves the rows.
            return Rows(listView).Select(row => row.Bounds).ToList();
        }

        [Fact]
        public void SixItemsInSpansOfThreeMakeTwoRowsOfThirds()
        {
            var host = Host.Start();
            var listView = new SfListView { ItemsSource = People(6), ItemTemplate = NameTemplate(), ItemSize = 50, ItemsLayout = new GridLayout { SpanCount = 3 } };
            host.Show(listView, 300, 400);

            // 300 across three spans gives cells 100 wide; items fill left to right and wrap every
            // three, so item 3 starts the second line at Y 50.
            Assert.Equal(new[] { new Rect(0, 0, 100, 50), new Rect(100, 0, 100, 50), new Rect(200, 0, 100, 50), new Rect(0, 50, 100, 50), new Rect(100, 50, 100, 50), new Rect(200, 50, 100, 50) }, Bounds(listView));

            ((GridLayout)listView.ItemsLayout).SpanCount = 2;
            host.Layout();
            // With two spans, cells are 150 wide, and item 5 is the second cell of the third line:
            // X 150, Y 2 × 50 = 100.
            Assert.Equal(new Rect(150, 100, 150, 50), Bounds(listView)[5]);

            listView.ItemsLayout = new LinearLayout();
            host.Layout();
            // A linear layout puts item 5 at 5 × 50 = 250, across the full width.
            Assert.Equal(new Rect(0, 250, 300, 50), Bounds(listView)[5]);
        }

        [Fact]
        public void ItemSpacingLeavesItsSpaceAroundEachItem()
        {
            var host = Host.Start();
            var listView = new SfListView { ItemsSource = People(4), ItemTemplate = NameTemplate(), ItemSize = 50, ItemSpacing = new Thickness(5) };
            host.Show(listView, 300, 400);
            // Spacing of 5 on every side makes each item take 60 of height, so item 1 is at 60 + 5
            // = 65 and is 300 − 10 = 290 wide.
            Assert.Equal(new Rect(5, 65, 290, 50), Bounds(listView)[1]);

            listView.ItemsLayout = new GridLayout { SpanCount = 2 };
            host.Layout();
            // In two spans each cell is 150, minus 5 on both sides, which gives 140; the second
            // column starts at 150 + 5 = 155.
            Assert.Equal(new[] { new Rect(5, 5, 140, 50), new Rect(155, 5, 140, 50), new Rect(5, 65, 140, 50), new Rect(155, 65, 140, 50) }, Bounds(listView));
        }

        [Fact]
        public void AHorizontalGridFillsColumnsDownTheHeight()
        {
            var host = Host.Start();
            // Horizontal orientation turns ItemSize into a width and spreads SpanCount over the
            // height, so 400 / 2 gives cells 200 high.
            var listView = new SfListView { ItemsSource = People(3), ItemTemplate = NameTemplate(), ItemSize = 80, Orientation = ItemsLayoutOrientation.Horizontal, ItemsLayout = new GridLayout { SpanCount = 2 } };
            host.Show(listView, 300, 400);

            // Sorted by X and then by Y, so the check does not depend on the order Rows returns;
            // items fill a column top to bottom before starting the next column at X 80.
            Assert.Equal(new[] { new Rect(0, 0, 80, 200), new Rect(0, 200, 80, 200), new Rect(80, 0, 80, 200) }, Rows(listView).OrderBy(row => row.Bounds.X).ThenBy(row => row.Bounds.Y).Select(row => row.Bounds));
        }

        [Fact]
        public void InAGroupedGridTheGroupHeadersTakeTheWholeWidth()
        {
            var host = Host.Start();
            var listView = new SfListView { ItemsSource = new[] { "Ann", "Al", "Amy", "Bob" }.Select(name => new Person(name)).ToList(), ItemTemplate = NameTemplate(), ItemSize = 50, GroupHeaderSize = 30, ItemsLayout = new GridLayout { SpanCount = 2 } };
            // Groups by the first letter of the name, which gives groups A and B.
            listView.DataSource.GroupDescriptors.Add(new GroupDescriptor { KeySelector = item => ((Person)item).Name[..1] });
            host.Show(listView, 300, 400);

            Assert.Equal(new[] { "A", "Ann", "Al", "Amy", "B", "Bob" }, Texts(listView));
            // Headers take the full width of 300 and a height of 30. Amy wraps alone onto a second
            // line at Y 80, and group B starts a new line at 130 instead of filling the empty cell
            // beside Amy.
            Assert.Equal(new[] { new Rect(0, 0, 300, 30), new Rect(0, 30, 150, 50), new Rect(150, 30, 150, 50), new Rect(0, 80, 150, 50), new Rect(0, 130, 300, 30), new Rect(0, 160, 150, 50) }, Bounds(listView));
        }
    }
}
