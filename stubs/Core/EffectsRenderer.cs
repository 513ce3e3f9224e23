// Stand-in for the outside Syncfusion.Maui.Core package: draws the press ripple of a view.
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.Core
{
    /// <summary>Draws the ripple shown when a view is pressed.</summary>
    public class EffectsRenderer
    {
        /// <summary>The view the ripple is drawn for.</summary>
        private readonly View drawableView;

        /// <summary>The corner radius used for rounded ripples.</summary>
        private CornerRadius cornerRadius;

        /// <summary>Creates a renderer for the given view.</summary>
        public EffectsRenderer(View drawableView)
        {
            this.drawableView = drawableView;
            this.RippleBoundsCollection.CollectionChanged += this.OnRippleBoundsChanged;
        }

        /// <summary>Raised when the ripple animation has completed.</summary>
        public event EventHandler? AnimationCompleted;

        /// <summary>Gets or sets the ripple animation's duration in milliseconds.</summary>
        public double RippleAnimationDuration { get; set; }

        /// <summary>Gets or sets the areas filled when <see cref="RippleBounds"/> is empty.</summary>
        public ObservableCollection<RectF> RippleBoundsCollection { get; } = new ObservableCollection<RectF>();

        /// <summary>Gets or sets the brush of the ripple; nothing is drawn when it is null.</summary>
        public Brush? RippleColorBrush { get; set; }

        /// <summary>Gets or sets the single area of the ripple.</summary>
        public RectF RippleBounds { get; set; }

        /// <summary>Gets or sets whether the corners are clipped.</summary>
        public bool IsClipCorner { get; set; }

        /// <summary>Sets the corner radius of rounded ripples.</summary>
        public void SetCornerRadius(CornerRadius cornerRadius) => this.cornerRadius = cornerRadius;

        /// <summary>Fills the ripple area with the ripple brush while the ripple runs.</summary>
        public void DrawEffects(ICanvas canvas, bool isCornerRadius = true)
        {
            if (this.RippleColorBrush == null || !this.drawableView.AnimationIsRunning("RippleAnimation"))
            {
                return;
            }

            if (!this.RippleBounds.IsEmpty)
            {
                this.Fill(canvas, this.RippleBounds, isCornerRadius);
                return;
            }

            foreach (var rect in this.RippleBoundsCollection)
            {
                this.Fill(canvas, rect, isCornerRadius);
            }
        }

        /// <summary>Redraws the view when a ripple area is added, and ends the ripple after its full duration through the view's animations: AnimationCompleted, then a redraw.</summary>
        private void OnRippleBoundsChanged(object? sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action != NotifyCollectionChangedAction.Add)
            {
                return;
            }

            var view = this.drawableView as SfView;
            view?.InvalidateDrawable();
            new Animation(value => { }, 0, 1).Commit(this.drawableView, "RippleAnimation", length: (uint)this.RippleAnimationDuration, finished: (value, cancelled) =>
            {
                // A ripple cut short by a new one does not end the new one.
                if (!cancelled)
                {
                    this.AnimationCompleted?.Invoke(this, EventArgs.Empty);
                    view?.InvalidateDrawable();
                }
            });
        }

        /// <summary>Fills one rectangle, rounded when asked and the radius is non-zero.</summary>
        private void Fill(ICanvas canvas, RectF rect, bool isCornerRadius)
        {
            canvas.SetFillPaint(this.RippleColorBrush!, rect);
            var radius = this.cornerRadius;
            bool rounded = radius.TopLeft != 0 || radius.TopRight != 0 || radius.BottomLeft != 0 || radius.BottomRight != 0;
            if (isCornerRadius && rounded)
            {
                canvas.FillRoundedRectangle(rect, (float)radius.TopLeft, (float)radius.TopRight, (float)radius.BottomLeft, (float)radius.BottomRight);
            }
            else
            {
                canvas.FillRectangle(rect);
            }
        }
    }
}
