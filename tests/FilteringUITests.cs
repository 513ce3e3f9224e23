/*
 * Checks the filtering popup. ShowFilteringUICommand opens an SfPopup only when
 * FilteringUITemplate is set, and the popup takes FilteringUITitle as its header. The content's
 * binding context is a list, and a filter set on its DataSource narrows the shown rows. A tap
 * outside closes the popup and removes it from the tree.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using StandIn;
using Syncfusion.Maui.ListView;
using Syncfusion.Maui.Popup;
using static Tests.ShowItemsTests;

namespace Tests
{
    /// <summary>
    /// The filtering UI.
    /// </summary>
    public class FilteringUITests
    {
        [Fact]
        public void TheCommandOpensThePopupWhoseFilterNarrowsTheRowsAndATapOnTheOverlayClosesIt()
        {
            var host = Host.Start();
            var listView = new SfListView { ItemsSource = People(5), ItemTemplate = NameTemplate(), ItemSize = 50, FilteringUITitle = "Filter" };
            host.Show(listView, 300, 400);
            listView.ShowFilteringUICommand.Execute(null);
            // Without a template, the command adds no popup.
            Assert.Empty(listView.GetVisualTreeDescendants().OfType<SfPopup>());

            listView.FilteringUITemplate = new DataTemplate(() => new Button { Text = "Odd ones" });
            listView.ShowFilteringUICommand.Execute(null);
            host.Layout();
            var popup = listView.GetVisualTreeDescendants().OfType<SfPopup>().Single();
            Assert.True(popup.IsOpen);
            Assert.Equal("Filter", popup.HeaderTitle);
            // The template content is bound to a list whose DataSource filter narrows the main
            // list's rows, as the final check shows.
            var fromTemplate = (SfListView)popup.Content!.BindingContext;
            fromTemplate.DataSource.Filter = item => ((Person)item).Name.EndsWith('1') || ((Person)item).Name.EndsWith('3');
            fromTemplate.DataSource.RefreshFilter();

            // (5, 5) lies on the overlay, outside the popup content, so the tap dismisses the
            // popup.
            host.TapAt(new Point(5, 5));
            host.Layout();

            Assert.False(popup.IsOpen);
            Assert.Empty(listView.GetVisualTreeDescendants().OfType<SfPopup>());
            // No Grid remains either, so the list's tree is left without the popup's parts.
            Assert.Empty(listView.GetVisualTreeDescendants().OfType<Grid>());
            Assert.Equal(new[] { "Person 1", "Person 3" }, Texts(listView));
        }
    }
}
