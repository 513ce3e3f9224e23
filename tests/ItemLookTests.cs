/*
 * Checks how a row draws by recording the canvas calls made through Host.Draw: separators, the
 * selection fill, borders with their margin and thickness, and group header borders. It also
 * checks hover, the press effect that clears when animations run, and the keyboard focus
 * rectangle. A last test checks that rows near the top edge lose opacity while fade on scroll is
 * on. Each check matches exact call text, so every expected number is derived from the row's
 * bounds of 300 by 50.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using StandIn;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.DataSource;
using Syncfusion.Maui.ListView;
using static Tests.ShowItemsTests;

namespace Tests
{
    /// <summary>
    /// How rows look: borders, separators, selection, hover, press, focus.
    /// </summary>
    public class ItemLookTests
    {
        /// <summary>
        /// Draws a row on a recording canvas and returns the calls.
        /// </summary>
        private static List<string> Draw(Host host, ListViewItem row)
        {
            // calls collects one string per canvas call, in drawing order.
            var (canvas, calls) = RecordingCanvas.Create();
            host.Draw(row, canvas);
            return calls;
        }

        [Fact]
        public void ABorderedSeparatedSelectedRowDrawsItsBorderSeparatorAndSelection()
        {
            var host = Host.Start();
            var listView = new SfListView { ItemsSource = People(3), ItemTemplate = NameTemplate(), ItemSize = 50, ShowItemSeparator = true, ItemSeparatorThickness = 2, ItemSeparatorColor = Colors.Gray };
            host.Show(listView, 300, 400);
            var row = Rows(listView)[0];

            // A separator of thickness 2 is drawn as a line at the row's bottom minus half its
            // thickness: 50 − 1 = 49.
            Assert.Contains("DrawLine(0, 49, 300, 49)", Draw(host, row));

            // Tapping row 0 selects it, and the selection fills the whole row.
            host.TapAt(new Point(10, 10));
            Assert.Contains("FillRectangle(0, 0, 300, 50)", Draw(host, row));

            listView.ShowItemBorder = true;
            listView.ItemBorderThickness = new Thickness(2);
            listView.ItemBorderMargin = new Thickness(4);
            host.Layout();
            var calls = Draw(host, row);
            Assert.Contains("StrokeColor([Color: Red=0.7921569, Green=0.76862746, Blue=0.8156863, Alpha=1])", calls);
            // The border rectangle is inset by the margin plus half the thickness, 4 + 1 = 5 on
            // each side, so it is 300 − 10 = 290 by 50 − 10 = 40.
            Assert.Contains("DrawRectangle(5, 5, 290, 40)", calls);
            // The selection fill lies inside the border stroke: margin 4 plus thickness 2 gives 6,
            // so the fill is 300 − 12 by 50 − 12.
            Assert.Contains("FillRectangle(6, 6, 288, 38)", calls);
        }

        [Fact]
        public void TheBorderSettingsPutTheContentInsideTheBorder()
        {
            var host = Host.Start();
            var listView = new SfListView { ItemsSource = People(1), ItemTemplate = NameTemplate(), ItemSize = 50, ShowItemBorder = true, ItemBorderThickness = new Thickness(1, 2, 3, 4), ItemBorderMargin = new Thickness(10), FlowDirection = FlowDirection.RightToLeft };
            host.Show(listView, 300, 400);

            // With right-to-left flow the left and right thicknesses swap sides: X = margin 10 +
            // right 3 = 13, Y = 10 + 2 = 12, width 300 − 20 − 4 = 276, height 50 − 20 − 6 = 24.
            Assert.Equal(new Rect(13, 12, 276, 24), Rows(listView)[0].Content!.Bounds);
        }

        [Fact]
        public void GroupHeadersDrawTheirBorderAndTheItemSeparatorThicknessByDefault()
        {
            var host = Host.Start();
            // No template or ItemSize is set; only the group header row, the first row, is drawn.
            var listView = new SfListView { ItemsSource = People(1), GroupHeaderSize = 30, ShowGroupHeaderBorder = true, GroupHeaderBorderColor = Colors.Red, GroupHeaderBorderThickness = new Thickness(2), GroupHeaderBorderMargin = new Thickness(3), ShowGroupItemSeparator = true, ItemSeparatorThickness = 3 };
            listView.DataSource.GroupDescriptors.Add(new GroupDescriptor { KeySelector = item => "Group" });
            host.Show(listView, 300, 400);

            var calls = Draw(host, Rows(listView)[0]);
            Assert.Contains("StrokeColor([Color: Red=1, Green=0, Blue=0, Alpha=1])", calls);
            // The header is 30 high; margin 3 plus half of thickness 2 gives an inset of 4, so the
            // rectangle is 300 − 8 by 30 − 8.
            Assert.Contains("DrawRectangle(4, 4, 292, 22)", calls);
            Assert.Contains("StrokeSize(3)", calls);
            // No separator thickness is set for headers, so the item separator thickness of 3 is
            // used, drawn at 30 − 1.5 = 28.5.
            Assert.Contains("DrawLine(0, 28.5, 300, 28.5)", calls);
        }

        [Fact]
        public void HoverPressAndTheKeyboardFocusDrawOnTheRow()
        {
            var host = Host.Start();
            var listView = new SfListView { ItemsSource = People(3), ItemTemplate = NameTemplate(), ItemSize = 50 };
            host.Show(listView, 300, 400);
            var rows = Rows(listView);

            host.PointerEnter(rows[1]);
            // Hover fills the whole row only while the pointer is over it.
            Assert.Contains("FillRectangle(0, 0, 300, 50)", Draw(host, rows[1]));
            host.PointerExit(rows[1]);
            Assert.DoesNotContain("FillRectangle(0, 0, 300, 50)", Draw(host, rows[1]));

            var handler = (StandInHandler)rows[2].Handler!;
            host.Touch(rows[2], PointerActions.Pressed, new Point(5, 5));
            // Pressing causes one redraw with a press fill; running the animations finishes the
            // effect with a second redraw and leaves no fill.
            Assert.Equal(1, handler.RedrawCount);
            Assert.Contains(Draw(host, rows[2]), call => call.StartsWith("FillRectangle"));
            host.RunAnimations();
            Assert.Equal(2, handler.RedrawCount);
            Assert.DoesNotContain(Draw(host, rows[2]), call => call.StartsWith("FillRectangle"));
            host.Touch(rows[2], PointerActions.Released, new Point(5, 5));

            // After the Down key, row 0 draws the focus rectangle around the full row with a
            // stroke of 1.2.
            host.KeyDown(listView, KeyboardKey.Down);
            var calls = Draw(host, rows[0]);
            Assert.Contains("StrokeSize(1.2)", calls);
            Assert.Contains("DrawRectangle(0, 0, 300, 50)", calls);

            listView.ShowItemBorder = true;
            host.Layout();
            host.Touch(rows[1], PointerActions.Pressed, new Point(5, 5));
            // With a border, the press fill is inset by 1 on each side.
            Assert.Contains("FillRectangle(1, 1, 298, 48)", Draw(host, rows[1]));
            host.RunAnimations();
            Assert.DoesNotContain(Draw(host, rows[1]), call => call.StartsWith("FillRectangle"));
        }

        [Fact]
        public void RowsAtTheEdgesFadeWhileScrolling()
        {
            var host = Host.Start();
            var listView = new SfListView { ItemsSource = People(20), ItemTemplate = NameTemplate(), ItemSize = 50, EnableFadeOnScroll = true };
            host.Show(listView, 300, 400);

            Scroll(listView, 120);
            var rows = Rows(listView);
            // At offset 120, the row at Y 100 is 20 above the top of the viewport and draws at
            // opacity 0.6, while the row at 200, well inside the viewport, stays fully opaque.
            Assert.Equal(0.6, rows.Single(row => row.Bounds.Y == 100).Opacity, 3);
            Assert.Equal(1, rows.Single(row => row.Bounds.Y == 200).Opacity);
        }
    }
}
