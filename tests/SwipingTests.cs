/*
 * Checks how SfListView swipes rows. A horizontal drag past SwipeThreshold 20 leaves the row
 * offset by SwipeOffset 100 over the start swipe view, and a shorter drag springs back. A tap, a
 * cancelled touch, a new swipe or a vertical drag each end a swipe or keep one from starting.
 * ShowList records every swipe event as text, Drag feeds a press, moves and a release to a row in
 * row-local points and then runs animations, and ShownSwipeView finds the visible swipe view. Each
 * test reads the outcome from the event list and the row bounds.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using StandIn;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.ListView;
using static Tests.ShowItemsTests;

namespace Tests
{
    /// <summary>
    /// Swiping rows.
    /// </summary>
    public class SwipingTests
    {
        /// <summary>
        /// Shows a list whose rows swipe to the right onto a "Delete" view bound to the item.
        /// </summary>
        private static SfListView ShowList(Host host, List<string> events)
        {
            var listView = new SfListView { ItemsSource = People(5), ItemTemplate = NameTemplate(), ItemSize = 50, AllowSwiping = true, SwipeOffset = 100, SwipeThreshold = 20 };
            // The swipe template also binds Name, so the swipe view shows the swiped row's item.
            listView.StartSwipeTemplate = new DataTemplate(() =>
            {
                var label = new Label();
                label.SetBinding(Label.TextProperty, "Name");
                return label;
            });
            listView.SwipeStarting += (s, e) => events.Add("starting " + e.Index + " " + e.Direction);
            listView.Swiping += (s, e) => events.Add("swiping");
            listView.SwipeEnded += (s, e) => events.Add("ended " + e.Offset);
            listView.SwipeReset += (s, e) => events.Add("reset " + e.Index);
            host.Show(listView, 300, 400);
            return listView;
        }

        /// <summary>
        /// Drags a finger across a row, from one x to another, in steps of ten, as the screen delivers it to the row.
        /// </summary>
        private static void Drag(Host host, ListViewItem row, double fromX, double toX, double y)
        {
            // Points are given in list coordinates and converted to the row's own coordinates,
            // because each touch is delivered to the row.
            host.Touch(row, PointerActions.Pressed, host.ToLocal(row, new Point(fromX, y)));
            // Steps are at most 10 and the last one lands on toX. For example, 10 to 25 moves to
            // 20 and then 25, and the loop stops once within 0.5.
            for (double x = fromX; Math.Abs(x - toX) > 0.5;)
            {
                x += Math.Clamp(toX - x, -10, 10);
                host.Touch(row, PointerActions.Moved, host.ToLocal(row, new Point(x, y)));
            }

            host.Touch(row, PointerActions.Released, host.ToLocal(row, new Point(toX, y)));
            // Running the animations lets the row settle before the caller checks its bounds.
            host.RunAnimations();
        }

        /// <summary>
        /// Gets the swipe view in the list, if shown.
        /// </summary>
        private static SfContentView? ShownSwipeView(SfListView listView)
        {
            // SingleOrDefault gives null when no swipe view is visible and throws if more than one
            // is.
            return listView.GetVisualTreeDescendants().OfType<SfContentView>().Where(view => view is not ListViewItem && view.IsVisible).SingleOrDefault();
        }

        [Fact]
        public void ADragPastTheThresholdLeavesTheRowSwipedOntoItsSwipeView()
        {
            var host = Host.Start();
            var events = new List<string>();
            var listView = ShowList(host, events);
            var row = Rows(listView)[1];

            // The 140-pixel drag passes the threshold. The row settles 100 to the right at x 100,
            // and the 100-wide swipe view fills the gap at x 0.
            Drag(host, row, 10, 150, 75);

            Assert.Equal(new Rect(100, 50, 300, 50), row.Bounds);
            var swipeView = ShownSwipeView(listView)!;
            Assert.Equal(new Rect(0, 50, 100, 50), swipeView.Bounds);
            Assert.Equal("Person 1", ((Label)swipeView.Content!).Text);
            Assert.Equal("starting 1 Right", events[0]);
            Assert.Equal("ended 100", events.Last());
            Assert.All(events.Skip(1).SkipLast(1), item => Assert.Equal("swiping", item));
        }

        [Fact]
        public void AShortDragSpringsBackAndATapResetsASwipedRow()
        {
            var host = Host.Start();
            var events = new List<string>();
            var listView = ShowList(host, events);
            var rows = Rows(listView);

            // 15 pixels is under the threshold of 20, so the row springs back: ended 0 and then
            // reset 0, with no swipe view shown.
            Drag(host, rows[0], 10, 25, 25);
            Assert.Equal(new[] { "starting 0 Right", "swiping", "ended 0", "reset 0" }, events);
            Assert.Equal(new Rect(0, 0, 300, 50), rows[0].Bounds);
            Assert.Null(ShownSwipeView(listView));

            Drag(host, rows[2], 10, 150, 125);
            events.Clear();
            // A tap on another row, Person 0 at y 25, resets the swiped Person 2 and moves it
            // back.
            host.TapAt(new Point(150, 25));
            host.RunAnimations();
            Assert.Equal(new[] { "reset 2" }, events);
            Assert.Equal(new Rect(0, 100, 300, 50), rows[2].Bounds);
        }

        [Fact]
        public void ACancelledStartOrASideWithoutTemplateDoesNotSwipe()
        {
            var host = Host.Start();
            var events = new List<string>();
            var listView = ShowList(host, events);
            var row = Rows(listView)[0];

            // A leftward drag needs an end swipe template, and none is set, so nothing starts.
            Drag(host, row, 150, 20, 25);
            Assert.Empty(events);

            listView.SwipeStarting += (s, e) => e.Cancel = true;
            // With SwipeStarting cancelled, only starting events are logged and the row stays
            // where it was.
            Drag(host, row, 10, 150, 25);
            Assert.All(events, item => Assert.StartsWith("starting", item));
            Assert.Equal(new Rect(0, 0, 300, 50), row.Bounds);

            events.Clear();
            listView.HeaderTemplate = new DataTemplate(() => new Label { Text = "Header" });
            listView.HeaderSize = 50;
            host.Layout();
            // After the 50-high header is added, a drag at y 25 falls on the header and raises no
            // swipe event.
            Drag(host, Rows(listView)[0], 10, 150, 25);
            Assert.Empty(events);
        }

        [Fact]
        public void AMoveWithoutAPressOrACancelledTouchLeavesSwipingWorking()
        {
            var host = Host.Start();
            var events = new List<string>();
            var listView = ShowList(host, events);
            var rows = Rows(listView);

            // Mouse moves with no press before them start nothing.
            host.Touch(rows[2], PointerActions.Moved, new Point(150, 25), PointerDeviceType.Mouse);
            host.Touch(rows[2], PointerActions.Moved, new Point(160, 25), PointerDeviceType.Mouse);
            Assert.Empty(events);

            // This press is already in row-local points. The moves pass the threshold, and the
            // cancelled touch still settles the swipe at 100.
            host.Touch(rows[1], PointerActions.Pressed, new Point(10, 25));
            for (double x = 20; x <= 150; x += 10)
            {
                host.Touch(rows[1], PointerActions.Moved, host.ToLocal(rows[1], new Point(x, 75)));
            }

            host.Touch(rows[1], PointerActions.Cancelled, host.ToLocal(rows[1], new Point(150, 75)));
            host.RunAnimations();
            Assert.Equal("ended 100", events.Last());

            Drag(host, rows[3], 10, 150, 175);
            // A new swipe on Person 3 first resets Person 1 and then starts, so only Person 3
            // stays moved.
            Assert.Equal(new[] { "reset 1", "starting 3 Right" }, events.SkipWhile(item => item != "reset 1").Take(2));
            Assert.Equal(new Rect(0, 50, 300, 50), rows[1].Bounds);
            Assert.Equal(new Rect(100, 150, 300, 50), rows[3].Bounds);
        }

        [Fact]
        public void ASwipeAfterATouchOrMouseDropStartsAndTakesTheRowFromTheDrag()
        {
            var host = Host.Start();
            var events = new List<string>();
            var listView = ShowList(host, events);
            listView.ItemDragging += (s, e) => events.Add("drag " + e.Action);
            foreach (var deviceType in new[] { PointerDeviceType.Touch, PointerDeviceType.Mouse })
            {
                var row = Rows(listView)[1];
                host.Touch(row, PointerActions.Pressed, host.ToLocal(row, new Point(10, 75)), deviceType);
                // A vertical drag of 50 on Person 1 is taken as an item drag that ends in Drop,
                // for both touch and mouse.
                for (double y = 85; y <= 125; y += 10)
                {
                    host.Touch(row, PointerActions.Moved, host.ToLocal(row, new Point(10, y)), deviceType);
                }

                host.Touch(row, PointerActions.Released, host.ToLocal(row, new Point(10, 125)), deviceType);
                host.RunAnimations();
                Assert.Equal("drag Drop", events.Last());
                events.Clear();

                row = Rows(listView)[3];
                host.Touch(row, PointerActions.Pressed, host.ToLocal(row, new Point(10, 175)));
                // x rises by 10 up to 60 while y stays at 175, and only then does y rise by 10 up
                // to 275. The 50 pixels of horizontal movement cross the threshold first, so the
                // gesture is a swipe and no drag event follows.
                for (double x = 20, y = 175; y <= 275; x = Math.Min(x + 10, 60), y += x < 60 ? 0 : 10)
                {
                    host.Touch(row, PointerActions.Moved, host.ToLocal(row, new Point(x, y)));
                }

                host.Touch(row, PointerActions.Released, host.ToLocal(row, new Point(60, 275)));
                host.RunAnimations();
                Assert.Equal("starting 3 Right", events[0]);
                Assert.DoesNotContain(events, item => item.StartsWith("drag"));
                // The tap on Person 0 resets the swipe, so the next pass starts clean.
                host.TapAt(new Point(150, 25));
                host.RunAnimations();
            }
        }

        [Fact]
        public void SwipeAndTapEventsGiveTheItemsPlaceInTheDisplayItems()
        {
            var host = Host.Start();
            var events = new List<string>();
            var listView = ShowList(host, events);
            var tapped = new List<int>();
            listView.ItemTapped += (s, e) => tapped.Add(e.ItemIndex);
            listView.HeaderTemplate = new DataTemplate(() => new Label { Text = "Header" });
            listView.HeaderSize = 50;
            listView.IsStickyHeader = true;
            host.Layout();

            // Below the pinned 50-high header, y 175 is on Person 2 (150 to 200). Its index is 2,
            // so the page header is not counted.
            Drag(host, Rows(listView)[3], 10, 150, 175);
            Assert.Equal("starting 2 Right", events[0]);
            host.TapAt(new Point(150, 75));
            host.RunAnimations();
            Assert.Equal("reset 2", events.Last());
            // The tap on Person 2 also reports ItemIndex 2.
            host.TapAt(new Point(150, 175));
            Assert.Equal(new[] { 2 }, tapped);

            events.Clear();
            listView.HeaderTemplate = null;
            listView.IsStickyGroupHeader = true;
            listView.GroupHeaderSize = 50;
            // Names ending in 0 form group A and the rest form group B. The display items are
            // therefore header A, Person 0, header B, Person 1, Person 2.
            listView.DataSource.GroupDescriptors.Add(new Syncfusion.Maui.DataSource.GroupDescriptor { KeySelector = item => ((Person)item).Name.EndsWith('0') ? "A" : "B" });
            host.Layout();
            // y 225 is now on Person 2 (200 to 250), which reports index 4 because both group
            // headers are counted.
            Drag(host, Rows(listView)[4], 10, 150, 225);
            Assert.Equal("starting 4 Right", events[0]);
        }
    }
}
