/*
 * Checks the load more row. A Load More button after or above the items runs LoadMoreCommand with
 * LoadMoreCommandParameter. The automatic options run the command once each time the end is
 * reached, and only when CanExecute allows it. ScrollTo counts the row when it sits above the
 * items, and lazy loading swaps the button for a running busy indicator. ShowList builds each list
 * so that the command appends as many people as its parameter and logs that parameter.
 */
using System.Collections.ObjectModel;
using Microsoft.Maui.Controls;
using StandIn;
using Syncfusion.Maui.ListView;
using static Tests.ShowItemsTests;

namespace Tests
{
    /// <summary>
    /// Load more.
    /// </summary>
    public class LoadMoreTests
    {
        /// <summary>
        /// Shows a list of people whose load more command adds three more, and counts its calls.
        /// </summary>
        private static SfListView ShowList(Host host, int count, LoadMoreOption option, List<int> calls, Func<object, bool>? canExecute = null)
        {
            var people = People(count);
            var listView = new SfListView { ItemsSource = people, ItemTemplate = NameTemplate(), ItemSize = 50, LoadMoreOption = option, LoadMoreCommandParameter = 3 };
            // From two people the command adds More 2, More 3 and More 4, since each name uses the
            // count at the moment it is added.
            listView.LoadMoreCommand = new Command(
                parameter =>
                {
                    calls.Add((int)parameter);
                    foreach (var person in People((int)parameter))
                    {
                        // The with expression copies each record with a new name, so People only
                        // decides how many are added.
                        people.Add(person with { Name = "More " + people.Count });
                    }
                },
                canExecute ?? (parameter => true));
            host.Show(listView, 300, 400);
            return listView;
        }

        [Fact]
        public void ClickingTheLoadMoreButtonLoadsItemsThatShow()
        {
            var host = Host.Start();
            var calls = new List<int>();
            var listView = ShowList(host, 2, LoadMoreOption.Manual, calls);
            var loadMoreRow = Rows(listView).Last();
            var button = (Button)loadMoreRow.Content!;
            Assert.Equal("Load More", button.Text);
            // The load more row follows the two 50-high items, at 100.
            Assert.Equal(100, loadMoreRow.Bounds.Y);

            button.SendClicked();
            host.Layout();

            Assert.Equal(new[] { 3 }, calls);
            Assert.Equal(new[] { "Person 0", "Person 1", "More 2", "More 3", "More 4" }, Rows(listView).SkipLast(1).Select(row => ((Label)row.Content!).Text));
            // After three more items, the row moves down to 5 × 50 = 250.
            Assert.Equal(250, Rows(listView).Last().Bounds.Y);
        }

        [Fact]
        public void AutomaticLoadingRunsOnceEachTimeTheEndIsReachedAndOnlyWhenItCanExecute()
        {
            var host = Host.Start();
            var calls = new List<int>();
            var listView = ShowList(host, 10, LoadMoreOption.AutoOnScroll, calls);
            Assert.Empty(calls);

            // Ten rows of 50 end at 500, so an offset of 100 brings the end into the 400 viewport
            // and runs the command; stepping back to 90 does not add a second call.
            Scroll(listView, 100);
            Scroll(listView, 90);
            Assert.Equal(new[] { 3 }, calls);
            host.Layout();
            // After the layout there are 13 rows ending at 650, so an offset of 250 reaches the
            // new end and runs the command again.
            Scroll(listView, 250);
            Assert.Equal(new[] { 3, 3 }, calls);

            var blocked = new List<int>();
            // A CanExecute that returns false keeps Auto from running the command even though the
            // end is visible.
            var other = ShowList(host, 2, LoadMoreOption.Auto, blocked, parameter => false);
            host.Layout();
            Assert.Empty(blocked);
        }

        [Fact]
        public void TheRowCanStandAboveTheItemsAndScrollToCountsIt()
        {
            var host = Host.Start();
            var calls = new List<int>();
            var listView = ShowList(host, 20, LoadMoreOption.Manual, calls);
            listView.LoadMorePosition = LoadMorePosition.AboveItem;
            host.Layout();
            // AboveItem puts the button row first.
            Assert.IsAssignableFrom<Button>(Rows(listView)[0].Content);

            listView.ScrollTo(((IList<Person>)listView.ItemsSource)[10], ScrollToPosition.Start);
            // Item 10 starts at 10 × 50 = 500, plus the 50 of the load more row above it, so the
            // scroll offset is 550.
            Assert.Equal(550, listView.GetVisualTreeDescendants().OfType<ScrollView>().Single().ScrollY);
        }

        [Fact]
        public void LazyLoadingShowsABusyIndicatorUntilItEnds()
        {
            var host = Host.Start();
            var calls = new List<int>();
            var listView = ShowList(host, 2, LoadMoreOption.Manual, calls);

            listView.IsLazyLoading = true;
            host.Layout();
            // While lazy loading is on, the row shows a running ActivityIndicator instead of the
            // button.
            Assert.True(((ActivityIndicator)Rows(listView).Last().Content!).IsRunning);

            listView.IsLazyLoading = false;
            host.Layout();
            Assert.IsAssignableFrom<Button>(Rows(listView).Last().Content);
        }
    }
}
