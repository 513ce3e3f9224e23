/*
 * Checks how SfListView scrolls. It covers where ScrollTo puts a chosen item or offset, how
 * offsets are kept within the 2500-high content, which scroll states and parallax offsets are
 * reported, how disabled scrolling behaves, when row views are reused, and how inserted rows or a
 * pinned header shift the target. Each test builds its own host and the same fifty-row list
 * through ShowList, then reads the outcome from the single ScrollView inside the list. Every
 * expected offset comes from rows 50 high in a 400-high view.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using StandIn;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.ListView;
using static Tests.ShowItemsTests;

namespace Tests
{
    /// <summary>
    /// Scrolling.
    /// </summary>
    public class ScrollingTests
    {
        /// <summary>
        /// Shows a list of fifty people, 50 high each, on a 300 by 400 screen.
        /// </summary>
        private static SfListView ShowList(Host host)
        {
            // Fifty rows of 50 make 2500 of content. With a 400-high view, the largest vertical
            // offset the tests expect is 2500 - 400 = 2100.
            var listView = new SfListView { ItemsSource = People(50), ItemTemplate = NameTemplate(), ItemSize = 50 };
            host.Show(listView, 300, 400);
            return listView;
        }

        /// <summary>
        /// Gets the scroll view of the list.
        /// </summary>
        private static ScrollView ScrollViewOf(SfListView listView)
        {
            // Single throws unless the list holds exactly one ScrollView, so the helper fails
            // rather than reading some other view's offset.
            return listView.GetVisualTreeDescendants().OfType<ScrollView>().Single();
        }

        [Fact]
        public void ScrollingToAnItemAtTheCenterCentersItsRow()
        {
            var host = Host.Start();
            var listView = ShowList(host);

            // Person 20 spans 1000 to 1050, so its centre is 1025. Centring it in a 400-high view
            // needs 1025 - 200 = 825.
            listView.ScrollTo(((IList<Person>)listView.ItemsSource)[20], ScrollToPosition.Center);

            Assert.Equal(825, ScrollViewOf(listView).ScrollY);
            var row = Rows(listView).Single(row => ((Label)row.Content!).Text == "Person 20");
            // Row bounds are in content coordinates, so the row's centre equals the offset plus
            // half the view height.
            Assert.Equal(825 + 200, row.Bounds.Center.Y);
        }

        [Fact]
        public void OffsetsAreKeptWithinTheContent()
        {
            var host = Host.Start();
            var listView = ShowList(host);

            // A negative target is kept at 0, and a target far past the end is kept at 2100.
            listView.ScrollTo(-50);
            Assert.Equal(0, ScrollViewOf(listView).ScrollY);
            listView.ScrollTo(99999, true);
            Assert.Equal(2100, ScrollViewOf(listView).ScrollY);
            // Putting Person 49 at the start would need 2450, which is past the 2100 maximum, so
            // the offset stays at 2100 with the last row in view.
            listView.ScrollTo(((IList<Person>)listView.ItemsSource)[49], ScrollToPosition.Start);
            Assert.Equal(2100, ScrollViewOf(listView).ScrollY);
            Assert.Equal("Person 49", Texts(listView).Last());
        }

        [Fact]
        public void TheScrollStateAndTheParallaxHostFollowTheScrolling()
        {
            var host = Host.Start();
            var listView = ShowList(host);
            var states = new List<ScrollState>();
            var offsets = new List<double>();
            listView.ScrollStateChanged += (s, e) => states.Add(e.ScrollState);
            ((IParallaxView)listView).Scrolling += (s, e) => offsets.Add(e.ScrollY);

            // The expected states pair each scroll with a TickTimers call. Each scroll is reported
            // first as Programmatic or Dragging, then as Idle after the tick.
            listView.ScrollTo(100);
            host.TickTimers();
            Scroll(listView, 300);
            host.TickTimers();

            Assert.Equal(new[] { ScrollState.Programmatic, ScrollState.Idle, ScrollState.Dragging, ScrollState.Idle }, states);
            Assert.Equal(new double[] { 100, 300 }, offsets);
            // The parallax content size is the list width by fifty rows of 50.
            Assert.Equal(new Size(300, 2500), ((IParallaxView)listView).ScrollableContentSize);
        }

        [Fact]
        public void DisabledScrollingUndoesUserScrollsAndHidesTheBars()
        {
            var host = Host.Start();
            var listView = ShowList(host);
            listView.ScrollBarVisibility = ScrollBarVisibility.Always;
            var reported = new List<string>();
            listView.ScrollStateChanged += (s, e) => reported.Add(e.ScrollState.ToString());
            ((IParallaxView)listView).Scrolling += (s, e) => reported.Add("scrolling");

            // While scrolling is disabled, a user scroll to 300 is undone back to 0 and nothing is
            // reported. The bar is also hidden, even though ScrollBarVisibility is Always.
            // Re-enabling restores both.
            listView.IsScrollingEnabled = false;
            Scroll(listView, 300);
            Assert.Equal(0, ScrollViewOf(listView).ScrollY);
            Assert.Empty(reported);
            Assert.Equal(ScrollBarVisibility.Never, ScrollViewOf(listView).VerticalScrollBarVisibility);

            listView.IsScrollingEnabled = true;
            Scroll(listView, 300);
            Assert.Equal(300, ScrollViewOf(listView).ScrollY);
            Assert.Equal(ScrollBarVisibility.Always, ScrollViewOf(listView).VerticalScrollBarVisibility);
        }

        [Fact]
        public void RowViewsAreReusedOrMadeAnewAsTheCachingStrategiesSay()
        {
            var host = Host.Start();
            var listView = ShowList(host);
            var first = Rows(listView);
            Scroll(listView, 1000);
            // Under the default strategy, at least one row view shown after scrolling to 1000 is
            // the same object as a row shown at the top.
            Assert.NotEmpty(Rows(listView).Intersect(first));
            var before = Rows(listView).Concat(first).ToList();
            Scroll(listView, 0);

            // After the switch to CreateViews, scrolling to 1500 shows only row views never seen
            // before. This includes the rows laid out right after the switch.
            listView.CachingStrategy = CachingStrategy.CreateViews;
            host.Layout();
            before.AddRange(Rows(listView));
            Scroll(listView, 1500);
            Assert.Empty(Rows(listView).Intersect(before));

            // Both strategies are set before the new source is assigned, so the rows shown for the
            // old items can be kept for the new ones.
            listView.ItemsSourceChangeCachingStrategy = ItemsSourceChangeCachingStrategy.ReuseViews;
            listView.CachingStrategy = CachingStrategy.ReuseViews;
            host.Layout();
            before = Rows(listView);
            listView.ItemsSource = People(50);
            host.Layout();
            Assert.NotEmpty(Rows(listView).Intersect(before));
        }

        [Fact]
        public void InsertingAboveTheFirstRowInViewKeepsItInPlace()
        {
            var host = Host.Start();
            var listView = ShowList(host);
            listView.CanMaintainScrollPosition = true;
            // At 520, the first row in view is Person 10, which spans 500 to 550 and is shown from
            // 20 below its top.
            Scroll(listView, 520);

            var people = (System.Collections.ObjectModel.ObservableCollection<Person>)listView.ItemsSource;
            people.Insert(0, new Person("New 1"));
            people.Insert(0, new Person("New 2"));
            host.Layout();

            // The two rows inserted above push Person 10 down to 600. The offset grows by the same
            // 100 to 620, so the view still starts 20 into that row.
            Assert.Equal(620, ScrollViewOf(listView).ScrollY);
            Assert.Equal(new Rect(0, 600, 300, 50), Rows(listView).Single(row => ((Label)row.Content!).Text == "Person 10").Bounds);
        }

        [Fact]
        public void ScrollingToAnItemCountsThePinnedHeaderAndABusyRowAboveTheItems()
        {
            var host = Host.Start();
            var listView = ShowList(host);
            var people = (IList<Person>)listView.ItemsSource;
            listView.HeaderTemplate = new DataTemplate(() => new Label { Text = "Header" });
            listView.HeaderSize = 40;
            listView.IsStickyHeader = true;
            host.Layout();

            // The 40-high header puts Person 20 at 1040. Because the header stays pinned over the
            // top 40 of the view, Start gives 1040 - 40 = 1000.
            listView.ScrollTo(people[20], ScrollToPosition.Start);
            Assert.Equal(1000, ScrollViewOf(listView).ScrollY);
            // Person 40 spans 2040 to 2090. MakeVisible brings its bottom to the bottom of the
            // view: 2090 - 400 = 1690.
            listView.ScrollTo(people[40], ScrollToPosition.MakeVisible);
            Assert.Equal(1690, ScrollViewOf(listView).ScrollY);
            // An item that is not in the source leaves the offset where it was.
            listView.ScrollTo(new Person("Nobody"), ScrollToPosition.Start);
            Assert.Equal(1690, ScrollViewOf(listView).ScrollY);

            listView.HeaderTemplate = null;
            listView.LoadMoreOption = LoadMoreOption.Auto;
            listView.LoadMorePosition = LoadMorePosition.AboveItem;
            listView.IsLazyLoading = true;
            host.Layout();
            // With no header, Person 10 would start at 500. The expected 550 shows that a 50-high
            // load-more row is counted above the items.
            listView.ScrollTo(people[10], ScrollToPosition.Start);
            Assert.Equal(550, ScrollViewOf(listView).ScrollY);
        }
    }
}
