/*
 * Checks how SfListView turns taps, double taps, long presses, right taps and keys into events,
 * commands and selection. It also checks how selection set in code, a changed SelectionMode or a
 * two-way binding stays in step with the rows. Each test shows five rows 50 high at the top of a
 * 300 by 400 view, so a point's y divided by 50 gives the row it hits. The tests compare
 * SelectedItems, SelectedItem and CurrentItem with the rows whose IsSelected or IsBorderSelected
 * flag is set.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using StandIn;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.ListView;
using static Tests.ShowItemsTests;

namespace Tests
{
    /// <summary>
    /// Tap, double tap, long press, right tap: events, commands, selection and keyboard.
    /// </summary>
    public class SelectionTests
    {
        /// <summary>
        /// Shows a list of five people, 50 high each.
        /// </summary>
        private static SfListView ShowList(Host host, SelectionMode mode = SelectionMode.Single)
        {
            var listView = new SfListView { ItemsSource = People(5), ItemTemplate = NameTemplate(), ItemSize = 50, SelectionMode = mode };
            host.Show(listView, 300, 400);
            return listView;
        }

        /// <summary>
        /// Gets the data items of the rows shown as selected.
        /// </summary>
        private static List<object> SelectedRows(SfListView listView)
        {
            // Rows come in position order, so this lists selected items top to bottom whatever
            // order they were selected in.
            return Rows(listView).Where(row => row.IsSelected).Select(row => row.BindingContext).ToList();
        }

        [Fact]
        public void ATapSelectsTheItemAndRaisesTheEventsAndCommand()
        {
            var host = Host.Start();
            var listView = ShowList(host);
            var people = (IList<Person>)listView.ItemsSource;
            var events = new List<string>();
            listView.ItemTapped += (s, e) => events.Add("tapped " + ((Person)e.Item).Name);
            listView.SelectionChanging += (s, e) => events.Add("changing " + ((Person)e.AddedItems[0]).Name);
            listView.SelectionChanged += (s, e) => events.Add("changed " + ((Person)e.AddedItems[0]).Name);
            listView.SelectionChangedCommand = new Command(parameter => events.Add("command " + parameter));
            listView.SelectionChangedCommandParameter = "p";

            // y 60 falls in the second row, which spans 50 to 100, so Person 1 is tapped.
            host.TapAt(new Point(10, 60));

            // The expected order is the tap, then the cancellable changing event, then changed,
            // and last the command with its parameter.
            Assert.Equal(new[] { "tapped Person 1", "changing Person 1", "changed Person 1", "command p" }, events);
            Assert.Same(people[1], listView.SelectedItem);
            Assert.Same(people[1], listView.CurrentItem);
            Assert.Equal(new object[] { people[1] }, listView.SelectedItems);
            Assert.Equal(new object[] { people[1] }, SelectedRows(listView));
        }

        [Fact]
        public void EachModeSelectsAsItSaysAndCancelKeepsTheSelection()
        {
            var host = Host.Start();
            var listView = ShowList(host);
            var people = (IList<Person>)listView.ItemsSource;
            IList<object>? removed = null;
            listView.SelectionChanged += (s, e) => removed = e.RemovedItems;

            host.TapAt(new Point(10, 10));
            // In single mode the second tap replaces the first, and the changed event reports the
            // replaced Person 0 as removed.
            host.TapAt(new Point(10, 110));
            Assert.Equal(new object[] { people[2] }, SelectedRows(listView));
            Assert.Equal(new object[] { people[0] }, removed);

            listView.SelectionMode = SelectionMode.Multiple;
            host.TapAt(new Point(10, 160));
            // In multiple mode, tapping Person 3 adds it, and tapping the already selected Person
            // 2 removes it.
            host.TapAt(new Point(10, 110));
            Assert.Equal(new object[] { people[3] }, SelectedRows(listView));

            // Once SelectionChanging is cancelled, tapping Person 0 leaves SelectedItems as it
            // was.
            listView.SelectionChanging += (s, e) => e.Cancel = true;
            host.TapAt(new Point(10, 10));
            Assert.Equal(new object[] { people[3] }, listView.SelectedItems);

            // Switching to None clears both SelectedItems and the single SelectedItem.
            listView.SelectionMode = SelectionMode.None;
            Assert.Empty(listView.SelectedItems);
            Assert.Null(listView.SelectedItem);
        }

        [Fact]
        public void SelectingInCodeShowsOnTheRowsAndKeepsTheSelectionInStep()
        {
            var host = Host.Start();
            var listView = ShowList(host, SelectionMode.Multiple);
            var people = (IList<Person>)listView.ItemsSource;

            listView.SelectedItem = people[4];
            // Adding to SelectedItems also moves SelectedItem to the added item, as the second
            // assertion shows. The selected rows are still listed in position order.
            listView.SelectedItems.Add(people[2]);

            Assert.Equal(new object[] { people[2], people[4] }, SelectedRows(listView));
            Assert.Same(people[2], listView.SelectedItem);

            // After a layout, selected rows take SelectedItemTemplate, so rows 2 and 4 show its
            // text while the others keep the item template.
            listView.SelectedItemTemplate = new DataTemplate(() => new Label { Text = "selected" });
            host.Layout();
            Assert.Equal(new[] { "Person 0", "Person 1", "selected", "Person 3", "selected" }, Texts(listView));
        }

        [Fact]
        public void TheSelectionGestureAndTheOtherGesturesRaiseTheirEventsAndCommands()
        {
            var host = Host.Start();
            var listView = ShowList(host);
            // With DoubleTap as the selection gesture, a single tap selects nothing. The 50-high
            // header moves Person 0 down to 50 to 100.
            listView.SelectionGesture = TouchGesture.DoubleTap;
            listView.HeaderTemplate = new DataTemplate(() => new Label { Text = "Header" });
            listView.HeaderSize = 50;
            host.Layout();
            var events = new List<string>();
            listView.ItemDoubleTapped += (s, e) => events.Add("double " + e.ItemType + " " + e.DataItem);
            listView.ItemLongPress += (s, e) => events.Add("long " + e.DataItem);
            listView.ItemRightTapped += (s, e) => events.Add("right " + e.DataItem + " " + e.Position);
            listView.LongPressCommand = new Command(parameter => events.Add("long command " + parameter));
            listView.RightTapCommand = new Command(parameter => events.Add("right command " + parameter), parameter => false);
            listView.TapCommand = new Command(parameter => events.Add("tap command"), parameter => false);

            host.TapAt(new Point(10, 60));
            Assert.Empty(listView.SelectedItems);
            // This double tap at y 10 hits the header. It raises ItemDoubleTapped with a data item
            // that adds no text, which is why the expected text ends in a space, and it selects
            // nothing.
            host.DoubleTapAt(new Point(10, 10));
            Assert.Empty(listView.SelectedItems);
            // The double tap at y 60 selects Person 0. The long press at y 110 and the right tap
            // at y 160 hit Person 1 and Person 2.
            host.DoubleTapAt(new Point(10, 60));
            host.LongPressAt(new Point(10, 110));
            host.RightTapAt(new Point(10, 160));

            Assert.Equal(((IList<Person>)listView.ItemsSource)[0], listView.SelectedItem);
            // Record ToString gives the Person text. The right tap and tap commands return false
            // from CanExecute, so neither one appears. The long press command does run, with the
            // item as its parameter.
            Assert.Equal(new[] { "double Header ", "double Item Person { Name = Person 0 }", "long Person { Name = Person 1 }", "long command Person { Name = Person 1 }", "right Person { Name = Person 2 } {X=10 Y=160}" }, events);

            var first = new CountingCommand();
            var second = new CountingCommand();
            listView.TapCommand = first;
            // Replacing TapCommand leaves no handler on the first command's CanExecuteChanged and
            // one on the second, so the list detaches from the old command.
            listView.TapCommand = second;
            Assert.Equal(0, first.Handlers);
            Assert.Equal(1, second.Handlers);
        }

        [Fact]
        public void KeysMoveTheCurrentItemAndSelectIt()
        {
            var host = Host.Start();
            var listView = ShowList(host, SelectionMode.Multiple);
            var people = (IList<Person>)listView.ItemsSource;

            // Starting from no current item, the first Down reaches Person 0 and the second
            // reaches Person 1. Person 1 gets the focus border but is not selected yet.
            host.KeyDown(listView, KeyboardKey.Down);
            host.KeyDown(listView, KeyboardKey.Down);
            Assert.Same(people[1], listView.CurrentItem);
            Assert.Equal(new object[] { people[1] }, Rows(listView).Where(row => row.IsBorderSelected).Select(row => row.BindingContext));

            host.KeyDown(listView, KeyboardKey.Space);
            // Space selects the current item, and Down with shift extends the selection to Person
            // 2.
            host.KeyDown(listView, KeyboardKey.Down, shift: true);
            Assert.Equal(new object[] { people[1], people[2] }, listView.SelectedItems);

            host.KeyUp(listView, KeyboardKey.Down);
            // After the key up, a plain Down moves the current item to Person 3 without changing
            // the selection.
            host.KeyDown(listView, KeyboardKey.Down);
            Assert.Equal(new object[] { people[1], people[2] }, listView.SelectedItems);
            Assert.Same(people[3], listView.CurrentItem);
        }

        [Fact]
        public void ANarrowerModeOrNoneKeepsSelectedItemAndTheRowsInStep()
        {
            var host = Host.Start();
            var listView = ShowList(host, SelectionMode.Multiple);
            var people = (IList<Person>)listView.ItemsSource;
            var model = new Model();
            // The two-way binding lets the later assertions see whether clearing SelectedItem
            // reaches the model.
            listView.SetBinding(SfListView.SelectedItemProperty, new Binding(nameof(Model.Selected), BindingMode.TwoWay, source: model));

            host.TapAt(new Point(10, 10));
            host.TapAt(new Point(10, 110));
            // Narrowing to single mode keeps only the item selected last, Person 2, both in the
            // list and in the rows.
            listView.SelectionMode = SelectionMode.Single;
            Assert.Equal(new object[] { people[2] }, listView.SelectedItems);
            Assert.Equal(new object[] { people[2] }, SelectedRows(listView));

            listView.SelectionMode = SelectionMode.None;
            // In None mode, setting SelectedItem is refused: it reads null, the bound model reads
            // null, and no row is selected.
            listView.SelectedItem = people[1];
            Assert.Null(listView.SelectedItem);
            Assert.Null(model.Selected);
            Assert.Empty(SelectedRows(listView));
        }

        /// <summary>
        /// A model whose property is bound to the selected item.
        /// </summary>
        private class Model
        {
            public object? Selected { get; set; }
        }

        /// <summary>
        /// A command that counts the handlers of its CanExecuteChanged.
        /// </summary>
        private class CountingCommand : System.Windows.Input.ICommand
        {
            public int Handlers { get; private set; }

            /// <summary>
            /// Handlers goes up on each add and down on each remove, so it counts subscribers
            /// without storing them.
            /// </summary>
            public event EventHandler? CanExecuteChanged { add => this.Handlers++; remove => this.Handlers--; }

            public bool CanExecute(object? parameter) => true;

            public void Execute(object? parameter)
            {
            }
        }
    }
}
