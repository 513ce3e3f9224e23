/*
 * Checks how the list sizes rows from their content instead of the fixed ItemSize of 50. Height
 * measures each row once, and DynamicHeight measures a row again after its content changes. A
 * QueryItemSize handler can replace a size, and in a grid each line takes its tallest cell. Each
 * test starts a host, shows a list 300 wide and 400 high, and compares the row bounds that Rows
 * returns.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using StandIn;
using Syncfusion.Maui.ListView;
using static Tests.ShowItemsTests;

namespace Tests
{
    /// <summary>
    /// Auto-fit row sizes and QueryItemSize.
    /// </summary>
    public class AutoFitTests
    {
        /// <summary>
        /// Shows rows whose content is a box as high as the item.
        /// </summary>
        private static SfListView ShowList(Host host, AutoFitMode mode, params double[] heights)
        {
            // Each item is a double, and binding HeightRequest to the item itself makes each box
            // request exactly that height; with ItemSize 50, any other row height in a result can
            // only come from auto-fit.
            var template = new DataTemplate(() =>
            {
                var box = new BoxView();
                box.SetBinding(VisualElement.HeightRequestProperty, ".");
                return box;
            });
            var listView = new SfListView { ItemsSource = heights, ItemTemplate = template, ItemSize = 50, AutoFitMode = mode };
            host.Show(listView, 300, 400);
            return listView;
        }

        [Fact]
        public void RowsTakeTheHeightsOfTheirContent()
        {
            var host = Host.Start();
            var listView = ShowList(host, AutoFitMode.Height, 40, 80, 120);

            // Rows stack with no gap, so each Y is the sum of the heights above it: 0, 40, then 40
            // + 80 = 120.
            Assert.Equal(new[] { new Rect(0, 0, 300, 40), new Rect(0, 40, 300, 80), new Rect(0, 120, 300, 120) }, Rows(listView).Select(row => row.Bounds));
        }

        [Fact]
        public void DynamicHeightFollowsAContentChangeAndMovesTheRowsBelow()
        {
            var host = Host.Start();
            var listView = ShowList(host, AutoFitMode.DynamicHeight, 40, 40, 40);

            ((BoxView)Rows(listView)[0].Content!).HeightRequest = 100;
            // The first row grows to 100 after the layout pass, and the rows below shift to 100
            // and 140.
            host.Layout();

            Assert.Equal(new[] { new Rect(0, 0, 300, 100), new Rect(0, 100, 300, 40), new Rect(0, 140, 300, 40) }, Rows(listView).Select(row => row.Bounds));
        }

        [Fact]
        public void AQueryItemSizeHandlerDecidesTheSize()
        {
            var host = Host.Start();
            var listView = new SfListView { ItemsSource = People(3), ItemTemplate = NameTemplate(), ItemSize = 50 };
            var queried = new List<string>();
            listView.QueryItemSize += (s, e) =>
            {
                // Records the index and the size offered before the handler changes it; every row
                // is offered ItemSize 50.
                queried.Add(e.ItemIndex + " " + e.ItemSize);
                e.ItemSize = 70;
                // Only row 1 marks the event handled, so only its 70 is kept; rows 0 and 2 also
                // set 70 but stay at 50, which places row 2 at 50 + 70 = 120.
                e.Handled = e.ItemIndex == 1;
            };
            host.Show(listView, 300, 400);

            Assert.Equal(new[] { new Rect(0, 0, 300, 50), new Rect(0, 50, 300, 70), new Rect(0, 120, 300, 50) }, Rows(listView).Select(row => row.Bounds));
            // Only the first three recorded calls are compared.
            Assert.Equal(new[] { "0 50", "1 50", "2 50" }, queried.Take(3));
        }

        [Fact]
        public void InAGridEachCellIsMeasuredAtItsWidthAndItsLineTakesTheTallest()
        {
            var host = Host.Start();
            var template = new DataTemplate(() => new WidthDependentView());
            var listView = new SfListView { ItemsSource = People(3), ItemTemplate = template, ItemSize = 50, AutoFitMode = AutoFitMode.Height, ItemsLayout = new GridLayout { SpanCount = 3 } };
            host.Show(listView, 300, 400);

            // 300 split into three spans gives each cell 100, so WidthDependentView reports 60,
            // and the second cell sits at X 100 with that height instead of ItemSize 50 or the 20
            // it would report at full width.
            Assert.Equal(new Rect(100, 0, 100, 60), Rows(listView)[1].Bounds);
        }

        /// <summary>
        /// A view 60 high at 100 wide or less, and 20 high when wider.
        /// </summary>
        private class WidthDependentView : View
        {
            protected override Size MeasureOverride(double widthConstraint, double heightConstraint)
            {
                // The height depends only on the width constraint, so a test can tell whether the
                // view was measured at the cell width or at the list width.
                return new Size(widthConstraint, widthConstraint <= 100 ? 60 : 20);
            }
        }
    }
}
