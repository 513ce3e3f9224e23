// Stand-in for the MAUI platform (screen, native handlers, touch input, animation ticker, UI thread), used by the tests and the example; it is not a platform.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Maui;
using Microsoft.Maui.Animations;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core.Internals;
using CorePointerEventArgs = Syncfusion.Maui.Core.Internals.PointerEventArgs;

namespace StandIn
{
    /// <summary>Shows a view on a stand-in screen and delivers layout, input, animation, timer and drawing to it.</summary>
    public class Host
    {
        /// <summary>Guards the process-wide start.</summary>
        private static readonly object StartLock = new object();

        /// <summary>The dispatcher shared by every host of the process, once started.</summary>
        private static StandInDispatcher? sharedDispatcher;

        /// <summary>The process-wide dispatcher.</summary>
        private readonly StandInDispatcher dispatcher;

        /// <summary>Creates a host with its own animation manager and context.</summary>
        private Host(StandInDispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
            this.Animations = new StandInAnimationManager();
            var services = new ServiceCollection();
            services.AddSingleton<IAnimationManager>(this.Animations);
            services.AddSingleton<IDispatcher>(dispatcher);
            this.Context = new MauiContext(services.BuildServiceProvider());
        }

        /// <summary>Gets this host's animation manager.</summary>
        public StandInAnimationManager Animations { get; }

        /// <summary>Gets the context given to every handler.</summary>
        public IMauiContext Context { get; }

        /// <summary>Gets the view shown, or null before <see cref="Show"/>.</summary>
        public View? Root { get; private set; }

        /// <summary>Gets the width of the stand-in screen.</summary>
        public double Width { get; private set; }

        /// <summary>Gets the height of the stand-in screen.</summary>
        public double Height { get; private set; }

        /// <summary>Sets up the process (dispatcher, application) once and returns a new host.</summary>
        public static Host Start()
        {
            lock (StartLock)
            {
                if (sharedDispatcher == null)
                {
                    var dispatcher = new StandInDispatcher();
                    DispatcherProvider.SetCurrent(new StandInDispatcherProvider(dispatcher));
                    sharedDispatcher = dispatcher;
                }

                if (Application.Current == null)
                {
                    Application.Current = new Application();
                }

                return new Host(sharedDispatcher);
            }
        }

        /// <summary>Shows the view on a screen of the given size, in a window: gives it and its descendants handlers, then lays it out.</summary>
        public void Show(View root, double width, double height)
        {
            if (this.Root != null)
            {
                this.Root.DescendantAdded -= this.OnDescendantAdded;
            }

            this.Root = root;
            this.Width = width;
            this.Height = height;
            if (root.Window == null && root.Parent == null)
            {
                // The screen shows the view in a window, so the views load as on a device.
                _ = new Window(new ContentPage { Content = root });
            }

            this.AttachHandlers(root);
            root.DescendantAdded += this.OnDescendantAdded;
            this.Layout();
        }

        /// <summary>Runs the platform's layout pass over the root.</summary>
        public void Layout()
        {
            if (this.Root == null)
            {
                return;
            }

            IView root = this.Root;
            root.Measure(this.Width, this.Height);
            root.Arrange(new Rect(0, 0, this.Width, this.Height));
        }

        /// <summary>Runs every committed animation to its end, then lays out.</summary>
        public void RunAnimations()
        {
            this.Animations.RunAll();
            this.Layout();
        }

        /// <summary>Ticks every running timer of the process once.</summary>
        public void TickTimers()
        {
            foreach (var timer in this.dispatcher.Timers)
            {
                if (timer.IsRunning)
                {
                    timer.Tick();
                }
            }
        }

        /// <summary>Taps the view at a point in its own coordinates.</summary>
        public void Tap(View view, Point point)
        {
            foreach (var listener in GestureListenerExtension.GetGestureListeners(view).OfType<ITapGestureListener>())
            {
                listener.OnTap(new TapEventArgs(point));
            }
        }

        /// <summary>Double-taps the view at a point in its own coordinates.</summary>
        public void DoubleTap(View view, Point point)
        {
            foreach (var listener in GestureListenerExtension.GetGestureListeners(view).OfType<IDoubleTapGestureListener>())
            {
                listener.OnDoubleTap(new TapEventArgs(point, 2));
            }
        }

        /// <summary>Long-presses the view at a point in its own coordinates.</summary>
        public void LongPress(View view, Point point)
        {
            foreach (var listener in GestureListenerExtension.GetGestureListeners(view).OfType<ILongPressGestureListener>())
            {
                listener.OnLongPress(new LongPressEventArgs(point));
            }
        }

        /// <summary>Right-taps the view at a point in its own coordinates.</summary>
        public void RightTap(View view, Point point)
        {
            foreach (var listener in GestureListenerExtension.GetGestureListeners(view).OfType<IRightTapGestureListener>())
            {
                listener.OnRightTap(new RightTapEventArgs(point));
            }
        }

        /// <summary>Sends a pointer action at a point in the view's own coordinates to its touch listeners.</summary>
        public void Touch(View view, PointerActions action, Point point, PointerDeviceType deviceType = PointerDeviceType.Touch)
        {
            foreach (var listener in TouchListenerExtension.GetTouchListeners(view))
            {
                listener.OnTouch(new CorePointerEventArgs(action, point, deviceType));
            }
        }

        /// <summary>Sends a mouse Entered action to the view.</summary>
        public void PointerEnter(View view) => this.Touch(view, PointerActions.Entered, Point.Zero, PointerDeviceType.Mouse);

        /// <summary>Sends a mouse Exited action to the view.</summary>
        public void PointerExit(View view) => this.Touch(view, PointerActions.Exited, Point.Zero, PointerDeviceType.Mouse);

        /// <summary>Taps the listening view under a point in root coordinates.</summary>
        public void TapAt(Point point) => this.DeliverAt(point, this.Tap);

        /// <summary>Double-taps the listening view under a point in root coordinates.</summary>
        public void DoubleTapAt(Point point) => this.DeliverAt(point, this.DoubleTap);

        /// <summary>Long-presses the listening view under a point in root coordinates.</summary>
        public void LongPressAt(Point point) => this.DeliverAt(point, this.LongPress);

        /// <summary>Right-taps the listening view under a point in root coordinates.</summary>
        public void RightTapAt(Point point) => this.DeliverAt(point, this.RightTap);

        /// <summary>Sends a key going down to the view's keyboard listeners.</summary>
        public void KeyDown(View view, KeyboardKey key, bool ctrl = false, bool shift = false)
        {
            foreach (var listener in KeyboardListenerExtension.GetKeyboardListeners(view))
            {
                listener.OnKeyDown(new KeyEventArgs(key) { IsCtrlKeyPressed = ctrl, IsShiftKeyPressed = shift });
            }
        }

        /// <summary>Sends a key going up to the view's keyboard listeners.</summary>
        public void KeyUp(View view, KeyboardKey key, bool ctrl = false, bool shift = false)
        {
            foreach (var listener in KeyboardListenerExtension.GetKeyboardListeners(view))
            {
                listener.OnKeyUp(new KeyEventArgs(key) { IsCtrlKeyPressed = ctrl, IsShiftKeyPressed = shift });
            }
        }

        /// <summary>Returns the deepest visible view under a point in root coordinates that has a gesture or touch listener.</summary>
        public View? HitTest(Point point)
        {
            if (this.Root == null || !this.Root.IsVisible)
            {
                return null;
            }

            var hit = this.HitTestChildren(this.Root, point);
            if (hit != null)
            {
                return hit;
            }

            bool inside = point.X >= 0 && point.Y >= 0 && point.X < this.Root.Bounds.Width && point.Y < this.Root.Bounds.Height;
            return inside && HasListeners(this.Root) ? this.Root : null;
        }

        /// <summary>Converts a point in root coordinates to the view's own coordinates.</summary>
        public Point ToLocal(View view, Point point)
        {
            var chain = new List<VisualElement>();
            for (IVisualTreeElement? current = view; current != null && !ReferenceEquals(current, this.Root); current = current.GetVisualParent())
            {
                if (current is VisualElement element)
                {
                    chain.Add(element);
                }
            }

            chain.Reverse();
            foreach (var element in chain)
            {
                if (((IVisualTreeElement)element).GetVisualParent() is ScrollView scroll)
                {
                    point = new Point(point.X + scroll.ScrollX, point.Y + scroll.ScrollY);
                }

                point = new Point(point.X - element.Bounds.X, point.Y - element.Bounds.Y);
            }

            return point;
        }

        /// <summary>Draws the view on the canvas when it draws itself.</summary>
        public void Draw(View view, ICanvas canvas)
        {
            if (view is IDrawable drawable)
            {
                drawable.Draw(canvas, new RectF(0, 0, (float)view.Bounds.Width, (float)view.Bounds.Height));
            }
        }

        /// <summary>Tells whether the view has any gesture or touch listener.</summary>
        private static bool HasListeners(View view) =>
            GestureListenerExtension.GetGestureListeners(view).Count > 0 || TouchListenerExtension.GetTouchListeners(view).Count > 0;

        /// <summary>Searches the children of an element, topmost first, for the deepest listening view under a point in the element's coordinates.</summary>
        private View? HitTestChildren(IVisualTreeElement element, Point point)
        {
            if (element is ScrollView scroll)
            {
                point = new Point(point.X + scroll.ScrollX, point.Y + scroll.ScrollY);
            }

            var children = element.GetVisualChildren();
            for (int i = children.Count - 1; i >= 0; i--)
            {
                if (children[i] is not View child || !child.IsVisible || !child.Bounds.Contains(point))
                {
                    continue;
                }

                var local = new Point(point.X - child.Bounds.X, point.Y - child.Bounds.Y);
                var hit = this.HitTestChildren(child, local);
                if (hit != null)
                {
                    return hit;
                }

                if (HasListeners(child))
                {
                    return child;
                }
            }

            return null;
        }

        /// <summary>Hit-tests a point in root coordinates and delivers a gesture at the local point.</summary>
        private void DeliverAt(Point point, Action<View, Point> deliver)
        {
            var view = this.HitTest(point);
            if (view != null)
            {
                deliver(view, this.ToLocal(view, point));
            }
        }

        /// <summary>Gives a newly added view and its descendants handlers.</summary>
        private void OnDescendantAdded(object? sender, ElementEventArgs e) => this.AttachHandlers(e.Element);

        /// <summary>Gives the element and every descendant without a handler a stand-in handler.</summary>
        private void AttachHandlers(Element element)
        {
            var pending = new Stack<Element>();
            pending.Push(element);
            while (pending.Count > 0)
            {
                var current = pending.Pop();
                if (current is IView view && view.Handler == null)
                {
                    var handler = new StandInHandler();
                    handler.SetMauiContext(this.Context);
                    view.Handler = handler;
                }

                foreach (var child in ((IVisualTreeElement)current).GetVisualChildren().OfType<Element>())
                {
                    pending.Push(child);
                }
            }
        }
    }
}
