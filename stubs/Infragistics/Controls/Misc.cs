// Working replacement written from this project's callers: buttons (plain, auto-repeating and drop-down), the popup
// container a drop-down button opens, and the plain and expandable group boxes.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.Misc
{
    /// <summary>How a drop-down button splits its face between the button part and the drop-down arrow.</summary>
    public enum SplitButtonDisplayStyle
    {
        /// <summary>A click on the arrow drops the popup down, a click elsewhere clicks the button.</summary>
        Normal,
        /// <summary>A click anywhere drops the popup down.</summary>
        DropDownButtonOnly
    }

    /// <summary>Where an expandable group box shows its expansion indicator.</summary>
    public enum GroupBoxExpansionIndicator
    {
        Default,
        Near,
        Far,
        None
    }

    /// <summary>A push button with an Appearance, a button style and the theme switch.</summary>
    public class UltraButtonBase : Button
    {
        private readonly AppearanceHolder appearance;
        private UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;
        private DefaultableBoolean useOsThemes = DefaultableBoolean.Default;
        private bool wrapText = true;

        public UltraButtonBase()
        {
            appearance = new AppearanceHolder(this);
            UseVisualStyleBackColor = true;
        }

        public AppearanceBase Appearance
        {
            get { return appearance.Appearance; }
            set { appearance.Appearance = value; }
        }

        [DefaultValue(UIElementButtonStyle.Default)]
        public UIElementButtonStyle ButtonStyle
        {
            get { return buttonStyle; }
            set
            {
                buttonStyle = value;
                switch (value)
                {
                    case UIElementButtonStyle.Flat:
                        FlatStyle = FlatStyle.Flat;
                        FlatAppearance.BorderSize = 1;
                        break;
                    case UIElementButtonStyle.FlatBorderless:
                    case UIElementButtonStyle.Borderless:
                    case UIElementButtonStyle.PopupBorderless:
                        FlatStyle = FlatStyle.Flat;
                        FlatAppearance.BorderSize = 0;
                        break;
                    case UIElementButtonStyle.PopupSoft:
                        FlatStyle = FlatStyle.Popup;
                        break;
                    default:
                        FlatStyle = FlatStyle.Standard;
                        break;
                }
            }
        }

        [DefaultValue(DefaultableBoolean.Default)]
        public DefaultableBoolean UseOsThemes
        {
            get { return useOsThemes; }
            set
            {
                useOsThemes = value;
                UseVisualStyleBackColor = value != DefaultableBoolean.False;
                if (value == DefaultableBoolean.False && FlatStyle == FlatStyle.System)
                    FlatStyle = FlatStyle.Standard;
                Invalidate();
            }
        }

        /// <summary>Whether text too long for one line wraps; when false it is cut with an ellipsis.</summary>
        [DefaultValue(true)]
        public bool WrapText
        {
            get { return wrapText; }
            set
            {
                wrapText = value;
                AutoEllipsis = !value;
            }
        }
    }

    /// <summary>A push button that can repeat its Click while it is held down.</summary>
    public class UltraButton : UltraButtonBase
    {
        private bool autoRepeat;
        private int autoRepeatDelay = 500;
        private int autoRepeatInterval = 100;
        private Timer repeatTimer;

        [DefaultValue(false)]
        public bool AutoRepeat
        {
            get { return autoRepeat; }
            set { autoRepeat = value; }
        }

        /// <summary>Milliseconds between pressing the button and the first repeated Click.</summary>
        [DefaultValue(500)]
        public int AutoRepeatDelay
        {
            get { return autoRepeatDelay; }
            set { autoRepeatDelay = Math.Max(1, value); }
        }

        /// <summary>Milliseconds between repeated Clicks.</summary>
        [DefaultValue(100)]
        public int AutoRepeatInterval
        {
            get { return autoRepeatInterval; }
            set { autoRepeatInterval = Math.Max(1, value); }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (autoRepeat && e.Button == MouseButtons.Left && Enabled)
            {
                if (repeatTimer == null)
                {
                    repeatTimer = new Timer();
                    repeatTimer.Tick += OnRepeatTick;
                }
                repeatTimer.Interval = autoRepeatDelay;
                repeatTimer.Start();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            StopRepeat();
            base.OnMouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            StopRepeat();
            base.OnMouseLeave(e);
        }

        private void OnRepeatTick(object sender, EventArgs e)
        {
            repeatTimer.Interval = autoRepeatInterval;
            if (!Enabled || !autoRepeat || Control.MouseButtons != MouseButtons.Left)
            {
                StopRepeat();
                return;
            }
            OnClick(EventArgs.Empty);
        }

        private void StopRepeat()
        {
            if (repeatTimer != null)
                repeatTimer.Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && repeatTimer != null)
            {
                repeatTimer.Dispose();
                repeatTimer = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A button that drops down the control of an UltraPopupControlContainer.</summary>
    public class UltraDropDownButton : UltraButtonBase
    {
        private const int ArrowWidth = 14;
        private SplitButtonDisplayStyle style = SplitButtonDisplayStyle.Normal;
        private UltraPopupControlContainer popupItemProvider;
        private string popupItemKey;
        private bool pressOnArrow;
        private DateTime lastClosed = DateTime.MinValue;

        /// <summary>Raised before the popup drops down; setting Cancel keeps it closed.</summary>
        public event CancelEventHandler DroppingDown;

        public UltraDropDownButton()
        {
            Padding = new Padding(0, 0, ArrowWidth, 0);
        }

        [DefaultValue(SplitButtonDisplayStyle.Normal)]
        public SplitButtonDisplayStyle Style
        {
            get { return style; }
            set { style = value; Invalidate(); }
        }

        /// <summary>The container whose control drops down.</summary>
        public UltraPopupControlContainer PopupItemProvider
        {
            get { return popupItemProvider; }
            set { popupItemProvider = value; }
        }

        /// <summary>The name of the dropped-down item, kept for the designer.</summary>
        public string PopupItemKey
        {
            get { return popupItemKey; }
            set { popupItemKey = value; }
        }

        [Browsable(false)]
        public bool IsDroppedDown
        {
            get { return popupItemProvider != null && popupItemProvider.IsDisplayedFor(this); }
        }

        /// <summary>Drops the popup down below the button.</summary>
        public void DropDown()
        {
            if (popupItemProvider == null || IsDroppedDown)
                return;
            CancelEventArgs e = new CancelEventArgs();
            OnDroppingDown(e);
            if (e.Cancel)
                return;
            popupItemProvider.Show(this, OnPopupClosed);
            Invalidate();
        }

        /// <summary>Closes the popup if it is down.</summary>
        public void CloseUp()
        {
            if (IsDroppedDown)
                popupItemProvider.Close();
        }

        protected virtual void OnDroppingDown(CancelEventArgs e)
        {
            if (DroppingDown != null)
                DroppingDown(this, e);
        }

        private void OnPopupClosed()
        {
            lastClosed = DateTime.Now;
            Invalidate();
        }

        private Rectangle ArrowRect
        {
            get { return new Rectangle(ClientSize.Width - ArrowWidth, 0, ArrowWidth, ClientSize.Height); }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            pressOnArrow = style == SplitButtonDisplayStyle.DropDownButtonOnly || ArrowRect.Contains(e.Location);
            base.OnMouseDown(e);
        }

        protected override void OnClick(EventArgs e)
        {
            // A click that closed the popup by landing on the button must not open it again at once.
            bool justClosed = (DateTime.Now - lastClosed).TotalMilliseconds < 200;
            if (pressOnArrow || style == SplitButtonDisplayStyle.DropDownButtonOnly)
            {
                pressOnArrow = false;
                if (!justClosed)
                    DropDown();
                return;
            }
            base.OnClick(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Down && e.Alt) || e.KeyCode == Keys.F4)
            {
                DropDown();
                e.Handled = true;
            }
            base.OnKeyDown(e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            Rectangle arrow = ArrowRect;
            int cx = arrow.Left + arrow.Width / 2;
            int cy = arrow.Top + arrow.Height / 2;
            Point[] triangle = { new Point(cx - 4, cy - 2), new Point(cx + 4, cy - 2), new Point(cx, cy + 2) };
            using (Brush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                pevent.Graphics.FillPolygon(brush, triangle);
            if (style == SplitButtonDisplayStyle.Normal)
            {
                using (Pen pen = new Pen(SystemColors.ControlDark))
                    pevent.Graphics.DrawLine(pen, arrow.Left, arrow.Top + 3, arrow.Left, arrow.Bottom - 4);
            }
        }
    }

    /// <summary>Holds a control that drop-down buttons show in a popup window.</summary>
    public class UltraPopupControlContainer : Component
    {
        private Control popupControl;
        private ToolStripDropDown dropDown;
        private ToolStripControlHost host;
        private Control shownFor;
        private Action closedCallback;

        public UltraPopupControlContainer()
        {
        }

        public UltraPopupControlContainer(IContainer container)
            : this()
        {
            if (container != null)
                container.Add(this);
        }

        /// <summary>The control shown in the popup.</summary>
        public Control PopupControl
        {
            get { return popupControl; }
            set { popupControl = value; }
        }

        internal bool IsDisplayedFor(Control owner)
        {
            return dropDown != null && dropDown.Visible && shownFor == owner;
        }

        /// <summary>
        /// Show and Close are internal in this stub, so only UltraDropDownButton can open or close
        /// the popup. Infragistics UltraPopupControlContainer makes Show and Close public, so any
        /// caller can open the popup.
        /// </summary>
        internal void Show(Control owner, Action onClosed)
        {
            if (popupControl == null || owner == null)
                return;
            Close();
            if (dropDown == null)
            {
                dropDown = new ToolStripDropDown();
                dropDown.Padding = Padding.Empty;
                dropDown.AutoClose = true;
                dropDown.Closed += OnDropDownClosed;
            }
            if (host == null || host.Control != popupControl)
            {
                dropDown.Items.Clear();
                Size size = popupControl.Size;
                if (popupControl.Parent != null)
                    popupControl.Parent.Controls.Remove(popupControl);
                host = new ToolStripControlHost(popupControl);
                host.AutoSize = false;
                host.Margin = Padding.Empty;
                host.Padding = Padding.Empty;
                host.Size = size;
                dropDown.Items.Add(host);
            }
            popupControl.Visible = true;
            shownFor = owner;
            closedCallback = onClosed;
            dropDown.Show(owner, new Point(0, owner.Height));
            popupControl.Focus();
        }

        internal void Close()
        {
            if (dropDown != null && dropDown.Visible)
                dropDown.Close();
        }

        private void OnDropDownClosed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            Action callback = closedCallback;
            closedCallback = null;
            shownFor = null;
            if (callback != null)
                callback();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && dropDown != null)
            {
                dropDown.Dispose();
                dropDown = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A group box.</summary>
    public class UltraGroupBox : GroupBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>The panel an expandable group box shows its controls on.</summary>
    public class UltraExpandableGroupBoxPanel : Panel
    {
    }

    /// <summary>A group box whose header collapses it to the header line and expands it again.</summary>
    public class UltraExpandableGroupBox : Control, ISupportInitialize
    {
        private const int IndicatorSize = 9;
        /// <summary>
        /// The expanded state is private in this stub, so only a left click on the header changes
        /// it and nothing reports the change. Infragistics UltraExpandableGroupBox exposes Expanded
        /// as a public property that code can set, and raises events around each change.
        /// </summary>
        private bool expanded = true;
        private Size expandedSize;
        private GroupBoxExpansionIndicator expansionIndicator = GroupBoxExpansionIndicator.Default;

        public UltraExpandableGroupBox()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        /// <summary>The size the box takes when expanded.</summary>
        public Size ExpandedSize
        {
            get { return expandedSize.IsEmpty ? Size : expandedSize; }
            set
            {
                expandedSize = value;
                if (expanded && !value.IsEmpty && IsHandleCreated)
                    Size = value;
            }
        }

        [DefaultValue(GroupBoxExpansionIndicator.Default)]
        public GroupBoxExpansionIndicator ExpansionIndicator
        {
            get { return expansionIndicator; }
            set { expansionIndicator = value; Invalidate(); }
        }

        private int HeaderHeight
        {
            get { return Math.Max(Font.Height, IndicatorSize) + 4; }
        }

        public override Rectangle DisplayRectangle
        {
            get
            {
                int header = HeaderHeight;
                return new Rectangle(3, header, Math.Max(0, ClientSize.Width - 6), Math.Max(0, ClientSize.Height - header - 3));
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            if (expanded)
                expandedSize = Size;
            base.OnSizeChanged(e);
        }

        private void Toggle()
        {
            if (expanded)
            {
                expandedSize = Size;
                expanded = false;
                foreach (Control child in Controls)
                    child.Visible = false;
                Height = HeaderHeight + 2;
            }
            else
            {
                expanded = true;
                Size = expandedSize;
                foreach (Control child in Controls)
                    child.Visible = true;
            }
            Invalidate();
        }

        private Rectangle IndicatorRect
        {
            get
            {
                int top = (HeaderHeight - IndicatorSize) / 2;
                if (expansionIndicator == GroupBoxExpansionIndicator.Far)
                    return new Rectangle(ClientSize.Width - IndicatorSize - 6, top, IndicatorSize, IndicatorSize);
                return new Rectangle(6, top, IndicatorSize, IndicatorSize);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left && e.Y < HeaderHeight && expansionIndicator != GroupBoxExpansionIndicator.None)
                Toggle();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            int header = HeaderHeight;
            int lineY = header / 2;
            using (Pen pen = new Pen(SystemColors.ControlDark))
            {
                if (expanded)
                    g.DrawRectangle(pen, 0, lineY, ClientSize.Width - 1, ClientSize.Height - lineY - 1);
                else
                    g.DrawLine(pen, 0, lineY, ClientSize.Width - 1, lineY);
            }
            int textLeft = 8;
            if (expansionIndicator != GroupBoxExpansionIndicator.None)
            {
                Rectangle ind = IndicatorRect;
                g.FillRectangle(SystemBrushes.Window, ind);
                g.DrawRectangle(SystemPens.ControlDarkDark, ind);
                int cy = ind.Top + ind.Height / 2;
                int cx = ind.Left + ind.Width / 2;
                g.DrawLine(SystemPens.ControlText, ind.Left + 2, cy, ind.Right - 2, cy);
                if (!expanded)
                    g.DrawLine(SystemPens.ControlText, cx, ind.Top + 2, cx, ind.Bottom - 2);
                if (expansionIndicator != GroupBoxExpansionIndicator.Far)
                    textLeft = ind.Right + 4;
            }
            if (!string.IsNullOrEmpty(Text))
            {
                Size textSize = TextRenderer.MeasureText(g, Text, Font);
                Rectangle textRect = new Rectangle(textLeft, (header - textSize.Height) / 2, textSize.Width, textSize.Height);
                using (Brush back = new SolidBrush(BackColor))
                    g.FillRectangle(back, textRect);
                TextRenderer.DrawText(g, Text, Font, textRect, Enabled ? ForeColor : SystemColors.GrayText, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            base.OnPaint(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            Invalidate();
            base.OnTextChanged(e);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
