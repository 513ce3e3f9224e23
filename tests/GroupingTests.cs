/*
 * Checks grouping through DataSource, with items shown under header rows keyed by the first letter
 * of the name. Headers can collapse and expand by tap, with cancellable events. Sorting and
 * filtering work within groups, a source change moves the rows below, and a sticky header stays on
 * top while its group scrolls. GroupedList builds every list the same way, with items 50 high and
 * headers 30.
 */
using System.ComponentModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using StandIn;
using Syncfusion.Maui.DataSource;
using Syncfusion.Maui.ListView;
using static Tests.ShowItemsTests;

namespace Tests
{
    /// <summary>
    /// Grouping, sorting and filtering through DataSource, with group headers.
    /// </summary>
    public class GroupingTests
    {
        /// <summary>
        /// Creates a list of people grouped by the first letter of their names.
        /// </summary>
        private static SfListView GroupedList(Host host, params string[] names)
        {
            // An ObservableCollection, so that an item added later reaches the shown rows.
            var listView = new SfListView { ItemsSource = new System.Collections.ObjectModel.ObservableCollection<Person>(names.Select(name => new Person(name))), ItemTemplate = NameTemplate(), ItemSize = 50, GroupHeaderSize = 30 };
            listView.DataSource.GroupDescriptors.Add(new GroupDescriptor { KeySelector = item => ((Person)item).Name[..1] });
            host.Show(listView, 300, 400);
            return listView;
        }

        [Fact]
        public void AGroupedListShowsHeaderRowsWithTheirItems()
        {
            var host = Host.Start();
            var listView = GroupedList(host, "Bob", "Ann", "Bea", "Al");

            // Groups are ordered A then B even though Bob comes first, and items keep their source
            // order within a group.
            Assert.Equal(new[] { "A", "Ann", "Al", "B", "Bob", "Bea" }, Texts(listView));
            var header = Rows(listView)[3];
            // The B header follows header A and two items: 30 + 50 + 50 = 130.
            Assert.Equal(new Rect(0, 130, 300, 30), header.Bounds);
            // A header row's binding context is the group object itself.
            Assert.Same(listView.DataSource.Groups[1], header.BindingContext);
        }

        [Fact]
        public void TappingAGroupHeaderCollapsesAndExpandsItUnlessCancelled()
        {
            var host = Host.Start();
            var listView = GroupedList(host, "Ann", "Al", "Bob");
            listView.AllowGroupExpandCollapse = true;
            var events = new List<string>();
            bool cancel = true;
            // cancel starts true, so the first tap raises GroupCollapsing but leaves group A open.
            listView.GroupCollapsing += (s, e) => { events.Add("collapsing " + e.Group.Key); e.Cancel = cancel; };
            listView.GroupCollapsed += (s, e) => events.Add("collapsed " + e.Group.Key);
            listView.GroupExpanding += (s, e) => events.Add("expanding " + e.Group.Key);
            listView.GroupExpanded += (s, e) => events.Add("expanded " + e.Group.Key);

            // (10, 10) falls on header A, which spans 0 to 30.
            host.TapAt(new Point(10, 10));
            host.Layout();
            Assert.Equal(new[] { "A", "Ann", "Al", "B", "Bob" }, Texts(listView));

            cancel = false;
            host.TapAt(new Point(10, 10));
            host.Layout();
            Assert.Equal(new[] { "A", "B", "Bob" }, Texts(listView));
            // With A collapsed, header B moves up to sit directly under header A, at 30.
            Assert.Equal(new Rect(0, 30, 300, 30), Rows(listView)[1].Bounds);

            host.TapAt(new Point(10, 10));
            host.Layout();
            Assert.Equal(new[] { "A", "Ann", "Al", "B", "Bob" }, Texts(listView));
            // The cancelled collapse raised only Collapsing, the second tap raised Collapsing and
            // Collapsed, and the third tap expanded the group again.
            Assert.Equal(new[] { "collapsing A", "collapsing A", "collapsed A", "expanding A", "expanded A" }, events);
        }

        [Fact]
        public void SortingOrdersWithinGroupsAndFilteringNarrowsToTheEmptyView()
        {
            var host = Host.Start();
            var listView = GroupedList(host, "Ann", "Al", "Bob", "Ben");
            listView.EmptyView = "Nobody";

            // Descending by name reverses the order within each group but keeps the groups
            // ascending: Ann before Al, Bob before Ben.
            listView.DataSource.SortDescriptors.Add(new SortDescriptor { PropertyName = "Name", Direction = ListSortDirection.Descending });
            host.Layout();
            Assert.Equal(new[] { "A", "Ann", "Al", "B", "Bob", "Ben" }, Texts(listView));

            listView.DataSource.Filter = item => ((Person)item).Name.Contains('n');
            // RefreshFilter applies the new predicate; names containing 'n' keep Ann and Ben, and
            // each group keeps its header.
            listView.DataSource.RefreshFilter();
            host.Layout();
            Assert.Equal(new[] { "A", "Ann", "B", "Ben" }, Texts(listView));

            listView.DataSource.Filter = item => false;
            listView.DataSource.RefreshFilter();
            host.Layout();
            // With every item filtered out, no group headers remain and only the EmptyView text is
            // shown.
            Assert.Equal(new[] { "Nobody" }, Texts(listView));
        }

        [Fact]
        public void ASourceChangeInsideAGroupMovesTheRowsBelow()
        {
            var host = Host.Start();
            var listView = GroupedList(host, "Ann", "Bob");
            ((System.Collections.ObjectModel.ObservableCollection<Person>)listView.ItemsSource).Add(new Person("Amy"));
            // Amy joins group A after Ann, so Bob moves down by one row: 30 + 50 + 50 + 30 = 160.
            host.Layout();

            Assert.Equal(new[] { "A", "Ann", "Amy", "B", "Bob" }, Texts(listView));
            Assert.Equal(new Rect(0, 160, 300, 50), Rows(listView)[4].Bounds);
        }

        [Fact]
        public void AStickyGroupHeaderStaysPinnedWhileItsGroupScrolls()
        {
            var host = Host.Start();
            // Twenty names, A0 to A9 then B0 to B9, so group A covers 30 + 10 × 50 = 530 of
            // content.
            var listView = GroupedList(host, Enumerable.Range(0, 10).Select(i => "A" + i).Concat(Enumerable.Range(0, 10).Select(i => "B" + i)).ToArray());
            listView.IsStickyGroupHeader = true;

            Scroll(listView, 200);
            // Scrolled by 200, header A is placed at Y 200, the top of the viewport, and it is the
            // row a hit near the top finds.
            Assert.Equal(new Rect(0, 200, 300, 30), Rows(listView).Single(row => ((Label)row.Content!).Text == "A").Bounds);
            Assert.Equal("A", ((Label)((ListViewItem)host.HitTest(new Point(10, 10))!).Content!).Text);

            Scroll(listView, 515);
            // Scrolled by 515, header A is stopped by header B, which starts at 530, so A sits at
            // 530 − 30 = 500 instead of 515.
            Assert.Equal(new Rect(0, 500, 300, 30), Rows(listView).Single(row => ((Label)row.Content!).Text == "A").Bounds);
        }
    }
}
