// Stand-in for the outside Syncfusion.Maui.Core package: a view that holds, measures, arranges and draws children.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Core
{
    /// <summary>A view that holds children, lays them out and draws itself.</summary>
    public class SfView : View, IDrawable, IVisualTreeElement
    {
        /// <summary>The children of this view.</summary>
        private readonly ChildCollection children;

        /// <summary>Creates an empty view.</summary>
        public SfView()
        {
            this.children = new ChildCollection(this);
        }

        /// <summary>Gets the children; changing the list makes them logical children of this view.</summary>
        public IList<IView> Children => this.children;

        /// <summary>Gets or sets whether the drawing is shown above or below the children.</summary>
        public DrawingOrder DrawingOrder { get; set; }

        /// <summary>Gets or sets whether the children are clipped to this view's bounds.</summary>
        public bool ClipToBounds { get; set; }

        /// <summary>Asks for a redraw of this view.</summary>
        public void InvalidateDrawable() => this.Handler?.Invoke("InvalidateDrawable");

        /// <summary>Draws this view by calling <see cref="OnDraw"/>.</summary>
        void IDrawable.Draw(ICanvas canvas, RectF dirtyRect) => this.OnDraw(canvas, dirtyRect);

        /// <summary>Returns the children as the visual children of this view.</summary>
        IReadOnlyList<IVisualTreeElement> IVisualTreeElement.GetVisualChildren() => this.children.OfType<IVisualTreeElement>().ToList();

        /// <summary>Measures the children and returns the size this view wants.</summary>
        protected virtual Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            double width = 0;
            double height = 0;
            foreach (var child in this.children)
            {
                var size = child.Measure(widthConstraint, heightConstraint);
                width = Math.Max(width, size.Width);
                height = Math.Max(height, size.Height);
            }

            return new Size(
                double.IsInfinity(widthConstraint) ? width : widthConstraint,
                double.IsInfinity(heightConstraint) ? height : heightConstraint);
        }

        /// <summary>Arranges every child over the whole of the given bounds.</summary>
        protected virtual Size ArrangeContent(Rect bounds)
        {
            foreach (var child in this.children)
            {
                child.Arrange(new Rect(0, 0, bounds.Width, bounds.Height));
            }

            return bounds.Size;
        }

        /// <summary>Draws this view; empty by default.</summary>
        protected virtual void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
        }

        /// <summary>Measures through <see cref="MeasureContent"/>, honouring the requested size and the margin.</summary>
        protected override Size MeasureOverride(double widthConstraint, double heightConstraint)
        {
            var margin = this.Margin;
            double width = this.WidthRequest >= 0 ? this.WidthRequest : Math.Max(0, widthConstraint - margin.HorizontalThickness);
            double height = this.HeightRequest >= 0 ? this.HeightRequest : Math.Max(0, heightConstraint - margin.VerticalThickness);
            var content = this.MeasureContent(width, height);
            if (this.WidthRequest < 0)
            {
                width = content.Width;
            }

            if (this.HeightRequest < 0)
            {
                height = content.Height;
            }

            var desired = new Size(width + margin.HorizontalThickness, height + margin.VerticalThickness);
            this.DesiredSize = desired;
            return desired;
        }

        /// <summary>Sets the frame the usual way, then arranges the children through <see cref="ArrangeContent"/>.</summary>
        protected override Size ArrangeOverride(Rect bounds)
        {
            var size = base.ArrangeOverride(bounds);
            this.ArrangeContent(new Rect(0, 0, this.Frame.Width, this.Frame.Height));
            return size;
        }

        /// <summary>A list of children that keeps the owner's logical children in step.</summary>
        private sealed class ChildCollection : Collection<IView>
        {
            /// <summary>The view that owns the children.</summary>
            private readonly SfView owner;

            /// <summary>Creates the list for the given owner.</summary>
            public ChildCollection(SfView owner)
            {
                this.owner = owner;
            }

            /// <summary>Inserts a child and makes it a logical child of the owner.</summary>
            protected override void InsertItem(int index, IView item)
            {
                base.InsertItem(index, item);
                this.Attach(item);
                this.owner.InvalidateMeasure();
            }

            /// <summary>Removes a child and its logical link to the owner.</summary>
            protected override void RemoveItem(int index)
            {
                var item = this[index];
                base.RemoveItem(index);
                this.Detach(item);
                this.owner.InvalidateMeasure();
            }

            /// <summary>Replaces a child, moving the logical link to the new one.</summary>
            protected override void SetItem(int index, IView item)
            {
                var old = this[index];
                base.SetItem(index, item);
                this.Detach(old);
                this.Attach(item);
                this.owner.InvalidateMeasure();
            }

            /// <summary>Removes every child and its logical link to the owner.</summary>
            protected override void ClearItems()
            {
                var old = this.ToList();
                base.ClearItems();
                foreach (var item in old)
                {
                    this.Detach(item);
                }

                this.owner.InvalidateMeasure();
            }

            /// <summary>Makes the item a logical child of the owner.</summary>
            private void Attach(IView item)
            {
                if (item is Element element)
                {
                    this.owner.AddLogicalChild(element);
                }
            }

            /// <summary>Removes the item from the owner's logical children.</summary>
            private void Detach(IView item)
            {
                if (item is Element element)
                {
                    this.owner.RemoveLogicalChild(element);
                }
            }
        }
    }
}
