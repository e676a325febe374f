// Working replacement for the common base of the library's WinForms controls, written from this project's callers:
// a control that lays itself out and paints through a tree of UI elements, with a draw filter and a creation
// filter its owner can plug in.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public class UltraControlBase : Control
    {
        private DefaultableBoolean useOsThemes = DefaultableBoolean.Default;
        private IUIElementDrawFilter drawFilter;
        private IUIElementCreationFilter creationFilter;
        private ControlUIElementBase controlElement;

        public UltraControlBase()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        /// <summary>Whether the operating system theme draws the control's parts where it can.</summary>
        [DefaultValue(DefaultableBoolean.Default)]
        public DefaultableBoolean UseOsThemes
        {
            get { return useOsThemes; }
            set
            {
                useOsThemes = value;
                Invalidate();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IUIElementDrawFilter DrawFilter
        {
            get { return drawFilter; }
            set
            {
                drawFilter = value;
                Invalidate();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IUIElementCreationFilter CreationFilter
        {
            get { return creationFilter; }
            set
            {
                creationFilter = value;
                if (controlElement != null)
                    controlElement.DirtyChildElements(true);
            }
        }

        /// <summary>The element that covers the control; everything the control shows hangs below it.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ControlUIElementBase UIElement
        {
            get
            {
                if (controlElement == null)
                    controlElement = CreateControlUIElement();
                controlElement.Rect = ClientRectangle;
                return controlElement;
            }
        }

        /// <summary>Creates the control's top element; controls with child elements return their own.</summary>
        protected virtual ControlUIElementBase CreateControlUIElement()
        {
            return new ControlUIElementBase(this);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            if (controlElement != null)
                controlElement.Rect = ClientRectangle;
            base.OnSizeChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            UIElement.DrawElement(e.Graphics, e.ClipRectangle);
            base.OnPaint(e);
        }
    }
}
