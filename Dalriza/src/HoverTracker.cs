using System;
using System.Drawing;
using System.Windows.Forms;

	/// <summary>
	/// Mouse controller that tracks the item under the mouse and reports when the
	/// mouse enters, moves over and leaves an item.
	/// </summary>
	public class HoverTracker : ControllerBase
    {
        #region Fields

        private bool _itemSet;
        private IElementInteraction _hitItem;
        private IElementInteraction _hoverItem;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="client">The controller client.</param>
		public HoverTracker(IControllerClient client) : base (client)
        {
            if (client == null)
            {
                throw new ArgumentException("Client passed in was null.", "client");
            }
        }

        #endregion Constructors

        #region Methods

        #region Overrides

        /// <summary>
        /// On mouse move.
        /// </summary>
        /// <param name="e">The event.</param>
        public override void OnMouseMove(ref ControllerMouseEvent e)
        {
            // Hit test unless an item has been set explicitly
            if (_hitItem == null && !_itemSet)
            {
                // The explicit item from SetCurrentControllerItem wins over a hit test for exactly
                // one move; an explicit null also skips the hit test.
                _hitItem = ControllerClient.HitTest(e.Point);
            }

            if (_hitItem == null)
            {
                if (_hoverItem != null)
                {
                    MouseLeave(_hoverItem);
                }
            }
            else if (_hoverItem != null)
            {
                // Matches, not reference equality, so a rebuilt item object for the same element
                // gives a move rather than a leave and enter.
                if (_hitItem.Matches(_hoverItem))
                {
                    MouseOver(_hoverItem, e.Point);
                }
                else
                {
                    MouseLeave(_hoverItem);
                    MouseEnter(_hitItem);
                }
            }
            else
            {
                MouseEnter(_hitItem);
            }

            // The pending item and flag are reset on each move, so an explicit item lasts one move
            // only.
            _hoverItem = _hitItem;
            _hitItem = null;
            _itemSet = false;
        }

        /// <summary>
        /// On mouse leave.
        /// </summary>
        /// <param name="e">The event.</param>
        public override void OnMouseLeave(ref ControllerMouseEvent e)
        {
            if (_hoverItem != null)
            {
                MouseLeave(_hoverItem);
            }
            // Cleared so that the next move into the control raises enter, not move over.
            _hoverItem = null;
        }

        /// <summary>
        /// Sets the item to be used on the next mouse move instead of hit testing.
        /// </summary>
        /// <param name="item">The item.</param>
        public override void SetCurrentControllerItem(IElementInteraction item)
        {
            // The flag is needed as well as the item so that setting null suppresses the hit test
            // too.
            _itemSet = true;
            _hitItem = item;
        }

        #endregion Overrides

        /// <summary>
        /// Called when the mouse leaves an item.
        /// </summary>
        /// <param name="item">The item.</param>
        protected virtual void MouseLeave(IElementInteraction item)
        {
            // The item itself is told first, then the client if it handles item mouse events.
            if (item is IMouseTracking)
            {
                ((IMouseTracking)item).OnMouseLeave();
            }
            if (Client is IItemMouseHandler)
            {
                GetMoveClient().MouseLeaveItem(item);
            }
        }

        /// <summary>
        /// Called when the mouse moves over an item.
        /// </summary>
        /// <param name="item">The item.</param>
        /// <param name="position">The mouse position.</param>
        protected virtual void MouseOver(IElementInteraction item, Point position)
        {
            if (item is IMouseTracking)
            {
                ((IMouseTracking)item).OnMouseOver(position, Client);
            }
            if (Client is IItemMouseHandler)
            {
                GetMoveClient().MouseOverItem(item, position);
            }
        }

        /// <summary>
        /// Called when the mouse enters an item.
        /// </summary>
        /// <param name="item">The item.</param>
        protected virtual void MouseEnter(IElementInteraction item)
        {
            if (item is IMouseTracking)
            {
                ((IMouseTracking)item).OnMouseEnter();
            }
            if (Client is IItemMouseHandler)
            {
                GetMoveClient().MouseEnterItem(item);
            }
        }

        #endregion Methods
    }
