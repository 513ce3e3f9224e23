using System;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Devices;
using Microsoft.Maui.Dispatching;
using Microsoft.Maui.Graphics;
using Syncfusion.Maui.Core;
using Syncfusion.Maui.Core.Internals;
using Syncfusion.Maui.ListView.Helpers;

#if __IOS__ || __MACCATALYST__
using UIKit;
#endif

#if WINDOWS
using Microsoft.UI.Xaml.Input;
using Microsoft.UI.Xaml;
using Syncfusion.Maui.Core.Platform;
#endif

namespace Syncfusion.Maui.ListView
{
    /// <summary>
    /// Represents a single item within a <see cref="SfListView"/> control, defining the visual and interactive appearance of each element.
    /// This class provides support for touch gestures, custom rendering, and dynamic layout behaviors such as clipping and measurement invalidation.
    /// </summary>
    /// <remarks>
    /// The <see cref="ListViewItem"/> class is a core building block for representing each row or cell inside the<see cref="SfListView"/>.It supports advanced interactivity like tap, double-tap, long press, right-tap, and touch events.It also enables precise control over item clipping and resizing behavior through <see cref="ClipRect"/> and<see cref="Microsoft.Maui.Controls.View.MeasureInvalidated"/> hooks.
    /// This class inherits from <see cref="SfContentView"/>, allowing it to host any custom content definable via .NET MAUI templates or XAML.
    /// </remarks>
    [Preserve(AllMembers = true)]
    public class ListViewItem : SfContentView, ITouchListener, ITapGestureListener, IGestureListener, IRightTapGestureListener, IDoubleTapGestureListener, ILongPressGestureListener, INotifyMeasureInvalidated
    {

        internal bool IsHoldingTriggered;

        internal IDispatcherTimer LongPressTimer;

        internal bool IsInDragging = false;

        internal Point RawPoints = new Point();

        internal bool IsReusingItem;

        private bool isSelected;

        internal double Density;

        internal Rect ItemClip = Rect.Zero;

        internal bool CanProcessTouch = true;

        private double downX;

        private double downY;

        /// <summary>
        /// Initializes a new instance of the <see cref="ListViewItem"/> class.
        /// </summary>
        /// <remarks>
        /// This constructor sets up gesture and touch listeners, defines the default background color, 
        /// and prepares internal rendering with <see cref="EffectsRenderer"/> for ripple effects.
        /// It also initializes a long press timer used for recognizing long press interactions.
        /// </remarks>
        public ListViewItem()
        {
            BackgroundColor = Colors.Transparent;
            this.AddGestureListener(this);
            this.AddTouchListener(this);
            this.DrawingOrder = Core.DrawingOrder.BelowContent;
            Density = Microsoft.Maui.Devices.DeviceDisplay.MainDisplayInfo.Density;
            effectsRenderer = new EffectsRenderer(this);
            effectsRenderer.RippleAnimationDuration = 150;
            effectsRenderer.AnimationCompleted += EffectsRenderer_AnimationCompleted;
            LongPressTimer = Dispatcher.CreateTimer();
            LongPressTimer.Interval = TimeSpan.FromMilliseconds(400);
        }

        private bool isBorderSelected;

        private bool isMouseHover;

        private bool isItemTapped;

        private bool isPressed;

        private EffectsRenderer effectsRenderer;

        /// <summary>
        /// Gets a value indicating whether the touch event has been handled during a drag operation.
        /// </summary>
        bool ITouchListener.IsTouchHandled
        {
            get
            {
                if (IsInDragging)
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the item is selected.
        /// </summary>
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                if (value == isSelected)
                    return;
                isSelected = value;
                OnPropertyChanged(nameof(IsSelected));
            }
        }

        /// <summary>
        /// Gets or sets the clipping rectangle applied to the item.
        /// </summary>
        /// <value>A <see cref="Rect"/> value specifying the clipping area. Setting the same value will not re-apply the clip.</value>
        internal Rect ClipRect
        {
            get
            {
                return ItemClip;
            }
            set
            {
                if (value != ItemClip)
                {
                    ItemClip = value;
                    OnPropertyChanged(nameof(ClipRect));
                }
            }
        }

        internal bool SuspendChildMeasureInvalidated { get; set; }

        internal bool IsBorderSelected
        {
            get
            {
                return isBorderSelected;
            }
            set
            {
                if (value == isBorderSelected)
                    return;
                isBorderSelected = value;
                OnPropertyChanged(nameof(IsBorderSelected));
            }
        }

        internal ListViewItemInfoBase? ListViewItemInfo { get; set; }

        internal bool IsMouseHover
        {
            get
            {
                return isMouseHover;
            }
            set
            {
                if (value == isMouseHover)
                    return;
                isMouseHover = value;
                OnPropertyChanged(nameof(IsMouseHover));
            }
        }

        internal bool IsPressed
        {
            get
            {
                return isPressed;
            }
            set
            {
                if (isPressed != value)
                {
                    isPressed = value;
                    OnPropertyChanged(nameof(IsPressed));
                }
            }
        }

        /// <summary>
        /// Handles the tap gesture on the item.
        /// </summary>
        /// <param name="e">Event arguments containing tap details.</param>
        public void OnTap(TapEventArgs e)
        {
            if (!CanProcessTouch)
            {
                CanProcessTouch = true;
                return;
            }

            if (ListViewItemInfo!.ListView != null && ListViewItemInfo.ListView.Handler != null && ListViewItemInfo.ListView.Handler.PlatformView != null)
            {
#if WINDOWS
                (ListViewItemInfo!.ListView.Handler?.PlatformView as LayoutPanelExt)?.Focus(FocusState.Programmatic);
#endif
            }

            if (ListViewItemInfo != null && !IsHoldingTriggered && !ListViewItemInfo.ListView.SwipeController.HandleItemTapped((ListViewItemInfo)ListViewItemInfo))
            {
                var point = new Point(e.TapPoint.X, e.TapPoint.Y);
                ListViewItemInfo.HandleTouchInteraction(TouchGesture.Tap, point);
                isItemTapped = true;
            }
        }

        /// <summary>
        /// Handles the right-tap gesture on the item.
        /// </summary>
        /// <param name="e">Event arguments containing right-tap details.</param>
        public void OnRightTap(RightTapEventArgs e)
        {
            if (!CanProcessTouch)
            {
                CanProcessTouch = true;
                return;
            }
            if (ListViewItemInfo != null && !IsHoldingTriggered && !ListViewItemInfo.ListView.SwipeController.HandleItemTapped((ListViewItemInfo)ListViewItemInfo))
            {
                if (ListViewItemInfo.Element == null || ListViewItemInfo.Element.Handler == null)
                    return;
                var point = new Point(e.TapPoint.X, e.TapPoint.Y);
                var rawPoints = ListViewItemExtensions.GetRawPoints(ListViewItemInfo.Element, point, ListViewItemInfo.Element.Handler.PlatformView!);
                var args = new ItemRightTappedEventArgs(ListViewItemInfo.ItemType, ListViewItemInfo.DataItem, rawPoints);

                if (ListViewItemInfo.ListView != null)
                {
                    ListViewItemInfo.ListView.RaiseItemRightTapped(args);
                }
            }
        }

        /// <summary>
        /// Handles the double-tap gesture on the item.
        /// </summary>
        /// <param name="e">Event arguments containing double-tap details.</param>
        public void OnDoubleTap(TapEventArgs e)
        {
            if (!CanProcessTouch)
            {
                CanProcessTouch = true;
                return;
            }
            if (ListViewItemInfo != null)
            {
                var point = new Point(e.TapPoint.X, e.TapPoint.Y);
                ListViewItemInfo.HandleTouchInteraction(TouchGesture.DoubleTap, point);
            }
        }

        /// <summary>
        /// Handles the long press gesture on the item.
        /// </summary>
        /// <param name="e">Event arguments containing long press details.</param>
        public void OnLongPress(LongPressEventArgs e)
        {
            if (ListViewItemInfo != null && ListViewItemInfo.ListView != null)
            {
                ListViewItemInfo.HandleTouchInteraction(TouchGesture.LongPress, new Point(e.TouchPoint.X, e.TouchPoint.Y));
                var point = new Point(downX, downY);
                if ((ListViewItemInfo.ListView.DragStartMode & DragStartMode.OnHold) == DragStartMode.OnHold)
                {
                    ListViewItemInfo.ListView.DragDropController.HandleTouchInteractions(ListViewItemInfo, GestureStatus.Started, Point.Zero, point);
                }
            }
        }

        /// <summary>
        /// Handles pointer (touch or mouse) interactions on the item.
        /// </summary>
        /// <param name="e">Event arguments containing pointer action details.</param>
        public void OnTouch(PointerEventArgs e)
        {
            if (Handler != null)
            {
                RawPoints = ListViewItemExtensions.GetRawPoints(this, e.TouchPoint, Handler.PlatformView!);

                if (e.Action == PointerActions.Pressed)
                {
                    downX = RawPoints.X;
                    downY = RawPoints.Y;
                }
            }

            if (!CanProcessTouch)
            {
                if (ListViewItemInfo != null && ListViewItemInfo.ListView != null && ListViewItemInfo.ListView.AllowSwiping)
                {
                    ProcessSwipingInteractions(e);
                }
                return;
            }

            if (DeviceInfo.Platform == DevicePlatform.Android && ListViewItemInfo!.ListView.SelectionMode != SelectionMode.None)
            {
                if (e.Action == PointerActions.Pressed && !ListViewItemInfo.ListView.IsFocused)
                {
                    ListViewItemInfo.ListView.Focus();
                }
            }
            if (e.Action == PointerActions.Entered)
            {
                if (ListViewItemInfo!.ItemType == ItemType.Item)
                {
                    IsMouseHover = true;
                }
            }
            else if (e.Action == PointerActions.Exited)
            {
                if (ListViewItemInfo!.ItemType == ItemType.Item)
                {
                    IsMouseHover = false;
                }

            }
            else if (e.Action == PointerActions.Pressed)
            {
                if (ListViewItemInfo != null && effectsRenderer != null && ListViewItemInfo!.ItemType == ItemType.Item && effectsRenderer.RippleBoundsCollection != null)
                {
                    effectsRenderer.RippleBoundsCollection.Clear();
                    effectsRenderer.RippleBoundsCollection.Add(new RectF(0, 0, (float)Bounds.Width, (float)Bounds.Height));
                    IsPressed = true;
                }
            }
            else if (e.Action == PointerActions.Cancelled)
            {
                IsPressed = false;
            }
            else if (e.Action == PointerActions.Released)
            {
                IsPressed = false;
            }
            if (ListViewItemInfo!.ListView.AllowSwiping)
            {
                ProcessSwipingInteractions(e);
            }
            ProcessDragDropInteraction(e);
        }
        void ITapGestureListener.ShouldHandleTap(object? view)
        {
        }

        void INotifyMeasureInvalidated.MeasureInvaidated()
        {
        }

        internal virtual void AddChild(View child)
        {
            if (child == null)
                return;
            Content = child;
        }

        internal virtual bool CanSwipe()
        {
            if (ListViewItemInfo?.ItemType != ItemType.Item)
                return false;
            return true;
        }

        internal void RaisePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        internal void UpdatePropertyChanged(string propertyName)
        {
            OnPropertyChanged(propertyName);
        }

        internal void RenderSelection(ICanvas canvas, RectF dirtyRect, CornerRadius cornerRadius)
        {
            if (ListViewItemInfo!.ListView == null)
            {
                return;
            }
            if (isSelected && ListViewItemInfo!.ListView.SelectedItemTemplate == null)
            {
                if (!VisualStateManager.HasVisualStateGroups(this))
                {
                    Paint selectionBackground = ListViewItemInfo!.ListView.SelectionBackground;
                    canvas.SetFillPaint(selectionBackground, dirtyRect);
                    if (cornerRadius == 0)
                        canvas.FillRectangle(dirtyRect);
                    else
                        canvas.FillRoundedRectangle(dirtyRect, cornerRadius.TopLeft, cornerRadius.TopRight, cornerRadius.BottomLeft, cornerRadius.BottomRight);
                }
            }
            else if (isMouseHover && !IsSelected && !VisualStateManager.HasVisualStateGroups(this))
            {
                Paint background = ListViewItemInfo!.ListView.MouseHoverColor;
                canvas.SetFillPaint(background, dirtyRect);
                if (cornerRadius == 0)
                    canvas.FillRectangle(dirtyRect);
                else
                    canvas.FillRoundedRectangle(dirtyRect, cornerRadius.TopLeft, cornerRadius.TopRight, cornerRadius.BottomLeft, cornerRadius.BottomRight);
            }
        }

        internal void RefreshHandlerContainerForSwiping()
        {
        }

        /// <summary>
        /// Called when the item becomes visible in the viewport. Override to perform actions when item appears.
        /// </summary>
        /// <remarks>
        /// This method is protected and internal, allowing derived types within the same assembly to override it.
        /// </remarks>
        protected internal virtual void OnItemAppearing()
        {
        }

        /// <summary>
        /// Called when the platform-native handler for this view has changed.
        /// </summary>
        /// <remarks>
        /// Internally wires or unwires measure invalidation and item extension events based on
        /// the current handler state. Always calls base to ensure inherited initialization occurs.
        /// </remarks>
        protected override void OnHandlerChanged()
        {
            this.WireEvents();
            if (Handler != null)
            {
                MeasureInvalidated += OnMeasureInvalidated;
            }
            else
            {
                MeasureInvalidated -= OnMeasureInvalidated;
            }
            base.OnHandlerChanged();
        }

        /// <summary>
        /// Measures the desired size of this item's content given width and height constraints.
        /// Adjusts for item borders and separators when configured on the owning SfListView.
        /// </summary>
        /// <param name="widthConstraint">The available width in device-independent units.</param>
        /// <param name="heightConstraint">The available height in device-independent units.</param>
        /// <returns>A <see cref="Microsoft.Maui.Graphics.Size"/> that represents the desired size for the content.</returns>
        protected override Size MeasureContent(double widthConstraint, double heightConstraint)
        {
            Size constraints = new Size(widthConstraint, heightConstraint);
            if (ListViewItemInfo != null && ListViewItemInfo.ListView != null && Content != null)
            {
                SfListView? listView = ListViewItemInfo.ListView;
                var itemSpacing = 0d;
                var itemInset = 0d;

                if (ListViewItemInfo.ItemType == ItemType.Item)
                {
                    if (listView.CanShowBorder() || listView.ShowItemSeparator)
                    {
                        if (listView.CanShowBorder())
                        {
                            itemSpacing = listView.ItemPadding.VerticalThickness;
                            itemInset = listView.ItemPadding.HorizontalThickness;
                        }
                        if (!listView.CanShowBorder() && listView.ShowItemSeparator)
                        {
                            itemSpacing += listView.Orientation == ItemsLayoutOrientation.Vertical ? listView.ItemSeparatorThickness : 0;
                            itemInset += listView.Orientation == ItemsLayoutOrientation.Horizontal ? listView.ItemSeparatorThickness : 0;
                        }

                        if (itemSpacing > 0 || itemInset > 0)
                        {
                            constraints = new Size(Math.Max(0, widthConstraint - itemInset), Math.Max(0, heightConstraint - itemSpacing));
                            Size measureSize = Content.Measure(constraints.Width, constraints.Height);
                            measureSize.Width = listView.Orientation == ItemsLayoutOrientation.Vertical ? widthConstraint : measureSize.Width + itemInset;
                            measureSize.Height = listView.Orientation == ItemsLayoutOrientation.Vertical ? measureSize.Height + itemSpacing : heightConstraint;
                            return measureSize;
                        }
                    }
                }
                if (ListViewItemInfo.ItemType == ItemType.GroupHeader && listView.ShowGroupItemSeparator)
                {
                    itemSpacing = listView.Orientation == ItemsLayoutOrientation.Vertical ? listView.GroupItemSeparatorThickness : 0;
                    itemInset = listView.Orientation == ItemsLayoutOrientation.Horizontal ? listView.GroupItemSeparatorThickness : 0;
                    constraints = new Size(Math.Max(0, widthConstraint - itemInset), Math.Max(0, heightConstraint - itemSpacing));
                    Size measureSize = Content.Measure(constraints.Width, constraints.Height);
                    measureSize.Width = listView.Orientation == ItemsLayoutOrientation.Vertical ? widthConstraint : measureSize.Width + itemInset;
                    measureSize.Height = listView.Orientation == ItemsLayoutOrientation.Vertical ? measureSize.Height + itemSpacing : heightConstraint;
                    return measureSize;
                }
            }
            return base.MeasureContent(widthConstraint, heightConstraint);
        }

        /// <summary>
        /// Arranges the content area of this item within the specified bounds.
        /// Insets bounds by configured border or separator thickness when applicable.
        /// </summary>
        /// <param name="bounds">The rectangle defining the available space for arrangement.</param>
        /// <returns>The <see cref="Microsoft.Maui.Graphics.Size"/> used to arrange the content.</returns>
        protected override Size ArrangeContent(Rect bounds)
        {
            if (ListViewItemInfo != null && ListViewItemInfo.ListView != null)
            {
                SfListView listView = ListViewItemInfo.ListView;
                if (ListViewItemInfo.ItemType == ItemType.Item)
                {
                    if (listView.CanShowBorder() || listView.ShowItemSeparator)
                    {
                        if (listView.CanShowBorder())
                        {
                            bounds.X += listView.ItemPadding.Left;
                            bounds.Y += listView.ItemPadding.Top;
                            bounds.Width -= listView.ItemPadding.HorizontalThickness;
                            bounds.Height -= listView.ItemPadding.VerticalThickness;
                        }
                        if (!listView.CanShowBorder() && listView.ShowItemSeparator)
                        {
                            bounds.Width -= listView.Orientation == ItemsLayoutOrientation.Vertical ? 0 : listView.ItemSeparatorThickness;
                            bounds.Height -= listView.Orientation == ItemsLayoutOrientation.Vertical ? listView.ItemSeparatorThickness : 0;
                        }
                        if (Content != null)
                        {
                            Content.Arrange(bounds);
                            return new Size(bounds.Width, bounds.Height);
                        }
                    }
                }
                if (ListViewItemInfo.ItemType == ItemType.GroupHeader && ListViewItemInfo.ListView.ShowGroupItemSeparator)
                {
                    bounds.Width -= listView.Orientation == ItemsLayoutOrientation.Vertical ? 0 : listView.GroupItemSeparatorThickness;
                    bounds.Height -= listView.Orientation == ItemsLayoutOrientation.Vertical ? listView.GroupItemSeparatorThickness : 0;
                    if (Content != null)
                    {
                        Content.Arrange(bounds);
                        return new Size(bounds.Width, bounds.Height);
                    }
                }
            }
            return base.ArrangeContent(bounds);
        }

        /// <summary>
        /// Handles property changes on the item and applies state/visual updates.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected override void OnPropertyChanged(string? propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
            if (propertyName == "IsSelected" || propertyName == "IsMouseHover" || propertyName == "IsBorderSelected")
            {
                InvalidateDrawable();
                if (isItemTapped)
                {
                    if (DeviceInfo.Platform == DevicePlatform.WinUI || DeviceInfo.Platform == DevicePlatform.MacCatalyst)
                    {
                        isItemTapped = false;
                        if (isSelected)
                        {
                            IsMouseHover = false;
                        }
                        else if (!isSelected && ListViewItemInfo!.ListView.SelectionMode != SelectionMode.None)
                        {
                            IsMouseHover = true;
                        }
                    }
                }
            }
            if (propertyName == "IsSelected")
            {
                if (IsSelected)
                {
                    VisualStateManager.GoToState(this, "Selected");
                }
                else
                {
                    if (IsMouseHover)
                    {
                        VisualStateManager.GoToState(this, "PointerOver");
                    }
                    else
                    {
                        VisualStateManager.GoToState(this, "Normal");
                    }
                }
            }
            else if (propertyName == "IsPressed")
            {
                if (IsPressed && !IsSelected)
                {
                    VisualStateManager.GoToState(this, "Pressed");
                }
                else if (!IsSelected)
                {
                    if (IsMouseHover)
                    {
                        VisualStateManager.GoToState(this, "PointerOver");
                    }
                    else
                    {
                        VisualStateManager.GoToState(this, "Normal");
                    }
                }
            }
            else if (propertyName == "ClipRect")
            {
                if (DeviceInfo.Platform != DevicePlatform.iOS && DeviceInfo.Platform != DevicePlatform.MacCatalyst)
                {
                    this.ApplyPlatformViewClip();
                }
                else
                {
                    this.ApplyClip(null, 0, false, false, true, false, 0);
                }
            }
            else if (propertyName == "Height" || propertyName == "Width")
            {
                if (ClipRect != Rect.Zero && ListViewItemInfo != null && ListViewItemInfo.SwipeOffset == 0)
                {
                    ClipRect = Rect.Zero;
                }

                if (DeviceInfo.Platform == DevicePlatform.iOS || DeviceInfo.Platform == DevicePlatform.MacCatalyst)
                {
                    if (ClipRect == Rect.Zero && Clip is Microsoft.Maui.Controls.Shapes.RectangleGeometry clipGeometry && clipGeometry.Rect != Bounds)
                    {
                        this.ApplyClip(null, 0, false, false, true, false, 0);
                    }
                }
            }
        }

        /// <summary>
        /// Sets the visual state to "Selected" when the item is selected; otherwise applies the base visual state.
        /// </summary>
        protected override void ChangeVisualState()
        {
            if (IsSelected)
            {
                VisualStateManager.GoToState(this, "Selected");
            }
            else
            {
                base.ChangeVisualState();
            }
        }

        /// <summary>
        /// Renders state indicators (selection, hover, borders, separators) for the item.
        /// </summary>
        /// <param name="canvas">The canvas used to render indicators.</param>
        /// <param name="dirtyRect">The clipping rectangle for the current draw pass.</param>
        protected override void OnDraw(ICanvas canvas, RectF dirtyRect)
        {
            if (ListViewItemInfo?.ListView != null)
            {
                SfListView listView = ListViewItemInfo.ListView;
                if (!listView.CanShowBorder() || ListViewItemInfo.ItemType != ItemType.Item)
                {
                    if (IsSelected || IsMouseHover)
                    {
                        RenderSelection(canvas, dirtyRect, 0);
                    }
                    if (isBorderSelected)
                    {
                        RenderItemBorder(canvas, dirtyRect);
                    }
                    if (IsPressed && ListViewItemInfo != null && ListViewItemInfo.ListView != null && effectsRenderer != null)
                    {
                        effectsRenderer.RippleColorBrush = ListViewItemInfo.ListView.RippleColor;
                        effectsRenderer.DrawEffects(canvas, false);
                    }
                }
                else
                {
                    RenderBorder(canvas, dirtyRect, listView);
                }
                if (ListViewItemInfo != null && ListViewItemInfo.ItemType == ItemType.Item)
                {
                    RenderSeparator(canvas, dirtyRect, listView);
                }
                if (ListViewItemInfo != null && ListViewItemInfo.ItemType == ItemType.GroupHeader)
                {
                    this.RenderGroupHeaderBorder(canvas, dirtyRect, listView);
                    RenderGroupSeparator(canvas, dirtyRect, listView);
                }
            }
        }

        private void RenderBorder(ICanvas canvas, RectF dirtyRect, SfListView listView)
        {
            if (listView != null)
            {
                Thickness itemBorderPadding = listView.ItemBorderPadding;
                Thickness borderMargin = listView.ItemBorderMargin;
                Thickness borderThickness = listView.ItemBorderThickness;
                CornerRadius cornerRadius = listView.ItemBorderRadius;
                bool hasEvenThickness = listView.HasEvenThickness(borderThickness);

                if (listView.isRTL)
                {
                    borderMargin.Left = listView.ItemBorderMargin.Right;
                    borderMargin.Right = listView.ItemBorderMargin.Left;
                    borderThickness.Left = listView.ItemBorderThickness.Right;
                    borderThickness.Right = listView.ItemBorderThickness.Left;
                    cornerRadius = new CornerRadius(cornerRadius.TopRight, cornerRadius.TopLeft, cornerRadius.BottomRight, cornerRadius.BottomLeft);
                }

                var selectionRectf = new RectF(dirtyRect.X + (float)(itemBorderPadding.Left + borderThickness.Left / 2),
                                                dirtyRect.Y + (float)(itemBorderPadding.Top + borderThickness.Top / 2),
                                                        dirtyRect.Width - (float)(itemBorderPadding.HorizontalThickness + (borderThickness.Right + borderThickness.Left) / 2),
                                                            dirtyRect.Height - (float)(itemBorderPadding.VerticalThickness + (borderThickness.Top + borderThickness.Bottom) / 2));

                var borderRect = new RectF(dirtyRect.X + (float)(itemBorderPadding.Left + borderThickness.Left),
                                            dirtyRect.Y + (float)(itemBorderPadding.Top + borderThickness.Top),
                                                dirtyRect.Width - (float)(itemBorderPadding.HorizontalThickness + borderThickness.HorizontalThickness),
                                                    dirtyRect.Height - (float)(itemBorderPadding.VerticalThickness + borderThickness.VerticalThickness));

                CornerRadius itemCornerRadius = new CornerRadius(Math.Max(0, cornerRadius.TopLeft - borderThickness.Left / 2),
                                                        Math.Max(0, cornerRadius.TopRight - borderThickness.Right / 2),
                                                                Math.Max(0, cornerRadius.BottomLeft - borderThickness.Left / 2),
                                                                    Math.Max(0, cornerRadius.BottomRight - borderThickness.Right / 2));

                if (IsSelected || IsMouseHover)
                {
                    RenderSelection(canvas, borderRect, hasEvenThickness ? itemCornerRadius : 0);
                }

                if (IsPressed && ListViewItemInfo != null && effectsRenderer != null)
                {
                    effectsRenderer.RippleColorBrush = listView.RippleColor;
                    effectsRenderer.RippleBounds = borderRect;
                    effectsRenderer.IsClipCorner = itemCornerRadius == 0 || !hasEvenThickness;
                    effectsRenderer.SetCornerRadius(effectsRenderer.IsClipCorner ? 0 : itemCornerRadius);
                    effectsRenderer?.DrawEffects(canvas, itemCornerRadius != 0 && hasEvenThickness);
                }
                canvas.Antialias = true;
                if (IsBorderSelected && listView.SelectionController != null && listView.SelectionController.IsInKeyFocus)
                {
                    canvas.StrokeColor = listView.FocusBorderColor;
                }
                else
                {
                    canvas.StrokeColor = listView.ItemBorderColor;
                }
                if (hasEvenThickness)
                {
                    canvas.StrokeSize = (float)borderThickness.Top;
                    if (cornerRadius != 0)
                    {
                        canvas.DrawRoundedRectangle(selectionRectf, cornerRadius.TopLeft, cornerRadius.TopRight, cornerRadius.BottomLeft, cornerRadius.BottomRight);
                    }
                    else
                    {
                        canvas.DrawRectangle(selectionRectf);
                    }
                }
                else
                {
                    if (borderThickness.Left != 0)
                    {
                        canvas.StrokeSize = (float)borderThickness.Left;
                        canvas.DrawLine(selectionRectf.Left, selectionRectf.Top, selectionRectf.Left, selectionRectf.Bottom);
                    }

                    if (borderThickness.Top != 0)
                    {
                        canvas.StrokeSize = (float)borderThickness.Top;
                        canvas.DrawLine(selectionRectf.Left - (float)borderThickness.Left / 2, selectionRectf.Top, selectionRectf.Right + (float)borderThickness.Right / 2, selectionRectf.Top);
                    }

                    if (borderThickness.Right != 0)
                    {
                        canvas.StrokeSize = (float)borderThickness.Right;
                        canvas.DrawLine(selectionRectf.Right, selectionRectf.Top, selectionRectf.Right, selectionRectf.Bottom);
                    }

                    if (borderThickness.Bottom != 0)
                    {
                        canvas.StrokeSize = (float)borderThickness.Bottom;
                        canvas.DrawLine(selectionRectf.Left - (float)borderThickness.Left / 2, selectionRectf.Bottom, selectionRectf.Right + (float)borderThickness.Right / 2, selectionRectf.Bottom);
                    }

                }
            }
        }

        private void RenderSeparator(ICanvas canvas, RectF dirtyRect, SfListView listView)
        {
            if (listView == null || !listView.ShowItemSeparator || listView.CanShowBorder())
            {
                return;
            }

            var separatorMargin = listView.ItemSeparatorMargin;
            var separatorThickness = listView.ItemSeparatorThickness;
            var color = listView.ItemSeparatorColor;

            if (separatorThickness <= 0)
            {
                return;
            }

            if (listView.Orientation == ItemsLayoutOrientation.Horizontal)
            {
                var marginTop = separatorMargin.Top;
                var marginBottom = separatorMargin.Bottom;

                float lineX = dirtyRect.Right - (float)separatorThickness / 2;
                if (listView.isRTL)
                {
                    lineX = dirtyRect.Left + (float)separatorThickness / 2;
                }

                float startY = dirtyRect.Y + (float)marginTop;
                float endY = dirtyRect.Bottom - (float)marginBottom;

                canvas.Antialias = true;
                canvas.StrokeColor = color;
                canvas.StrokeSize = (float)separatorThickness;
                canvas.DrawLine(lineX, startY, lineX, endY);
            }
            else
            {
                var marginLeft = separatorMargin.Left;
                var marginRight = separatorMargin.Right;
                if (listView.isRTL)
                {
                    var tempLeft = marginLeft;
                    marginLeft = marginRight;
                    marginRight = tempLeft;
                }

                float lineY = dirtyRect.Bottom - (float)separatorThickness / 2;
                float startX = dirtyRect.X + (float)marginLeft;
                float endX = dirtyRect.Right - (float)marginRight;

                canvas.Antialias = true;
                canvas.StrokeColor = color;
                canvas.StrokeSize = (float)separatorThickness;
                canvas.DrawLine(startX, lineY, endX, lineY);
            }
        }

        private void RenderGroupSeparator(ICanvas canvas, RectF dirtyRect, SfListView listView)
        {
            if (listView == null || !listView.ShowGroupItemSeparator)
            {
                return;
            }

            var separatorMargin = listView.GroupItemSeparatorMargin;
            var separatorThickness = listView.GroupItemSeparatorThickness;
            var color = listView.GroupItemSeparatorColor;

            if (separatorThickness <= 0)
            {
                return;
            }

            if (listView.Orientation == ItemsLayoutOrientation.Horizontal)
            {
                var marginTop = separatorMargin.Top;
                var marginBottom = separatorMargin.Bottom;

                float lineX = dirtyRect.Right - (float)separatorThickness / 2;
                if (listView.isRTL)
                {
                    lineX = dirtyRect.Left + (float)separatorThickness / 2;
                }

                float startY = dirtyRect.Y + (float)marginTop;
                float endY = dirtyRect.Bottom - (float)marginBottom;

                canvas.Antialias = true;
                canvas.StrokeColor = color;
                canvas.StrokeSize = (float)separatorThickness;
                canvas.DrawLine(lineX, startY, lineX, endY);
            }
            else
            {
                var marginLeft = separatorMargin.Left;
                var marginRight = separatorMargin.Right;

                if (listView.isRTL)
                {
                    var tempLeft = marginLeft;
                    marginLeft = marginRight;
                    marginRight = tempLeft;
                }

                float lineY = dirtyRect.Bottom - (float)separatorThickness / 2;
                float startX = dirtyRect.X + (float)marginLeft;
                float endX = dirtyRect.Right - (float)marginRight;

                canvas.Antialias = true;
                canvas.StrokeColor = color;
                canvas.StrokeSize = (float)separatorThickness;
                canvas.DrawLine(startX, lineY, endX, lineY);
            }
        }

        private void EffectsRenderer_AnimationCompleted(object? sender, EventArgs e)
        {
            if (effectsRenderer != null && effectsRenderer.RippleBoundsCollection != null)
            {
                effectsRenderer.RippleBoundsCollection.Clear();
            }
        }

        private void RenderItemBorder(ICanvas canvas, RectF dirtyRect)
        {
            if (ListViewItemInfo == null || ListViewItemInfo.ListView == null)
            {
                return;
            }

            var listView = ListViewItemInfo.ListView;
            var isInKeyFocus = listView.SelectionController.IsInKeyFocus;

            if (IsBorderSelected && isInKeyFocus)
            {
                canvas.StrokeColor = listView.FocusBorderColor;
                canvas.StrokeSize = (float)(listView.FocusBorderThickness);
                canvas.DrawRectangle(dirtyRect);
            }
        }

        private void OnMeasureInvalidated(object? sender, EventArgs e)
        {
            if (!SuspendChildMeasureInvalidated)
            {
                if (Content != null && ListViewItemInfo != null && ListViewItemInfo.IsEnsured && ListViewItemInfo.ListView != null)
                {
                    SfListView listView = ListViewItemInfo.ListView;
                    if (!listView.IsViewLoaded || listView.AutoFitMode != AutoFitMode.DynamicHeight || listView.SuspendForExpandCollapse || (!listView.CheckEmptyView() && ListViewItemInfo.ItemType == ItemType.EmptyView) || listView.ItemsLayout == null)
                        return;
                    
                    IsReusingItem = true;
                    listView.ItemsLayout.MarkDirty(ListViewItemInfo);
                    var visualContainer = ListViewItemInfo.ListView.VisualContainer as IView;
                    if (visualContainer != null)
                    {
                        visualContainer.InvalidateMeasure();
                    }
                }
            }
        }

        private void ProcessDragDropInteraction(PointerEventArgs e)
        {
            if (ListViewItemInfo == null || ListViewItemInfo.ListView == null || ListViewItemInfo.ListView.IsInRefreshing)
                return;
            
            if (Handler != null)
            {
                RawPoints = ListViewItemExtensions.GetRawPoints(this, e.TouchPoint, Handler.PlatformView!);
            }
            if (e.PointerDeviceType == PointerDeviceType.Mouse)
            {
                this.ProcessDragDrop(e.Action);
            }
            else if (ListViewItemInfo.ListView.DragDropController != null)
            {
                if (e.Action == PointerActions.Moved)
                {
                    var point = new Point(RawPoints.X - downX, RawPoints.Y - downY);

                    ListViewItemInfo.ListView.DragDropController.HandleTouchInteractions(ListViewItemInfo, GestureStatus.Running, point, RawPoints);
                }
                else if (e.Action == PointerActions.Released || e.Action == PointerActions.Cancelled)
                {
                    if (ListViewItemInfo.ListView.DragDropController != null)
                    {
                        ListViewItemInfo.ListView.DragDropController.HandleTouchInteractions(null, GestureStatus.Completed, Point.Zero, Point.Zero);
                    }
                }
            }
        }

        private void ProcessSwipingInteractions(PointerEventArgs e)
        {
            var listView = ListViewItemInfo!.ListView;

            // A drag keeps the moves, but its release still ends the press in the swipe controller.
            if (listView.DragDropController.IsInDragging && (e.Action == PointerActions.Released || e.Action == PointerActions.Cancelled))
                listView.SwipeController.HandleTouchInteractions(ListViewItemInfo, GestureStatus.Completed, Point.Zero);

            if (listView.DragDropController.IsInDragging || listView.IsInPulling)
                return;

            var point = new Point(e.TouchPoint.X, e.TouchPoint.Y);
            var gestureState = GestureStatus.Canceled;

            if (e.Action == PointerActions.Pressed)
            {
                gestureState = GestureStatus.Started;
            }
            else if (e.Action == PointerActions.Moved)
            {
                gestureState = GestureStatus.Running;
                if (listView.VisualContainer.ScrollOwner.CurrentScrollState != ScrollState.Idle)
                {
                    return;
                }
            }
            else if (e.Action == PointerActions.Cancelled)
            {
                gestureState = GestureStatus.Completed;
            }
            else if (e.Action == PointerActions.Released)
            {
                gestureState = GestureStatus.Completed;
            }

            if (e.Action != PointerActions.Exited)
            {
                listView.SwipeController.HandleTouchInteractions(ListViewItemInfo, gestureState, point);
            }
        }
    }
}
