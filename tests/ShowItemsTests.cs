/*
 * Shared helpers and tests for how SfListView creates, places and recycles its rows. The helpers
 * build ObservableCollection sources and a Name template, find the realized ListViewItem rows and
 * their label texts in position order, and scroll by setting the inner ScrollView's offset. The
 * other test classes import these helpers statically. The tests cover which items get rows in a
 * 300 by 400 view, row bounds in content coordinates, appearing and disappearing events,
 * collection changes, horizontal orientation, rows without a template, template selectors and the
 * theme styles.
 */
using System.Collections.ObjectModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using StandIn;
using Syncfusion.Maui.ListView;

// The views and the stand-in host share one UI thread, as on a device.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The list shows its items.
    /// </summary>
    public class ShowItemsTests
    {
        /// <summary>
        /// A person shown by the list.
        /// </summary>
        public record Person(string Name);

        /// <summary>
        /// Creates a list of people.
        /// </summary>
        internal static ObservableCollection<Person> People(int count)
        {
            // Names run from Person 0 to Person count - 1, so a row's text gives its index.
            return new ObservableCollection<Person>(Enumerable.Range(0, count).Select(i => new Person("Person " + i)));
        }

        /// <summary>
        /// Creates a template with a label bound to Name.
        /// </summary>
        internal static DataTemplate NameTemplate()
        {
            return new DataTemplate(() =>
            {
                var label = new Label();
                // Binding by path makes the label read Name from whichever item the row's
                // BindingContext holds.
                label.SetBinding(Label.TextProperty, "Name");
                return label;
            });
        }

        /// <summary>
        /// Gets the rows that the list shows, in the order of their position.
        /// </summary>
        internal static List<ListViewItem> Rows(SfListView listView)
        {
            // Ordering by Y and then X lists vertical rows top to bottom. Horizontal rows, which
            // all sit at Y 0, come out left to right.
            return listView.GetVisualTreeDescendants().OfType<ListViewItem>().OrderBy(row => row.Bounds.Y).ThenBy(row => row.Bounds.X).ToList();
        }

        /// <summary>
        /// Gets the text that each row shows.
        /// </summary>
        internal static List<string> Texts(SfListView listView)
        {
            // Every row is cast to a Label here, so a template with other content would throw.
            return Rows(listView).Select(row => ((Label)row.Content!).Text).ToList();
        }

        /// <summary>
        /// Scrolls the list as a finger does: the host sets the scroll view's offset.
        /// </summary>
        internal static void Scroll(SfListView listView, double offset)
        {
            var scrollView = listView.GetVisualTreeDescendants().OfType<ScrollView>().Single();
            // The offset is set on the axis the list scrolls, through IScrollView, so the list
            // sees the change without ScrollTo being called.
            if (scrollView.Orientation == ScrollOrientation.Horizontal)
            {
                ((IScrollView)scrollView).HorizontalOffset = offset;
            }
            else
            {
                ((IScrollView)scrollView).VerticalOffset = offset;
            }
        }

        [Fact]
        public void ShowsTemplatedRowsForTheViewportAndMoreAfterScrolling()
        {
            var host = Host.Start();
            var people = People(100);
            var appeared = new List<object>();
            int loaded = 0;
            var listView = new SfListView { ItemsSource = people, ItemTemplate = NameTemplate(), ItemSize = 50 };
            listView.ItemAppearing += (s, e) => appeared.Add(e.DataItem);
            listView.Loaded += (s, e) => loaded++;

            host.Show(listView, 300, 400);

            var rows = Rows(listView);
            // Eight rows of 50 fill the 400 height, but nine rows, Person 0 to 8, are expected:
            // one more than the view shows.
            Assert.Equal(Enumerable.Range(0, 9).Select(i => "Person " + i), Texts(listView));
            Assert.Equal(new Rect(0, 50, 300, 50), rows[1].Bounds);
            Assert.Same(people[1], rows[1].BindingContext);
            // ItemAppearing fires once for each of those nine rows, in order.
            Assert.Equal(people.Take(9), appeared);
            Assert.Equal(1, loaded);
            Assert.All(rows, row => Assert.NotNull(row.Handler));

            // At 1000 the first row in view is Person 20. The expected rows run from 19 to 28, and
            // Loaded still fires only once.
            Scroll(listView, 1000);
            host.Layout();

            Assert.Equal(Enumerable.Range(19, 10).Select(i => "Person " + i), Texts(listView));
            Assert.Equal(new Rect(0, 1000, 300, 50), Rows(listView)[1].Bounds);
            Assert.Equal(1, loaded);
        }

        [Fact]
        public void RowsAtTheEndAreKeptWithinTheContentAndLeavingRowsDisappear()
        {
            var host = Host.Start();
            var people = People(20);
            var disappeared = new List<object>();
            var listView = new SfListView { ItemsSource = people, ItemTemplate = NameTemplate(), ItemSize = 50 };
            listView.ItemDisappearing += (s, e) => disappeared.Add(e.DataItem);
            host.Show(listView, 300, 400);

            // Twenty rows make 1000 of content, so 5000 is kept at 600, where Person 12 comes
            // first. Rows 11 to 19 remain, and the nine rows first shown report disappearing.
            Scroll(listView, 5000);

            Assert.Equal(Enumerable.Range(11, 9).Select(i => "Person " + i), Texts(listView));
            Assert.Equal(people.Take(9), disappeared);
        }

        [Fact]
        public void CollectionChangesAndANewSourceChangeTheRows()
        {
            var host = Host.Start();
            var people = People(3);
            var listView = new SfListView { ItemsSource = people, ItemTemplate = NameTemplate(), ItemSize = 50 };
            host.Show(listView, 300, 400);
            var first = Rows(listView)[0];

            people.Add(new Person("Added"));
            people.Insert(0, new Person("Inserted"));
            people.RemoveAt(2);
            people[1] = new Person("Replaced");
            // Traced: Added appends at the end and Inserted goes first. RemoveAt(2) drops Person
            // 1, index 1 (Person 0) becomes Replaced, and Move(3, 0) brings Added to the front.
            people.Move(3, 0);
            host.Layout();

            Assert.Equal(new[] { "Added", "Inserted", "Replaced", "Person 2" }, Texts(listView));
            // The first row view survives these changes, so rows are updated in place rather than
            // all rebuilt.
            Assert.Contains(first, Rows(listView));

            people.Clear();
            host.Layout();
            Assert.Empty(Rows(listView));

            listView.ItemsSource = People(2);
            host.Layout();
            Assert.Equal(new[] { "Person 0", "Person 1" }, Texts(listView));

            // Clearing the collection and setting a null source each leave no rows.
            listView.ItemsSource = null;
            host.Layout();
            Assert.Empty(Rows(listView));
        }

        [Fact]
        public void HorizontalRowsRunLeftToRightAtFullHeight()
        {
            var host = Host.Start();
            var listView = new SfListView { ItemsSource = People(10), ItemTemplate = NameTemplate(), ItemSize = 100, Orientation = ItemsLayoutOrientation.Horizontal };
            host.Show(listView, 250, 400);

            var rows = Rows(listView);
            // Rows 100 wide need three to cover a 250-wide view, and four are expected. Each row
            // fills the full 400 height.
            Assert.Equal(4, rows.Count);
            Assert.Equal(new Rect(100, 0, 100, 400), rows[1].Bounds);

            Scroll(listView, 300);
            Assert.Equal(new Rect(300, 0, 100, 400), Rows(listView).Single(row => ((Label)row.Content!).Text == "Person 3").Bounds);
        }

        [Fact]
        public void RowsWithoutTemplateShowTheDisplayMemberPathOrTheItem()
        {
            var host = Host.Start();
            var listView = new SfListView { ItemsSource = People(2), DisplayMemberPath = "Name" };
            host.Show(listView, 300, 400);
            Assert.Equal(new[] { "Person 0", "Person 1" }, Texts(listView));
            // Without ItemSize, a row is 56 high.
            Assert.Equal(56, Rows(listView)[0].Bounds.Height);

            listView.ItemsSource = new[] { 7, 8 };
            // With no path, the row shows the item's own text.
            listView.DisplayMemberPath = string.Empty;
            host.Layout();
            Assert.Equal(new[] { "7", "8" }, Texts(listView));
        }

        [Fact]
        public void ATemplateSelectorChoosesPerItemAndChangesReLayOut()
        {
            var host = Host.Start();
            var selector = new NameSelector { Short = NameTemplate(), Long = new DataTemplate(() => new Label { Text = "long" }) };
            var listView = new SfListView { ItemsSource = new[] { new Person("Al"), new Person("Alexandra") }, ItemTemplate = selector, ItemSize = 50 };
            host.Show(listView, 300, 400);
            Assert.Equal(new[] { "Al", "long" }, Texts(listView));
            var before = Rows(listView);

            listView.ItemSize = 70;
            host.Layout();
            Assert.Equal(new Rect(0, 70, 300, 70), Rows(listView)[1].Bounds);
            // Changing ItemSize lays out the same row views again, now 70 each.
            Assert.Equal(before, Rows(listView));

            listView.RefreshView();
            host.Layout();
            // RefreshView replaces the row views, so the first row is a new object.
            Assert.DoesNotContain(Rows(listView)[0], before);
        }

        [Fact]
        public void TheStylesResolveTheSelectionBackgroundFromTheTheme()
        {
            Host.Start();
            var listView = new SfListView();
            listView.Resources.MergedDictionaries.Add(new SfListViewStyles());

            // Merging SfListViewStyles resolves SelectionBackground to this solid colour.
            Assert.Equal(Color.FromArgb("#EADDFF"), ((SolidColorBrush)listView.SelectionBackground).Color);
        }

        /// <summary>
        /// Chooses a template by the length of the name.
        /// </summary>
        private class NameSelector : DataTemplateSelector
        {
            public DataTemplate Short { get; set; } = null!;

            public DataTemplate Long { get; set; } = null!;

            protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
            {
                // Names longer than four characters take Long: Al (2 characters) gets Short and
                // Alexandra (9) gets Long.
                return ((Person)item).Name.Length > 4 ? this.Long : this.Short;
            }
        }
    }
}
