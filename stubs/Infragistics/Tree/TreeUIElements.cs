// Working replacement for the UI elements of the tree control, written from this project's callers: the tree element
// holds one element per row in view; a row holds the indentation (connector lines, plus/minus box) and the node's
// client area (check box or option button, then the selectable area with picture and text). Each element draws
// itself, so a draw filter can restyle or add to any of them.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTree
{
    /// <summary>The top element of an UltraTree: its border, back colour and the rows in view.</summary>
    public class UltraTreeUIElement : ControlUIElementBase
    {
        private readonly UltraTree tree;

        public UltraTreeUIElement(UltraTree tree)
            : base(tree)
        {
            this.tree = tree;
        }

        public UltraTree Tree { get { return tree; } }

        /// <summary>
        /// The border is always drawn solid and a value given to this setter is ignored in this
        /// stub, unlike the real tree, whose border follows the style set on the control.
        /// </summary>
        public override UIElementBorderStyle BorderStyle { get { return UIElementBorderStyle.Solid; } set { } }

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            appearance.BackColor = tree.BackColor;
            appearance.BorderColor = SystemColors.ControlDark;
            requestedProps &= ~(AppearancePropFlags.BackColor | AppearancePropFlags.BorderColor);
        }

        protected override void PositionChildElements()
        {
            tree.PositionNodeElements(this);
        }
    }

    /// <summary>The row of one node.</summary>
    public class TreeNodeUIElement : UIElement
    {
        private readonly UltraTreeNode node;

        public TreeNodeUIElement(UIElement parent, UltraTreeNode node)
            : base(parent)
        {
            this.node = node;
        }

        public UltraTreeNode Node { get { return node; } }

        public override object PrimaryContext { get { return node; } }

        protected override void PositionChildElements()
        {
            ChildElements.Clear();
            UltraTree tree = node.Control;
            if (tree == null)
                return;
            Rectangle row = Rect;
            int contentLeft = Math.Min(row.Right, tree.ContentLeft(node, row));
            PreNodeAreaUIElement pre = new PreNodeAreaUIElement(this);
            pre.Rect = new Rectangle(row.Left, row.Top, contentLeft - row.Left, row.Height);
            ChildElements.Add(pre);
            NodeClientAreaUIElement client = new NodeClientAreaUIElement(this);
            client.Rect = new Rectangle(contentLeft, row.Top, row.Right - contentLeft, row.Height);
            ChildElements.Add(client);
        }

        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
        }
    }

    /// <summary>The indentation in front of a node: its connector lines and its plus/minus box.</summary>
    public class PreNodeAreaUIElement : UIElement
    {
        public PreNodeAreaUIElement(UIElement parent)
            : base(parent)
        {
        }

        protected override void PositionChildElements()
        {
            ChildElements.Clear();
            UltraTreeNode node = (UltraTreeNode)GetContext(typeof(UltraTreeNode));
            UltraTree tree = node.Control;
            if (tree == null)
                return;
            if (tree.ShowLines && tree.NodeConnectorStyle != NodeConnectorStyle.None)
            {
                NodeConnectorUIElement lines = new NodeConnectorUIElement(this);
                lines.Rect = Rect;
                ChildElements.Add(lines);
            }
            int slot = node.Level + (tree.ShowRootLines ? 1 : 0) - 1;
            if (slot >= 0 && node.HasExpansionIndicator)
            {
                int centerX = Rect.Left + 2 + slot * UltraTree.Indent + UltraTree.Indent / 2;
                int centerY = Rect.Top + Rect.Height / 2;
                NodeExpansionIndicatorUIElement box = new NodeExpansionIndicatorUIElement(this, node);
                box.Rect = new Rectangle(centerX - 4, centerY - 4, 9, 9);
                ChildElements.Add(box);
            }
        }
    }

    /// <summary>The lines that join a node to its parent and siblings.</summary>
    public class NodeConnectorUIElement : UIElement
    {
        public NodeConnectorUIElement(UIElement parent)
            : base(parent)
        {
        }

        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            UltraTreeNode node = (UltraTreeNode)GetContext(typeof(UltraTreeNode));
            UltraTree tree = node.Control;
            if (tree == null)
                return;
            int rootOffset = tree.ShowRootLines ? 1 : 0;
            Rectangle r = Rect;
            int midY = r.Top + r.Height / 2;
            Color color = drawParams.AppearanceData.ForeColor.IsEmpty ? SystemColors.ControlDark : drawParams.AppearanceData.ForeColor;
            using (Pen pen = new Pen(color))
            {
                switch (tree.NodeConnectorStyle)
                {
                    case NodeConnectorStyle.Solid:
                        break;
                    case NodeConnectorStyle.Dashed:
                        pen.DashStyle = DashStyle.Dash;
                        break;
                    default:
                        pen.DashStyle = DashStyle.Dot;
                        break;
                }
                Graphics g = drawParams.Graphics;
                int slot = node.Level + rootOffset - 1;
                if (slot >= 0)
                {
                    int x = SlotCenter(slot);
                    bool hasAbove = node.Parent != null || node.Index > 0;
                    bool hasBelow = node.ParentCollection != null && node.Index < node.ParentCollection.Count - 1;
                    g.DrawLine(pen, x, midY, r.Right - 2, midY);
                    if (hasAbove)
                        g.DrawLine(pen, x, r.Top, x, midY);
                    if (hasBelow)
                        g.DrawLine(pen, x, midY, x, r.Bottom);
                }
                // An ancestor that has a later sibling carries a line down through this row.
                for (UltraTreeNode ancestor = node.Parent; ancestor != null; ancestor = ancestor.Parent)
                {
                    int ancestorSlot = ancestor.Level + rootOffset - 1;
                    if (ancestorSlot < 0)
                        break;
                    if (ancestor.ParentCollection != null && ancestor.Index < ancestor.ParentCollection.Count - 1)
                    {
                        int x = SlotCenter(ancestorSlot);
                        g.DrawLine(pen, x, r.Top, x, r.Bottom);
                    }
                }
            }
        }

        private int SlotCenter(int slot)
        {
            return Rect.Left + 2 + slot * UltraTree.Indent + UltraTree.Indent / 2;
        }
    }

    /// <summary>The plus/minus box of a node; a click opens or closes the node.</summary>
    public class NodeExpansionIndicatorUIElement : ExpansionIndicatorUIElement
    {
        private readonly UltraTreeNode node;

        public NodeExpansionIndicatorUIElement(UIElement parent, UltraTreeNode node)
            : base(parent)
        {
            this.node = node;
        }

        public override bool IsOpen { get { return node.Expanded; } }

        protected override void Toggle()
        {
            node.Toggle();
        }
    }

    /// <summary>The part of a node's row after its indentation.</summary>
    public class NodeClientAreaUIElement : UIElement
    {
        public NodeClientAreaUIElement(UIElement parent)
            : base(parent)
        {
        }

        protected override void PositionChildElements()
        {
            ChildElements.Clear();
            UltraTreeNode node = (UltraTreeNode)GetContext(typeof(UltraTreeNode));
            UltraTree tree = node.Control;
            if (tree == null)
                return;
            Rectangle r = Rect;
            int x = r.Left;
            int midY = r.Top + r.Height / 2;
            NodeStyle style = node.NodeStyleResolved;
            if (style == NodeStyle.CheckBox || style == NodeStyle.CheckBoxTriState)
            {
                NodeCheckBoxUIElement check = new NodeCheckBoxUIElement(this);
                check.Rect = new Rectangle(x + 1, midY - 6, 13, 13);
                ChildElements.Add(check);
                x += 17;
            }
            else if (style == NodeStyle.OptionButton)
            {
                NodeOptionButtonUIElement option = new NodeOptionButtonUIElement(this);
                option.Rect = new Rectangle(x + 1, midY - 6, 13, 13);
                ChildElements.Add(option);
                x += 17;
            }

            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags requested = AppearancePropFlags.AllRender;
            tree.ResolveNodeAppearance(node, ref appearance, ref requested);
            Image image = tree.ResolveImage(appearance.Image);
            bool reserve = node.ResolveBoolean(delegate(Override o) { return o.ReserveImageSpace; }, tree.ImageList != null);
            int imageWidth = image != null || reserve ? tree.ImageSize.Width + 3 : 0;
            int textWidth;
            Font font = appearance.CreateFont(tree.Font);
            try
            {
                textWidth = TextRenderer.MeasureText(node.Text, font != null ? font : tree.Font, Size.Empty,
                    TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine).Width + 6;
            }
            finally
            {
                if (font != null)
                    font.Dispose();
            }
            int right = tree.FullRowSelect ? r.Right : Math.Min(r.Right, x + imageWidth + textWidth);
            NodeSelectableAreaUIElement area = new NodeSelectableAreaUIElement(this, image, imageWidth, x + imageWidth + textWidth > r.Right);
            area.Rect = new Rectangle(x, r.Top, Math.Max(0, right - x), r.Height);
            ChildElements.Add(area);
        }
    }

    /// <summary>The check box of a check box node.</summary>
    public class NodeCheckBoxUIElement : UIElement
    {
        public NodeCheckBoxUIElement(UIElement parent)
            : base(parent)
        {
        }

        public CheckState CheckState
        {
            get { return ((UltraTreeNode)GetContext(typeof(UltraTreeNode))).CheckedState; }
        }

        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            CheckState state = CheckState;
            if (state == CheckState.Indeterminate)
                ControlPaint.DrawMixedCheckBox(drawParams.Graphics, Rect, ButtonState.Checked | ButtonState.Flat);
            else
                ControlPaint.DrawCheckBox(drawParams.Graphics, Rect, (state == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat);
        }
    }

    /// <summary>The option button of an option button node.</summary>
    public class NodeOptionButtonUIElement : UIElement
    {
        public NodeOptionButtonUIElement(UIElement parent)
            : base(parent)
        {
        }

        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            UltraTreeNode node = (UltraTreeNode)GetContext(typeof(UltraTreeNode));
            ControlPaint.DrawRadioButton(drawParams.Graphics, Rect,
                (node.CheckedState == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat);
        }
    }

    /// <summary>The part of a node a click selects: its picture and its text.</summary>
    public class NodeSelectableAreaUIElement : UIElement
    {
        private readonly Image image;
        private readonly int imageWidth;
        private readonly bool textCut;

        public NodeSelectableAreaUIElement(UIElement parent, Image image, int imageWidth, bool textCut)
            : base(parent)
        {
            this.image = image;
            this.imageWidth = imageWidth;
            this.textCut = textCut;
        }

        protected override void PositionChildElements()
        {
            ChildElements.Clear();
            UltraTreeNode node = (UltraTreeNode)GetContext(typeof(UltraTreeNode));
            Rectangle r = Rect;
            if (image != null)
            {
                UltraTree tree = node.Control;
                Size size = tree != null ? tree.ImageSize : image.Size;
                ImageUIElement picture = new ImageUIElement(this, image);
                picture.Scaled = true;
                picture.Rect = new Rectangle(r.Left + 1, r.Top + (r.Height - size.Height) / 2, size.Width, size.Height);
                ChildElements.Add(picture);
            }
            NodeTextUIElement text = new NodeTextUIElement(this, node, textCut);
            text.Rect = new Rectangle(r.Left + imageWidth, r.Top + 1, Math.Max(0, r.Width - imageWidth), r.Height - 2);
            ChildElements.Add(text);
        }

        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
        }
    }

    /// <summary>The text of a node, drawn with the node's resolved appearance (selection, active, expanded, plain).</summary>
    public class NodeTextUIElement : TextUIElement
    {
        private readonly UltraTreeNode node;
        private readonly bool textCut;

        public NodeTextUIElement(UIElement parent, UltraTreeNode node, bool textCut)
            : base(parent, node.Text)
        {
            this.node = node;
            this.textCut = textCut;
        }

        /// <summary>Whether the row is too narrow for the whole text.</summary>
        public bool IsTextCut { get { return textCut; } }

        public override string Text { get { return node.Text; } set { node.Text = value; } }

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            UltraTree tree = node.Control;
            if (tree != null)
                tree.ResolveNodeAppearance(node, ref appearance, ref requestedProps);
        }

        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            drawParams.DrawBackColor(Rect);
        }

        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            Rectangle r = Rect;
            drawParams.DrawText(Text, new Rectangle(r.Left + 2, r.Top, Math.Max(0, r.Width - 3), r.Height), false);
            UltraTree tree = node.Control;
            if (tree != null && tree.ActiveNode == node && tree.ContainsFocus)
                ControlPaint.DrawFocusRectangle(drawParams.Graphics, r);
        }
    }
}
