// Working replacement for the UI element tree of the WinForms control library, written from this project's callers:
// elements have rectangles, a parent and children, are found by point, type and context, are laid out on demand
// (through the control's creation filter) and draw themselves (through the control's draw filter).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>
    /// Element rectangles drive both layout and painting: a size change marks the children dirty,
    /// while a move that keeps the size shifts every child by the same offset. Children are laid
    /// out lazily through VerifyChildElements, which hit testing, descendant search and drawing
    /// each call first. DrawElement resolves an appearance through InitAppearance and then runs the
    /// phases in a fixed order: theme or back colour and borders, then foreground, then children.
    /// At each phase, the control's draw filter may replace the default step. Children are drawn
    /// clipped to the area inside the parent's border, and the earlier clip is restored afterwards.
    /// </summary>
    [Flags]
    public enum DrawPhase
    {
        None = 0,
        BeforeDrawElement = 0x1,
        BeforeDrawBackColor = 0x2,
        AfterDrawBackColor = 0x4,
        BeforeDrawBorders = 0x8,
        AfterDrawBorders = 0x10,
        BeforeDrawForeground = 0x20,
        AfterDrawForeground = 0x40,
        BeforeDrawChildElements = 0x80,
        AfterDrawElement = 0x100
    }

    public enum UIElementInputType { MouseClick, MouseDoubleClick, MouseMove, MouseHover, MouseWheel }
    public enum UIElementBorderStyle { Default, None, Solid, Dashed, Dotted, Inset, Raised, InsetSoft, RaisedSoft, Rounded1, Etched }
    public enum UIElementButtonStyle { Default, Button, Button3D, Flat, FlatBorderless, Borderless, Office2003ToolbarButton, PopupBorderless, PopupSoft, ScenicRibbonButton, VisualStudio2005Button, WindowsVistaButton }

    /// <summary>Lets a control's owner draw instead of, or on top of, chosen elements.</summary>
    public interface IUIElementDrawFilter
    {
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
    }

    /// <summary>Lets a control's owner build or adjust the child elements of chosen elements.</summary>
    public interface IUIElementCreationFilter
    {
        void AfterCreateChildElements(UIElement parent);
        bool BeforeCreateChildElements(UIElement parent);
    }

    /// <summary>What an element draws with: the graphics, the resolved appearance and the area to repaint.</summary>
    public struct UIElementDrawParams
    {
        private UIElement element;
        private Graphics graphics;
        private Rectangle invalidRect;
        private DrawPhase drawPhase;
        public AppearanceData AppearanceData;

        public UIElementDrawParams(UIElement element, Graphics graphics, Rectangle invalidRect, AppearanceData appearanceData)
        {
            this.element = element;
            this.graphics = graphics;
            this.invalidRect = invalidRect;
            this.drawPhase = DrawPhase.None;
            this.AppearanceData = appearanceData;
        }

        public UIElement Element { get { return element; } }
        public Graphics Graphics { get { return graphics; } }
        public Rectangle InvalidRect { get { return invalidRect; } }
        public DrawPhase DrawPhase { get { return drawPhase; } internal set { drawPhase = value; } }
        public Rectangle ElementDrawingRect { get { return element == null ? Rectangle.Empty : element.Rect; } }

        public bool Enabled { get { return element == null || element.Enabled; } }

        public Color ResolvedBackColor
        {
            get { return !Enabled && !AppearanceData.BackColorDisabled.IsEmpty ? AppearanceData.BackColorDisabled : AppearanceData.BackColor; }
        }

        public Color ResolvedForeColor
        {
            get
            {
                if (!Enabled)
                    return AppearanceData.ForeColorDisabled.IsEmpty ? SystemColors.GrayText : AppearanceData.ForeColorDisabled;
                return AppearanceData.ForeColor.IsEmpty ? SystemColors.ControlText : AppearanceData.ForeColor;
            }
        }

        /// <summary>Fills rect with the back colour, as a gradient to BackColor2 where a gradient style is set.</summary>
        public void DrawBackColor(Rectangle rect)
        {
            Color back = ResolvedBackColor;
            if (back.IsEmpty || back == Color.Transparent || rect.Width <= 0 || rect.Height <= 0)
                return;
            Color back2 = AppearanceData.BackColor2;
            GradientStyle style = AppearanceData.BackGradientStyle;
            if (!back2.IsEmpty && style != GradientStyle.Default && style != GradientStyle.None)
            {
                System.Drawing.Drawing2D.LinearGradientMode mode = style == GradientStyle.Horizontal || style == GradientStyle.HorizontalBump
                    ? System.Drawing.Drawing2D.LinearGradientMode.Horizontal
                    : System.Drawing.Drawing2D.LinearGradientMode.Vertical;
                using (System.Drawing.Drawing2D.LinearGradientBrush brush = new System.Drawing.Drawing2D.LinearGradientBrush(rect, back, back2, mode))
                    graphics.FillRectangle(brush, rect);
                return;
            }
            using (SolidBrush brush = new SolidBrush(back))
                graphics.FillRectangle(brush, rect);
        }

        public void DrawBorders(UIElementBorderStyle borderStyle, Border3DSide sides, Rectangle rect)
        {
            if (borderStyle == UIElementBorderStyle.None || borderStyle == UIElementBorderStyle.Default || rect.Width <= 0 || rect.Height <= 0)
                return;
            Color color = AppearanceData.BorderColor.IsEmpty ? SystemColors.ControlDark : AppearanceData.BorderColor;
            switch (borderStyle)
            {
                case UIElementBorderStyle.Inset:
                case UIElementBorderStyle.InsetSoft:
                    ControlPaint.DrawBorder3D(graphics, rect, Border3DStyle.SunkenOuter, sides);
                    break;
                case UIElementBorderStyle.Raised:
                case UIElementBorderStyle.RaisedSoft:
                    ControlPaint.DrawBorder3D(graphics, rect, Border3DStyle.RaisedInner, sides);
                    break;
                case UIElementBorderStyle.Etched:
                    ControlPaint.DrawBorder3D(graphics, rect, Border3DStyle.Etched, sides);
                    break;
                default:
                    ButtonBorderStyle style = borderStyle == UIElementBorderStyle.Dashed ? ButtonBorderStyle.Dashed
                        : borderStyle == UIElementBorderStyle.Dotted ? ButtonBorderStyle.Dotted : ButtonBorderStyle.Solid;
                    ControlPaint.DrawBorder(graphics, rect, color, style);
                    break;
            }
        }

        public void DrawText(string text, Rectangle rect, bool multiLine)
        {
            if (string.IsNullOrEmpty(text) || rect.Width <= 0 || rect.Height <= 0)
                return;
            TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis;
            flags |= multiLine ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
            switch (AppearanceData.TextHAlign)
            {
                case HAlign.Center: flags |= TextFormatFlags.HorizontalCenter; break;
                case HAlign.Right: flags |= TextFormatFlags.Right; break;
            }
            switch (AppearanceData.TextVAlign)
            {
                case VAlign.Top: flags |= TextFormatFlags.Top; break;
                case VAlign.Bottom: flags |= TextFormatFlags.Bottom; break;
                default: flags |= TextFormatFlags.VerticalCenter; break;
            }
            Font baseFont = element != null && element.Control != null ? element.Control.Font : Control.DefaultFont;
            Font font = AppearanceData.CreateFont(baseFont);
            try
            {
                TextRenderer.DrawText(graphics, text, font != null ? font : baseFont, rect, ResolvedForeColor, flags);
            }
            finally
            {
                if (font != null)
                    font.Dispose();
            }
        }

        public void DrawImage(Image image, Rectangle rect, bool scaled)
        {
            if (image == null || rect.Width <= 0 || rect.Height <= 0)
                return;
            if (scaled)
                graphics.DrawImage(image, rect);
            else
                graphics.DrawImage(image, rect.Location);
        }
    }

    /// <summary>A rectangle of a control that draws itself and holds child elements.</summary>
    public abstract class UIElement
    {
        private UIElement parent;
        private Rectangle rect;
        private bool enabled = true;
        private bool childElementsDirty = true;
        protected UIElementsCollection childElementsCollection;

        protected UIElement(UIElement parent)
        {
            this.parent = parent;
        }

        public UIElement Parent { get { return parent; } }

        protected void SetParent(UIElement newParent) { parent = newParent; }

        public virtual Rectangle Rect
        {
            get { return rect; }
            set
            {
                if (rect != value)
                {
                    if (rect.Size != value.Size)
                        childElementsDirty = true;
                    else if (childElementsCollection != null)
                        OffsetChildren(value.X - rect.X, value.Y - rect.Y);
                    rect = value;
                }
            }
        }

        private void OffsetChildren(int dx, int dy)
        {
            foreach (UIElement child in childElementsCollection)
                child.Rect = new Rectangle(child.Rect.X + dx, child.Rect.Y + dy, child.Rect.Width, child.Rect.Height);
        }

        /// <summary>The element's border, None unless an element draws one.</summary>
        public virtual UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.None; } set { } }

        public virtual Border3DSide BorderSides { get { return Border3DSide.All; } }

        /// <summary>The rectangle less the width of the border drawn around it.</summary>
        public virtual Rectangle RectInsideBorders
        {
            get
            {
                Rectangle inside = Rect;
                int width = BorderWidth(BorderStyle);
                if (width > 0)
                    inside.Inflate(-width, -width);
                return inside;
            }
        }

        protected static int BorderWidth(UIElementBorderStyle style)
        {
            switch (style)
            {
                case UIElementBorderStyle.None:
                case UIElementBorderStyle.Default:
                    return 0;
                case UIElementBorderStyle.Inset:
                case UIElementBorderStyle.Raised:
                case UIElementBorderStyle.Etched:
                    return 2;
                default:
                    return 1;
            }
        }

        /// <summary>The part of the rectangle that every ancestor leaves visible.</summary>
        public Rectangle ClipRect
        {
            get
            {
                Rectangle clip = Rect;
                for (UIElement ancestor = parent; ancestor != null; ancestor = ancestor.parent)
                    clip.Intersect(ancestor.Rect);
                return clip;
            }
        }

        public virtual bool Enabled
        {
            get { return enabled && (parent == null || parent.Enabled); }
            set { enabled = value; }
        }

        /// <summary>The control the element belongs to, found through the top element.</summary>
        public virtual Control Control { get { return parent == null ? null : parent.Control; } }

        /// <summary>The object the element shows (a row, a node ...), null when it shows none of its own.</summary>
        public virtual object PrimaryContext { get { return null; } }

        /// <summary>The nearest context of the given type, from this element up through its ancestors and the control.</summary>
        public object GetContext(Type type)
        {
            return GetContext(type, true);
        }

        public virtual object GetContext(Type type, bool checkParentElementContexts)
        {
            object context = PrimaryContext;
            if (context != null && (type == null || type.IsInstanceOfType(context)))
                return context;
            if (checkParentElementContexts && parent != null)
                return parent.GetContext(type, true);
            Control control = Control;
            if (control != null && type != null && type.IsInstanceOfType(control))
                return control;
            return null;
        }

        public UIElementsCollection ChildElements
        {
            get
            {
                if (childElementsCollection == null)
                    childElementsCollection = new UIElementsCollection();
                return childElementsCollection;
            }
        }

        /// <summary>Marks the children to be laid out again before they are next used.</summary>
        public void DirtyChildElements()
        {
            DirtyChildElements(true);
        }

        public virtual void DirtyChildElements(bool invalidate)
        {
            childElementsDirty = true;
            if (invalidate)
                Invalidate();
        }

        public void VerifyChildElements()
        {
            VerifyChildElements(false);
        }

        /// <summary>Lays out the children if they are marked dirty; the control's creation filter may do it instead.</summary>
        public virtual void VerifyChildElements(bool recursive)
        {
            if (childElementsDirty)
            {
                childElementsDirty = false;
                IUIElementCreationFilter filter = CreationFilter;
                if (filter == null || !filter.BeforeCreateChildElements(this))
                    PositionChildElements();
                if (filter != null)
                    filter.AfterCreateChildElements(this);
            }
            if (recursive && childElementsCollection != null)
            {
                foreach (UIElement child in childElementsCollection.ToArray())
                    child.VerifyChildElements(true);
            }
        }

        /// <summary>Builds and places the child elements; elements without children leave it empty.</summary>
        protected virtual void PositionChildElements()
        {
        }

        private IUIElementCreationFilter CreationFilter
        {
            get
            {
                UltraControlBase control = Control as UltraControlBase;
                return control == null ? null : control.CreationFilter;
            }
        }

        private IUIElementDrawFilter DrawFilter
        {
            get
            {
                UltraControlBase control = Control as UltraControlBase;
                return control == null ? null : control.DrawFilter;
            }
        }

        public UIElement GetAncestor(Type type)
        {
            for (UIElement ancestor = parent; ancestor != null; ancestor = ancestor.parent)
            {
                if (type.IsInstanceOfType(ancestor))
                    return ancestor;
            }
            return null;
        }

        public UIElement GetDescendant(Type type)
        {
            return GetDescendant(type, null);
        }

        /// <summary>The first element below this one of the given type, whose context is the given one when a context is given.</summary>
        public UIElement GetDescendant(Type type, object context)
        {
            VerifyChildElements(false);
            if (childElementsCollection == null)
                return null;
            foreach (UIElement child in childElementsCollection.ToArray())
            {
                if (type.IsInstanceOfType(child) && (context == null || Equals(child.GetContext(context.GetType()), context)))
                    return child;
                UIElement found = child.GetDescendant(type, context);
                if (found != null)
                    return found;
            }
            return null;
        }

        public UIElement ElementFromPoint(Point point)
        {
            return ElementFromPoint(point, false);
        }

        public UIElement ElementFromPoint(Point point, UIElementInputType inputType)
        {
            return ElementFromPoint(point, false);
        }

        /// <summary>The deepest element that contains the point, the later (upper) child winning where children overlap.</summary>
        public virtual UIElement ElementFromPoint(Point point, bool ignoreDisabled)
        {
            if (!Rect.Contains(point))
                return null;
            if (ignoreDisabled && !Enabled)
                return null;
            VerifyChildElements(false);
            if (childElementsCollection != null)
            {
                for (int i = childElementsCollection.Count - 1; i >= 0; i--)
                {
                    UIElement hit = childElementsCollection[i].ElementFromPoint(point, ignoreDisabled);
                    if (hit != null)
                        return hit;
                }
            }
            return this;
        }

        /// <summary>Takes out of the collection the first element of exactly the given type, for reuse.</summary>
        public static UIElement ExtractExistingElement(UIElementsCollection elements, Type type, bool remove)
        {
            if (elements == null)
                return null;
            for (int i = 0; i < elements.Count; i++)
            {
                UIElement element = elements[i];
                if (element != null && element.GetType() == type)
                {
                    if (remove)
                        elements.RemoveAt(i);
                    return element;
                }
            }
            return null;
        }

        public virtual void Invalidate()
        {
            Control control = Control;
            if (control != null && control.IsHandleCreated)
                control.Invalidate(Rect);
        }

        protected virtual void OnBeforeDraw()
        {
        }

        /// <summary>Resolves the appearance the element draws with; the default leaves it as it is.</summary>
        protected virtual void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
        }

        /// <summary>Draws the element and its children over the given area, asking the control's draw filter at each phase.</summary>
        public void DrawElement(Graphics graphics, Rectangle invalidRect)
        {
            if (!Rect.IntersectsWith(invalidRect) || Rect.Width <= 0 || Rect.Height <= 0)
                return;
            OnBeforeDraw();
            VerifyChildElements(false);

            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.AllRender;
            InitAppearance(ref appearance, ref flags);
            UIElementDrawParams drawParams = new UIElementDrawParams(this, graphics, invalidRect, appearance);

            IUIElementDrawFilter filter = DrawFilter;
            DrawPhase phases = filter == null ? DrawPhase.None : filter.GetPhasesToFilter(ref drawParams);

            if (!Filtered(filter, phases, DrawPhase.BeforeDrawElement, ref drawParams))
            {
                if (!DrawTheme(ref drawParams))
                {
                    if (!Filtered(filter, phases, DrawPhase.BeforeDrawBackColor, ref drawParams))
                        DrawBackColor(ref drawParams);
                    Filtered(filter, phases, DrawPhase.AfterDrawBackColor, ref drawParams);
                    if (!Filtered(filter, phases, DrawPhase.BeforeDrawBorders, ref drawParams))
                        DrawBorders(ref drawParams);
                    Filtered(filter, phases, DrawPhase.AfterDrawBorders, ref drawParams);
                }
                if (!Filtered(filter, phases, DrawPhase.BeforeDrawForeground, ref drawParams))
                    DrawForeground(ref drawParams);
                Filtered(filter, phases, DrawPhase.AfterDrawForeground, ref drawParams);
                if (!Filtered(filter, phases, DrawPhase.BeforeDrawChildElements, ref drawParams))
                    DrawChildElements(graphics, invalidRect);
            }
            Filtered(filter, phases, DrawPhase.AfterDrawElement, ref drawParams);
        }

        private static bool Filtered(IUIElementDrawFilter filter, DrawPhase phases, DrawPhase phase, ref UIElementDrawParams drawParams)
        {
            if (filter == null || (phases & phase) == 0)
                return false;
            drawParams.DrawPhase = phase;
            return filter.DrawElement(phase, ref drawParams);
        }

        protected virtual void DrawChildElements(Graphics graphics, Rectangle invalidRect)
        {
            if (childElementsCollection == null)
                return;
            Region oldClip = graphics.Clip;
            try
            {
                graphics.SetClip(RectInsideBorders, System.Drawing.Drawing2D.CombineMode.Intersect);
                foreach (UIElement child in childElementsCollection.ToArray())
                    child.DrawElement(graphics, invalidRect);
            }
            finally
            {
                graphics.Clip = oldClip;
                oldClip.Dispose();
            }
        }

        /// <summary>Draws with the operating system theme; returns false where the element draws itself.</summary>
        protected virtual bool DrawTheme(ref UIElementDrawParams drawParams)
        {
            return false;
        }

        protected virtual void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            drawParams.DrawBackColor(Rect);
        }

        protected virtual void DrawBorders(ref UIElementDrawParams drawParams)
        {
            drawParams.DrawBorders(BorderStyle, BorderSides, Rect);
        }

        protected virtual void DrawForeground(ref UIElementDrawParams drawParams)
        {
        }
    }

    /// <summary>The child elements of an element.</summary>
    public class UIElementsCollection : IEnumerable
    {
        private readonly List<UIElement> list = new List<UIElement>();

        public int Count { get { return list.Count; } }
        public UIElement this[int index] { get { return list[index]; } }

        public void Add(UIElement element) { list.Add(element); }
        public void Insert(int index, UIElement element) { list.Insert(index, element); }
        public bool Remove(UIElement element) { return list.Remove(element); }
        public void RemoveAt(int index) { list.RemoveAt(index); }
        public void Clear() { list.Clear(); }
        public bool Contains(UIElement element) { return list.Contains(element); }
        public int IndexOf(UIElement element) { return list.IndexOf(element); }
        public UIElement[] ToArray() { return list.ToArray(); }
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>The top element of a control: it covers the control's client area.</summary>
    public class ControlUIElementBase : UIElement
    {
        private readonly Control control;

        public ControlUIElementBase(Control control)
            : base(null)
        {
            this.control = control;
            Rect = control.ClientRectangle;
        }

        public override Control Control { get { return control; } }
        public override object PrimaryContext { get { return control; } }

        /// <summary>The control's own colours, where nothing else set them.</summary>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            if ((requestedProps & AppearancePropFlags.BackColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                appearance.BackColor = control.BackColor;
            if ((requestedProps & AppearancePropFlags.ForeColor) != 0 && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                appearance.ForeColor = control.ForeColor;
        }
    }

    /// <summary>An element that shows a line of text.</summary>
    public class TextUIElement : UIElement
    {
        private string text;
        private bool multiLine;

        public TextUIElement(UIElement parent, string text)
            : base(parent)
        {
            this.text = text;
        }

        public virtual string Text { get { return text; } set { text = value; } }
        public virtual bool MultiLine { get { return multiLine; } set { multiLine = value; } }

        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
        }

        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            drawParams.DrawText(Text, RectInsideBorders, MultiLine);
        }
    }

    /// <summary>An element that shows a picture, scaled into its rectangle when asked.</summary>
    public class ImageUIElement : UIElement
    {
        private Image image;
        private bool scaled;
        private bool maintainAspectRatio;

        public ImageUIElement(UIElement parent, Image image)
            : base(parent)
        {
            this.image = image;
        }

        public Image Image { get { return image; } set { image = value; } }
        public bool Scaled { get { return scaled; } set { scaled = value; } }
        public bool MaintainAspectRatio { get { return maintainAspectRatio; } set { maintainAspectRatio = value; } }

        /// <summary>Where the picture goes: its own size at the top left, or fitted into the rectangle when scaled.</summary>
        public Rectangle ImageRect
        {
            get
            {
                Rectangle bounds = Rect;
                if (image == null)
                    return new Rectangle(bounds.Location, Size.Empty);
                if (!scaled || bounds.Width <= 0 || bounds.Height <= 0)
                    return new Rectangle(bounds.Location, image.Size);
                if (!maintainAspectRatio)
                    return bounds;
                double ratio = Math.Min((double)bounds.Width / image.Width, (double)bounds.Height / image.Height);
                Size size = new Size((int)(image.Width * ratio), (int)(image.Height * ratio));
                return new Rectangle(bounds.X + (bounds.Width - size.Width) / 2, bounds.Y + (bounds.Height - size.Height) / 2, size.Width, size.Height);
            }
        }

        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
        }

        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            drawParams.DrawImage(image, ImageRect, true);
        }
    }

    /// <summary>The plus/minus box that opens and closes something; a click toggles it.</summary>
    public abstract class ExpansionIndicatorUIElement : UIElement
    {
        protected ExpansionIndicatorUIElement(UIElement parent)
            : base(parent)
        {
        }

        public abstract bool IsOpen { get; }

        protected abstract void Toggle();

        /// <summary>Toggles the indicator as a click on it does.</summary>
        public void PerformToggle()
        {
            Toggle();
            Invalidate();
        }

        public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Solid; } set { } }

        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            drawParams.Graphics.FillRectangle(SystemBrushes.Window, Rect);
        }

        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            Rectangle box = RectInsideBorders;
            if (box.Width < 3 || box.Height < 3)
                return;
            int midY = box.Top + box.Height / 2;
            int midX = box.Left + box.Width / 2;
            Color color = drawParams.AppearanceData.ForeColor.IsEmpty ? SystemColors.ControlText : drawParams.AppearanceData.ForeColor;
            using (Pen pen = new Pen(color))
            {
                drawParams.Graphics.DrawLine(pen, box.Left + 1, midY, box.Right - 2, midY);
                if (!IsOpen)
                    drawParams.Graphics.DrawLine(pen, midX, box.Top + 1, midX, box.Bottom - 2);
            }
        }
    }
}
