/*
 * Checks the header, footer and empty view rows. The header and footer take their own sizes above
 * and below the items, and the empty view replaces the items when the source becomes empty. A
 * sticky header and footer stay pinned to the viewport edges while the list scrolls. Row finds a
 * row by its label text, so each helper template is a Label.
 */
using System.Collections.ObjectModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using StandIn;
using Syncfusion.Maui.ListView;
using static Tests.ShowItemsTests;

namespace Tests
{
    /// <summary>
    /// Header, footer and the empty view.
    /// </summary>
    public class HeaderFooterTests
    {
        /// <summary>
        /// Creates a template with a label of the given text.
        /// </summary>
        private static DataTemplate TextTemplate(string text)
        {
            return new DataTemplate(() => new Label { Text = text });
        }

        /// <summary>
        /// Gets the row that shows the given text.
        /// </summary>
        private static ListViewItem Row(SfListView listView, string text)
        {
            // Single throws when the text is missing or shown more than once, so each caller's
            // text must match exactly one realised row.
            return Rows(listView).Single(row => ((Label)row.Content!).Text == text);
        }

        [Fact]
        public void HeaderAndFooterFrameTheItemsAndTheEmptyViewComesAndGoes()
        {
            var host = Host.Start();
            var people = People(3);
            var listView = new SfListView { ItemsSource = people, ItemTemplate = NameTemplate(), ItemSize = 50, HeaderTemplate = TextTemplate("Header"), HeaderSize = 30, FooterTemplate = TextTemplate("Footer"), FooterSize = 20, EmptyView = "No people" };
            host.Show(listView, 300, 400);

            Assert.Equal(new[] { "Header", "Person 0", "Person 1", "Person 2", "Footer" }, Texts(listView));
            // Items begin below the 30-high header, and the footer follows three items of 50: 30 +
            // 150 = 180.
            Assert.Equal(new Rect(0, 30, 300, 50), Row(listView, "Person 0").Bounds);
            Assert.Equal(new Rect(0, 180, 300, 20), Row(listView, "Footer").Bounds);

            people.Clear();
            host.Layout();
            // Clearing the source swaps the items for the empty view, while the header and footer
            // stay.
            Assert.Equal(new[] { "Header", "No people", "Footer" }, Texts(listView));
            // The empty view fills the space the header and footer leave: 400 − 30 − 20 = 350.
            Assert.Equal(new Rect(0, 30, 300, 350), Row(listView, "No people").Bounds);
            // A string EmptyView is shown in a Label with this default text color.
            Assert.Equal(Color.FromArgb("#1C1B1F"), ((Label)Row(listView, "No people").Content!).TextColor);

            people.Add(new Person("Back"));
            host.Layout();
            Assert.Equal(new[] { "Header", "Back", "Footer" }, Texts(listView));
        }

        [Fact]
        public void AStickyHeaderStaysOnTopWhileItemsScrollUnderIt()
        {
            var host = Host.Start();
            var listView = new SfListView { ItemsSource = People(50), ItemTemplate = NameTemplate(), ItemSize = 50, HeaderTemplate = TextTemplate("Header"), HeaderSize = 40, IsStickyHeader = true };
            host.Show(listView, 300, 400);

            // The header is placed at the scroll offset, so it sits at the top of the viewport and
            // receives the hit at (10, 10).
            Scroll(listView, 500);
            Assert.Equal(new Rect(0, 500, 300, 40), Row(listView, "Header").Bounds);
            Assert.Equal("Header", ((Label)((ListViewItem)host.HitTest(new Point(10, 10))!).Content!).Text);

            listView.IsStickyHeader = false;
            host.Layout();
            // Once unpinned, the header scrolls with the content and is not realised at offset
            // 500.
            Assert.DoesNotContain("Header", Texts(listView));

            Scroll(listView, 0);
            Assert.Equal(new Rect(0, 0, 300, 40), Row(listView, "Header").Bounds);
        }

        [Fact]
        public void AStickyFooterStandsAtTheBottomOrAfterTheLastItem()
        {
            var host = Host.Start();
            var people = People(3);
            var listView = new SfListView { ItemsSource = people, ItemTemplate = NameTemplate(), ItemSize = 50, FooterTemplate = TextTemplate("Footer"), FooterSize = 40, IsStickyFooter = true };
            host.Show(listView, 300, 400);
            // Before StickyFooterPosition is set, the footer is pinned to the bottom of the
            // viewport: 400 − 40 = 360.
            Assert.Equal(new Rect(0, 360, 300, 40), Row(listView, "Footer").Bounds);

            listView.StickyFooterPosition = ListViewFooterPosition.Default;
            // With Default, the footer follows the last item at 3 × 50 = 150, and this check runs
            // without a Layout call.
            Assert.Equal(new Rect(0, 150, 300, 40), Row(listView, "Footer").Bounds);

            foreach (var person in People(20))
            {
                people.Add(person);
            }

            host.Layout();
            Scroll(listView, 300);
            // 23 items of 50 end at 1150, but at offset 300 the footer is held at the bottom of
            // the viewport: 300 + 360 = 660.
            Assert.Equal(new Rect(0, 660, 300, 40), Row(listView, "Footer").Bounds);
        }

        [Fact]
        public void TheEmptyViewShowsAViewOrATemplateBoundToIt()
        {
            var host = Host.Start();
            var view = new Label { Text = "A view" };
            var listView = new SfListView { EmptyView = view };
            host.Show(listView, 300, 400);
            // A View given as EmptyView is itself the row's content.
            Assert.Same(view, Rows(listView).Single().Content);

            listView.EmptyView = "Bound";
            // With a template, the EmptyView value becomes the template's binding context, so the
            // label shows Bound; with no header or footer, the row fills the whole 300 by 400.
            listView.EmptyViewTemplate = new DataTemplate(() =>
            {
                var label = new Label();
                label.SetBinding(Label.TextProperty, ".");
                return label;
            });
            host.Layout();
            Assert.Equal(new[] { "Bound" }, Texts(listView));
            Assert.Equal(new Rect(0, 0, 300, 400), Rows(listView).Single().Bounds);
        }
    }
}
