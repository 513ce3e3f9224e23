using Syncfusion.Maui.Core;
using Syncfusion.Maui.ListView.Helpers;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Syncfusion.Maui.ListView;
/// <summary>
/// Represents a content view for drag-and-drop item rendering in the SfListView.
/// </summary>
/// <remarks>
/// This class extends SfContentView to provide custom drag item rendering with support
/// for selection/highlight backgrounds and ListView border drawing.
/// </remarks>
public class DragItemView : SfContentView
{
    /// <summary>
    /// Reference to the ListViewItem that this drag item view represents.
    /// </summary>
    internal ListViewItem ListViewItem;

    /// <summary>
    /// Initializes a new instance of the <see cref="DragItemView"/> class.
    /// </summary>
    /// <remarks>
    /// Sets the Z-index order for rendering and establishes the drawing order relative to other views.
    /// </remarks>
    public DragItemView()
    {
        // ZIndex 1 lifts this view above sibling views left at the default ZIndex of 0, so the
        // dragged item is drawn over the items it passes.
        ZIndex = 1;
        // BelowContent paints OnDraw output (selection fill and border) first, so the child
        // content always sits on top of it.
        DrawingOrder = DrawingOrder.BelowContent;
    }

    /// <summary>
    /// Adds a child view to the drag item view.
    /// </summary>
    /// <param name="child">The view to add as a child.</param>
    /// <remarks>
    /// This method sets the content of this drag item view to the specified child view.
    /// </remarks>
    internal void AddChild(View child)
    {
        this.Content = child;
    }

    /// <summary>
    /// Renders the selection background for the drag item based on the ListView configuration.
    /// </summary>
    /// <param name="canvas">The canvas to draw on.</param>
    /// <param name="dirtyRect">The dirty rectangle region to be redrawn.</param>
    /// <param name="cornerRadius">The corner radius to apply for rounded corners.</param>
    /// <remarks>
    /// This method renders a background for the selected item only when the ListView is not using custom templates.
    /// </remarks>
    internal void RenderSelection(ICanvas canvas, RectF dirtyRect, CornerRadius cornerRadius)
    {
        // ListViewItem is assigned after construction, so each path allows it or its info to be
        // unset and then draws nothing.
        if (this.ListViewItem != null && this.ListViewItem.ListViewItemInfo != null && this.ListViewItem.ListViewItemInfo.ListView != null)
        {
            // Skip drawing the selection background when custom templates exist
            SfListView listView = this.ListViewItem.ListViewItemInfo.ListView;
            // A custom drag or selected template supplies its own look, and a SelectionBackground
            // fill painted underneath would show through it.
            if (listView.DragItemTemplate is not null || listView.SelectedItemTemplate is not null)
            {
                return;
            }

            if (this.ListViewItem.IsSelected && listView.SelectedItemTemplate == null)
            {
                Paint? backgroundbrush = listView.SelectionBackground;
                canvas.SetFillPaint(backgroundbrush, dirtyRect);
                // A default CornerRadius is all zeros, so a plain rectangle fill gives the same
                // result as a rounded one.
                if (cornerRadius == default)
                {
                    canvas.FillRectangle(dirtyRect);
                }
                else
                {
                    canvas.FillRoundedRectangle(dirtyRect, cornerRadius.TopLeft, cornerRadius.TopRight, cornerRadius.BottomLeft, cornerRadius.BottomRight);
                }
            }
        }
    }

    /// <summary>
    /// Arranges the content of the drag item view within the specified bounds.
    /// </summary>
    /// <param name="bounds">The rectangle bounds to arrange the content within.</param>
    /// <returns>The actual size used by the arranged content.</returns>
    /// <remarks>
    /// Adjusts the arrangement for item borders when ListView border rendering is enabled.
    /// </remarks>
    protected override Size ArrangeContent(Rect bounds)
    {
        if (this.ListViewItem != null && this.ListViewItem.ListViewItemInfo != null && this.ListViewItem.ListViewItemInfo.ListView != null)
        {
            var listView = this.ListViewItem.ListViewItemInfo.ListView;

            // Padding is applied only when item borders are shown and only to data items; group
            // headers and other item types keep the base layout.
            if (SfListViewHelper.CanShowBorder(listView) && this.ListViewItem.ListViewItemInfo.ItemType == ItemType.Item)
            {
                // For example, ItemPadding 4 on every side turns bounds (0, 0, 200, 50) into (4,
                // 4, 192, 42).
                bounds.X += listView.ItemPadding.Left;
                bounds.Y += listView.ItemPadding.Top;
                bounds.Width -= listView.ItemPadding.HorizontalThickness;
                bounds.Height -= listView.ItemPadding.VerticalThickness;

                if (this.Content != null)
                {
                    Content.Arrange(bounds);
                    // The returned size is the inset size, not the full bounds passed in.
                    return new Size(bounds.Width, bounds.Height);
                }
            }
        }

        return base.ArrangeContent(bounds);
    }

    /// <summary>
    /// Measures the content of the drag item view within the specified constraints.
    /// </summary>
    /// <param name="widthConstraint">The width constraint for measurement.</param>
    /// <param name="heightConstraint">The height constraint for measurement.</param>
    /// <returns>The measured size of the content.</returns>
    /// <remarks>
    /// Accounts for item padding when ListView border rendering is enabled.
    /// </remarks>
    protected override Size MeasureContent(double widthConstraint, double heightConstraint)
    {
        if (this.ListViewItem != null && this.ListViewItem.ListViewItemInfo != null && this.ListViewItem.ListViewItemInfo.ListView != null)
        {
            if (this.Content != null && this.ListViewItem.ListViewItemInfo.ItemType == ItemType.Item)
            {
                Size sizeconstraint = new Size(widthConstraint, heightConstraint);
                var listView = this.ListViewItem.ListViewItemInfo.ListView;

                if (SfListViewHelper.CanShowBorder(listView))
                {
                    // Math.Max keeps the constraint at zero rather than negative when the padding
                    // is larger than the space offered.
                    sizeconstraint = new Size(
                        Math.Max(0, widthConstraint - listView.ItemPadding.HorizontalThickness),
                        Math.Max(0, heightConstraint - listView.ItemPadding.VerticalThickness));

                    // Along the cross axis the item takes the whole constraint, and along the
                    // scroll axis the padding is added back. For example, a vertical list with
                    // width 300, padding 10 on each side and content measuring 280 x 40 reports
                    // 300 x 60.
                    var contentMeasuredSize = Content.Measure(sizeconstraint.Width, sizeconstraint.Height);

                    // Adjust measured size for horizontal and vertical padding
                    contentMeasuredSize.Width = listView.Orientation == ItemsLayoutOrientation.Vertical ?
                                                widthConstraint : contentMeasuredSize.Width + listView.ItemPadding.HorizontalThickness;
                    contentMeasuredSize.Height = listView.Orientation == ItemsLayoutOrientation.Vertical ?
                                                 contentMeasuredSize.Height + listView.ItemPadding.VerticalThickness : heightConstraint;

                    return contentMeasuredSize;
                }
            }
        }

        return base.MeasureContent(widthConstraint, heightConstraint);
    }

    /// <summary>
    /// Handles the event when a child element is added to this drag item view.
    /// </summary>
    /// <param name="child">The added child element.</param>
    /// <remarks>
    /// Invalidates the measure of this view to trigger re-measurement.
    /// </remarks>
    protected override void OnChildAdded(Element child)
    {
        base.OnChildAdded(child);
        this.InvalidateMeasure();
    }

    /// <summary>
    /// Draws the visual content of the drag item view.
    /// </summary>
    /// <param name="canvas">The canvas to draw on.</param>
    /// <param name="dirtyRect">The dirty rectangle region to be redrawn.</param>
    /// <remarks>
    /// When ListView border rendering is enabled and the item is not a group header, draws the item border.
    /// Otherwise, renders a standard selection background with no corner radius.
    /// </remarks>
    protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
    {
        // Only data items with borders enabled get a border; every other case draws the selection
        // fill with square corners.
        if (this.ListViewItem != null && this.ListViewItem.ListViewItemInfo != null && SfListViewHelper.CanShowBorder(this.ListViewItem.ListViewItemInfo.ListView) && this.ListViewItem.ListViewItemInfo.ItemType == ItemType.Item)
        {
            this.RenderBorder(canvas, dirtyRect, this.ListViewItem.ListViewItemInfo.ListView);
        }
        else
        {
            this.RenderSelection(canvas, dirtyRect, default);
        }
    }

    /// <summary>
    /// Renders the item border and selection background for ListView item border rendering.
    /// </summary>
    /// <param name="canvas">The canvas to draw on.</param>
    /// <param name="dirtyRect">The dirty rectangle region to be redrawn.</param>
    /// <param name="listView">The ListView control instance.</param>
    /// <remarks>
    /// Handles border rendering with support for uniform and non-uniform border thickness,
    /// padding, corner radius, and RTL layout. May render as a complete rounded rectangle
    /// for uniform borders or as individual lines for non-uniform borders.
    /// </remarks>
    private void RenderBorder(ICanvas canvas, RectF dirtyRect, SfListView listView)
    {
        if (listView != null)
        {
            var paddingRect = listView.ItemBorderPadding;
            var marginRect = listView.ItemBorderMargin;
            var borderThickness = listView.ItemBorderThickness;
            var borderRadius = listView.ItemBorderRadius;
            var uniformBorder = SfListViewHelper.HasEvenThickness(listView, borderThickness);

            // In RTL the left and right thickness and the corner radii are mirrored, so the border
            // looks the same when the layout is flipped.
            if (listView.isRTL)
            {
                marginRect.Left = listView.ItemBorderMargin.Right;
                marginRect.Right = listView.ItemBorderMargin.Left;

                borderThickness.Left = listView.ItemBorderThickness.Right;
                borderThickness.Right = listView.ItemBorderThickness.Left;

                borderRadius = new CornerRadius(borderRadius.TopRight, borderRadius.TopLeft, borderRadius.BottomRight, borderRadius.BottomLeft);
            }

#pragma warning disable
            // A stroke is centred on its path, so the rectangle is inset by half the thickness to
            // keep the stroke inside the item. For example, dirtyRect (0, 0, 200, 50) with no
            // padding and a 2-unit border gives (1, 1, 198, 48).
            RectF rectf = new RectF(dirtyRect.X + (float)(paddingRect.Left + borderThickness.Left / 2), dirtyRect.Y + (float)(paddingRect.Top + borderThickness.Top / 2), (float)(dirtyRect.Width - (paddingRect.HorizontalThickness + ((borderThickness.Right + borderThickness.Left) / 2))), (float)(dirtyRect.Height - (paddingRect.VerticalThickness + (borderThickness.Top + borderThickness.Bottom) / 2)));
            // The fill radius shrinks by half the stroke, floored at 0, so the fill follows the
            // inner edge of the stroke. For example, radius 8 with thickness 2 gives 7.
            CornerRadius radius = new CornerRadius(Math.Max(0, (borderRadius.TopLeft - (borderThickness.Left / 2))), Math.Max(0, borderRadius.TopRight - (borderThickness.Right / 2)), Math.Max(0, borderRadius.BottomLeft - (borderThickness.Left / 2)), Math.Max(0, borderRadius.BottomRight - (borderThickness.Right / 2)));
            // The fill is drawn before the stroke so the border stays on top. Rounding is used
            // only for uniform borders, because separate lines meet at square corners.
            this.RenderSelection(canvas, rectf, uniformBorder ? radius : default);

            // Draw the item inside the canvas.
            canvas.Antialias = true;
            canvas.StrokeColor = listView.ItemBorderColor;

            // Render the borders as a rectangle or as separate lines.
            // If all borders have the same color and thickness, draw them as a single rectangle with anti-aliasing. Otherwise, draw each border separately as lines.
            if (uniformBorder)
            {
                // With a uniform border every side has the same thickness, so Top stands for all
                // four sides.
                canvas.StrokeSize = (float)borderThickness.Top;
                if (borderRadius != default)
                {
                    canvas.DrawRoundedRectangle(rectf, borderRadius.TopLeft, borderRadius.TopRight, borderRadius.BottomLeft, borderRadius.BottomRight);
                }
                else
                {
                    canvas.DrawRectangle(rectf);
                }
            }
            else
            {
                // Left border
                if (borderThickness.Left != 0)
                {
                    canvas.StrokeSize = (float)borderThickness.Left;
                    canvas.DrawLine(rectf.Left, rectf.Top, rectf.Left, rectf.Bottom);
                }

                // Top border
                if (borderThickness.Top != 0)
                {
                    canvas.StrokeSize = (float)borderThickness.Top;
                    // The top and bottom lines extend by half the side thickness so they close the
                    // corners where they meet the vertical lines.
                    canvas.DrawLine(rectf.Left - (float)(borderThickness.Left / 2), rectf.Top, rectf.Right + (float)(borderThickness.Right / 2), rectf.Top);
                }

                // Right border
                if (borderThickness.Right != 0)
                {
                    canvas.StrokeSize = (float)borderThickness.Right;
                    canvas.DrawLine(rectf.Right, rectf.Top, rectf.Right, rectf.Bottom);
                }

                // Bottom border
                if (borderThickness.Bottom != 0)
                {
                    canvas.StrokeSize = (float)borderThickness.Bottom;
                    canvas.DrawLine(rectf.Left - (float)(borderThickness.Left / 2), rectf.Bottom, rectf.Right + (float)(borderThickness.Right / 2), rectf.Bottom);
                }
            }
#pragma warning restore
        }
    }
}
