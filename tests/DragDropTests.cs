/*
 * Checks drag-and-drop reordering. A pressed row follows the finger as a DragItemView, and
 * ItemDragging reports Start, Dragging and Drop with the old and new indexes. Handlers can cancel
 * a drop or a single step. Gestures are built from Host.Touch calls in a fixed order: Pressed, a
 * run of Moved points from MoveDown, then Released, followed by Host.Layout so the reordered rows
 * are placed. The tests also cover the drag start modes and the auto-scroll that advances on host
 * timer ticks when the finger nears the bottom edge.
 */
using System.Collections.ObjectModel;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using StandIn;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.ListView;
using static Tests.ShowItemsTests;

namespace Tests
{
    /// <summary>
    /// Reordering rows by drag and drop.
    /// </summary>
    public class DragDropTests
    {
        /// <summary>
        /// Shows a list of people, 50 high each.
        /// </summary>
        private static SfListView ShowList(Host host, int count, List<string> events)
        {
            var listView = new SfListView { ItemsSource = People(count), ItemTemplate = NameTemplate(), ItemSize = 50 };
            // Logs every ItemDragging raise as action, item name and old>new index, so a test can
            // check both the first and the last event.
            listView.ItemDragging += (s, e) => events.Add(e.Action + " " + ((Person)e.DataItem).Name + " " + e.OldIndex + ">" + e.NewIndex);
            host.Show(listView, 300, 400);
            return listView;
        }

        /// <summary>
        /// Moves a finger pressed on a view down to a point, in steps of ten, as the screen delivers it.
        /// </summary>
        private static void MoveDown(Host host, View view, double x, double fromY, double toY)
        {
            // The first point is 10 below fromY and the last is toY, so a move from 75 to 225
            // sends 15 points; the pressed position itself is not sent again.
            for (double y = fromY + 10; y <= toY; y += 10)
            {
                // Points are given in list coordinates and converted into the pressed view's own
                // coordinates before being delivered.
                host.Touch(view, PointerActions.Moved, host.ToLocal(view, new Point(x, y)));
            }
        }

        [Fact]
        public void DraggingRowOneToRowFourReordersTheCollection()
        {
            var host = Host.Start();
            var events = new List<string>();
            var listView = ShowList(host, 6, events);
            var row = Rows(listView)[1];

            // Y 75 is the middle of row 1, since rows are 50 high from 0, so the press lands on
            // Person 1.
            host.Touch(row, PointerActions.Pressed, host.ToLocal(row, new Point(10, 75)));
            MoveDown(host, row, 10, 75, 225);
            // The finger moved 150, so the floating row moved from its start at 50 to 200, the top
            // of slot 4.
            Assert.Equal(new Rect(0, 200, 300, 50), listView.GetVisualTreeDescendants().OfType<DragItemView>().Single().Bounds);
            host.Touch(row, PointerActions.Released, host.ToLocal(row, new Point(10, 225)));
            host.Layout();

            // Person 1 leaves index 1 and is inserted at 4, so Persons 2 to 4 each move up by one.
            Assert.Equal(new[] { "Person 0", "Person 2", "Person 3", "Person 4", "Person 1", "Person 5" }, Texts(listView));
            // Start reports the same old and new index because nothing has moved yet.
            Assert.Equal("Start Person 1 1>1", events[0]);
            Assert.Equal("Drop Person 1 1>4", events.Last());
            // The floating copy is gone once the gesture has ended.
            Assert.Empty(listView.GetVisualTreeDescendants().OfType<DragItemView>());

            // A second pass on a plain List<Person>, which sends no change notifications, must end
            // in the same order as the first.
            listView.ItemsSource = new List<Person>(People(6));
            host.Layout();
            row = Rows(listView)[1];
            // This press uses row-local coordinates directly: (10, 25) is the middle of a 50-high
            // row.
            host.Touch(row, PointerActions.Pressed, new Point(10, 25));
            MoveDown(host, row, 10, 75, 225);
            host.Touch(row, PointerActions.Released, host.ToLocal(row, new Point(10, 225)));
            host.Layout();
            Assert.Equal(new[] { "Person 0", "Person 2", "Person 3", "Person 4", "Person 1", "Person 5" }, Texts(listView));
        }

        [Fact]
        public void ACancelledDropOrDragPutsTheRowBackForTheRestOfTheGesture()
        {
            var host = Host.Start();
            var events = new List<string>();
            var listView = ShowList(host, 6, events);
            bool cancelDragging = false;
            // Every Drop is cancelled; once cancelDragging is set, any Dragging step that would
            // put the row at index 2 is cancelled as well.
            listView.ItemDragging += (s, e) => e.Cancel = e.Action == DragAction.Drop || (cancelDragging && e.Action == DragAction.Dragging && e.NewIndex == 2);
            var row = Rows(listView)[0];

            host.Touch(row, PointerActions.Pressed, new Point(10, 25));
            // Row 0 is dragged down to Y 125, into slot 2, but the cancelled drop leaves the
            // source order unchanged.
            MoveDown(host, row, 10, 25, 125);
            host.Touch(row, PointerActions.Released, new Point(10, 125));
            host.Layout();

            Assert.Equal(Enumerable.Range(0, 6).Select(i => "Person " + i), Texts(listView));
            // The same row object still shows Person 0, so after the cancelled drop the row kept
            // its own content.
            Assert.Equal("Person 0", ((Label)row.Content!).Text);

            events.Clear();
            cancelDragging = true;
            row = Rows(listView)[1];
            // Row 1 is dragged past index 2; cancelling that step keeps the row back for the rest
            // of the gesture, so no Drop is raised.
            host.Touch(row, PointerActions.Pressed, new Point(10, 25));
            MoveDown(host, row, 10, 75, 225);
            host.Touch(row, PointerActions.Released, host.ToLocal(row, new Point(10, 225)));
            host.Layout();

            Assert.Equal(Enumerable.Range(0, 6).Select(i => "Person " + i), Texts(listView));
            // events was cleared before this gesture, so exactly one Start belongs to it.
            Assert.Single(events, item => item.StartsWith("Start"));
            Assert.DoesNotContain(events, item => item.StartsWith("Drop"));
        }

        [Fact]
        public void EachStartModeStartsTheDragWithItsGesture()
        {
            var host = Host.Start();
            var events = new List<string>();
            var listView = ShowList(host, 6, events);
            // With OnHold, a press and move alone start nothing, as the empty log then confirms; a
            // long press must come first.
            listView.DragStartMode = DragStartMode.OnHold;
            var row = Rows(listView)[0];
            host.Touch(row, PointerActions.Pressed, new Point(10, 25));
            MoveDown(host, row, 10, 25, 75);
            Assert.Empty(events);
            host.Touch(row, PointerActions.Released, new Point(10, 75));

            host.Touch(row, PointerActions.Pressed, new Point(10, 25));
            // The long press on the held finger starts the drag, so the following move from 25 to
            // 75 drops Person 0 at index 1.
            host.LongPress(row, new Point(10, 25));
            MoveDown(host, row, 10, 25, 75);
            host.Touch(row, PointerActions.Released, new Point(10, 75));
            Assert.Equal("Drop Person 0 0>1", events.Last());

            events.Clear();
            listView.DragStartMode = DragStartMode.OnDragIndicator;
            // In OnDragIndicator mode the drag is started from a DragIndicatorView tied to the
            // list, so each row's content is made one.
            listView.ItemTemplate = new DataTemplate(() => new DragIndicatorView { ListView = listView, Content = new Label() });
            host.Layout();
            var indicator = Rows(listView)[2].Content!;
            host.Touch(indicator, PointerActions.Pressed, new Point(5, 5));
            // Row 2 starts at Y 100, so the move from 105 to 205 takes it down 100, to slot 4 at Y
            // 200.
            MoveDown(host, indicator, 5, 105, 205);
            Assert.Equal(new Rect(0, 200, 300, 50), listView.GetVisualTreeDescendants().OfType<DragItemView>().Single().Bounds);
            host.Touch(indicator, PointerActions.Released, host.ToLocal(indicator, new Point(5, 205)));
            Assert.Equal("Drop Person 2 2>4", events.Last());

            ((DragIndicatorView)indicator).ListView = null!;
            // After ListView is cleared, the indicator has no touch listeners left.
            Assert.Empty(TouchListenerExtension.GetTouchListeners(indicator));
        }

        [Fact]
        public void DraggingNearTheBottomEdgeScrollsTheListByItsTimer()
        {
            var host = Host.Start();
            var events = new List<string>();
            var listView = ShowList(host, 30, events);
            // Row 5 spans 250 to 300; pressing at 275 and moving to 375 brings the finger within
            // 25 of the bottom edge of the 400-high viewport.
            var row = Rows(listView)[5];

            host.Touch(row, PointerActions.Pressed, host.ToLocal(row, new Point(10, 275)));
            MoveDown(host, row, 10, 275, 375);
            // Auto-scroll advances only on timer ticks; after these two ticks the scroll offset is
            // 100.
            host.TickTimers();
            host.TickTimers();

            Assert.Equal(100, listView.GetVisualTreeDescendants().OfType<ScrollView>().Single().ScrollY);
            // The scroll realises rows further down, including Person 10.
            Assert.Contains(Rows(listView), row => ((Person)row.BindingContext).Name == "Person 10");
            // The floating row started at 250 and moved 100 with the finger to 350; adding the 100
            // scrolled gives 450 in content coordinates.
            Assert.Equal(new Rect(0, 450, 300, 50), listView.GetVisualTreeDescendants().OfType<DragItemView>().Single().Bounds);

            for (int tick = 0; tick < 30; tick++)
            {
                host.TickTimers();
            }

            // 30 rows of 50 make 1500 of content, and with a 400 viewport the scroll stops at
            // 1100, where auto-scrolling ends.
            Assert.Equal(1100, listView.GetVisualTreeDescendants().OfType<ScrollView>().Single().ScrollY);
            Assert.False(listView.AutoScroller.IsInAutoScrolling);
            host.Touch(row, PointerActions.Released, host.ToLocal(row, new Point(10, 375)));
        }
    }
}
