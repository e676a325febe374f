// Working replacement for the library's selection framework, written from this project's callers: a selection
// manager (the control) selects, unselects and drags selectable items; a selection strategy turns mouse messages
// into those calls; a strategy filter lets the control's owner pick the strategy per item.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Shared
{
    /// <summary>Something a control lets the user select (a row, a cell, a node ...).</summary>
    public interface ISelectableItem
    {
        bool Selected { get; }
    }
}

namespace Infragistics.Win
{
    public enum MouseMessageType { Down, Up, Move, DoubleClick }

    /// <summary>A mouse message as the selection framework sees it.</summary>
    public struct MouseMessageInfo
    {
        private MouseMessageType type;
        private MouseButtons button;
        private int x;
        private int y;
        private Keys modifiers;

        public MouseMessageInfo(MouseMessageType type, MouseButtons button, int x, int y, Keys modifiers)
        {
            this.type = type;
            this.button = button;
            this.x = x;
            this.y = y;
            this.modifiers = modifiers;
        }

        public MouseMessageType Type { get { return type; } }
        public MouseButtons Button { get { return button; } }
        public int X { get { return x; } }
        public int Y { get { return y; } }
        public Point Location { get { return new Point(x, y); } }
        public Keys Modifiers { get { return modifiers; } }
    }

    /// <summary>The control side of selection: it knows the items and changes their selection.</summary>
    public interface ISelectionManager
    {
        bool ActivateItem(ISelectableItem item);
        bool SelectItem(ISelectableItem item, bool fireEvent);
        bool UnselectItem(ISelectableItem item, bool fireEvent);
        bool SelectRange(ISelectableItem item, bool fireEvent);
        bool UnselectRange(ISelectableItem item, bool fireEvent);
        void SetPivotItem(ISelectableItem item, bool fireEvent);
        ISelectableItem GetPivotItem(ISelectableItem initial);
        bool IsMaxSelectedItemsExceeded(ISelectableItem item);
        void ClearInitialSelection();
        void SetInitialSelection(ISelectableItem item);
        void TranslateItem(ref ISelectableItem item);
        bool OnDragStart(ISelectableItem item, Point point);
        void OnDragMove(ref MouseMessageInfo messageInfo);
        void OnDragEnd(bool cancel);
        void OnMouseUp(ref MouseMessageInfo messageInfo);
        ISelectionStrategy GetSelectionStrategy(ISelectableItem item);
        bool IsItemSelectableWithCurrentSelection(ISelectableItem item);
        Control GetControl();
        ISelectableItem ItemNearestPoint(Point point, ISelectableItem initialItem);
        void DoDragScrollVertical(int dir);
        void DoDragScrollHorizontal(int dir);
        bool DoesDragNeedScrollVertical(Point p, ref int dir);
        bool DoesDragNeedScrollHorizontal(Point p, ref int dir);
        void EnterSnakingMode(ISelectableItem item);
    }

    /// <summary>Turns the mouse messages over an item into selection calls on the manager.</summary>
    public interface ISelectionStrategy
    {
        /// <summary>Handles a mouse message over item; true when the message was used.</summary>
        bool OnMouseMessage(ref ISelectableItem item, ref MouseMessageInfo messageInfo);
        bool IsMultiSelect { get; }
    }

    /// <summary>Lets the control's owner choose the strategy for an item; null keeps the control's own.</summary>
    public interface ISelectionStrategyFilter
    {
        ISelectionStrategy GetSelectionStrategy(ISelectableItem item);
    }

    /// <summary>
    /// Extended selection (click selects, Ctrl+click toggles, Shift+click selects a range, dragging over items extends
    /// the range) where a drag that starts on a selected item is handed to the manager as an item drag.
    /// </summary>
    public class SelectionStrategyExtendedAutoDrag : ISelectionStrategy
    {
        private readonly ISelectionManager manager;
        private ISelectableItem downItem;
        private Point downPoint;
        private bool mouseDown;
        private bool dragging;
        private bool rangeSelecting;

        public SelectionStrategyExtendedAutoDrag(ISelectionManager manager)
        {
            this.manager = manager;
        }

        public ISelectionManager Manager { get { return manager; } }

        public bool IsMultiSelect { get { return true; } }

        public bool OnMouseMessage(ref ISelectableItem item, ref MouseMessageInfo messageInfo)
        {
            if (item != null)
                manager.TranslateItem(ref item);
            switch (messageInfo.Type)
            {
                case MouseMessageType.Down:
                    return OnMouseDown(item, ref messageInfo);
                case MouseMessageType.Move:
                    return OnMouseMove(ref messageInfo);
                case MouseMessageType.Up:
                    return OnMouseUp(item, ref messageInfo);
            }
            return false;
        }

        private bool OnMouseDown(ISelectableItem item, ref MouseMessageInfo messageInfo)
        {
            if (item == null || messageInfo.Button != MouseButtons.Left)
                return false;
            mouseDown = true;
            dragging = false;
            rangeSelecting = false;
            downItem = item;
            downPoint = messageInfo.Location;
            bool control = (messageInfo.Modifiers & Keys.Control) == Keys.Control;
            bool shift = (messageInfo.Modifiers & Keys.Shift) == Keys.Shift;

            if (shift)
            {
                manager.SelectRange(item, true);
                manager.ActivateItem(item);
                return true;
            }
            if (control)
            {
                if (item.Selected)
                    manager.UnselectItem(item, true);
                else if (!manager.IsMaxSelectedItemsExceeded(item))
                    manager.SelectItem(item, true);
                manager.SetPivotItem(item, true);
                manager.ActivateItem(item);
                return true;
            }
            // a press on a selected item may start an item drag, so the selection stays until the button goes up
            if (!item.Selected)
            {
                manager.ClearInitialSelection();
                if (manager.IsItemSelectableWithCurrentSelection(item))
                    manager.SelectItem(item, true);
                manager.SetPivotItem(item, true);
                manager.SetInitialSelection(item);
                rangeSelecting = true;
            }
            manager.ActivateItem(item);
            return true;
        }

        private bool OnMouseMove(ref MouseMessageInfo messageInfo)
        {
            if (!mouseDown)
                return false;
            if (dragging)
            {
                manager.OnDragMove(ref messageInfo);
                int dir = 0;
                if (manager.DoesDragNeedScrollVertical(messageInfo.Location, ref dir))
                    manager.DoDragScrollVertical(dir);
                dir = 0;
                if (manager.DoesDragNeedScrollHorizontal(messageInfo.Location, ref dir))
                    manager.DoDragScrollHorizontal(dir);
                return true;
            }
            Size dragSize = SystemInformation.DragSize;
            Rectangle still = new Rectangle(downPoint.X - dragSize.Width / 2, downPoint.Y - dragSize.Height / 2, dragSize.Width, dragSize.Height);
            if (still.Contains(messageInfo.Location))
                return true;
            if (!rangeSelecting && downItem != null && downItem.Selected)
            {
                dragging = manager.OnDragStart(downItem, downPoint);
                if (dragging)
                    return true;
            }
            ISelectableItem over = manager.ItemNearestPoint(messageInfo.Location, downItem);
            if (over != null && manager.IsItemSelectableWithCurrentSelection(over))
                manager.SelectRange(over, true);
            return true;
        }

        private bool OnMouseUp(ISelectableItem item, ref MouseMessageInfo messageInfo)
        {
            if (!mouseDown)
                return false;
            mouseDown = false;
            if (dragging)
            {
                dragging = false;
                manager.OnDragEnd(false);
                return true;
            }
            // a plain click on an already selected item makes it the only selection
            if (!rangeSelecting && downItem != null && downItem == item && (messageInfo.Modifiers & (Keys.Control | Keys.Shift)) == 0)
            {
                manager.ClearInitialSelection();
                manager.SelectItem(item, true);
                manager.SetPivotItem(item, true);
            }
            manager.OnMouseUp(ref messageInfo);
            downItem = null;
            return true;
        }

        /// <summary>Ends a drag in progress without dropping.</summary>
        public void CancelDrag()
        {
            if (dragging)
                manager.OnDragEnd(true);
            dragging = false;
            mouseDown = false;
            downItem = null;
        }
    }
}
