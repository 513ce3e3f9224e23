// A short app that puts an SfListView on the stand-in host's screen, prints the rows it shows,
// scrolls as a finger does, and prints them again.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using StandIn;
using Syncfusion.Maui.ListView;

var host = Host.Start();
var fruits = Enumerable.Range(1, 40).Select(i => $"Fruit {i}").ToList();
var listView = new SfListView
{
    ItemsSource = fruits,
    ItemSize = 50,
    ItemTemplate = new DataTemplate(() =>
    {
        var label = new Label();
        label.SetBinding(Label.TextProperty, ".");
        return label;
    }),
};

host.Show(listView, 300, 400);
Print("First rows");

var scrollView = listView.GetVisualTreeDescendants().OfType<ScrollView>().Single();
((IScrollView)scrollView).VerticalOffset = 1000;
host.Layout();
Print("After scrolling to 1000");

void Print(string title)
{
    Console.WriteLine(title + ":");
    foreach (var row in listView.GetVisualTreeDescendants().OfType<ListViewItem>().OrderBy(row => row.Bounds.Y))
    {
        Console.WriteLine($"  y={row.Bounds.Y,5}  {((Label)row.Content!).Text}");
    }
}
