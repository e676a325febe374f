// Working replacement written from this project's callers: carries the values of an Appearance the designer code
// assigns over to the WinForms control that shows them.
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
    internal static class AppearanceHelper
    {
        /// <summary>Copies the set values of appearance onto control (colours, font, image, alignment).</summary>
        internal static void Apply(Control control, AppearanceBase appearance, Font baseFont)
        {
            if (control == null || appearance == null)
                return;
            if (appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
                control.ForeColor = appearance.ForeColor;
            if (appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
                control.BackColor = appearance.BackColor;
            if (appearance.HasPropertyBeenSet(AppearancePropFlags.FontData))
            {
                Font font = appearance.FontData.CreateFont(baseFont);
                if (font != null)
                    control.Font = font;
            }
            ButtonBase button = control as ButtonBase;
            Label label = control as Label;
            Image image = appearance.Image as Image;
            if (image != null)
            {
                if (button != null) button.Image = image;
                if (label != null) label.Image = image;
            }
            if (appearance.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) || appearance.HasPropertyBeenSet(AppearancePropFlags.TextVAlign))
            {
                ContentAlignment align = ToContentAlignment(appearance.TextHAlign, appearance.TextVAlign, HAlign.Center);
                if (button != null) button.TextAlign = align;
                if (label != null) label.TextAlign = align;
            }
            if (appearance.HasPropertyBeenSet(AppearancePropFlags.ImageHAlign) || appearance.HasPropertyBeenSet(AppearancePropFlags.ImageVAlign))
            {
                ContentAlignment align = ToContentAlignment(appearance.ImageHAlign, appearance.ImageVAlign, HAlign.Left);
                if (button != null) button.ImageAlign = align;
                if (label != null) label.ImageAlign = align;
            }
        }

        internal static ContentAlignment ToContentAlignment(HAlign h, VAlign v, HAlign defaultH)
        {
            if (h == HAlign.Default) h = defaultH;
            if (v == VAlign.Default) v = VAlign.Middle;
            int col = h == HAlign.Left ? 0 : (h == HAlign.Center ? 1 : 2);
            int row = v == VAlign.Top ? 0 : (v == VAlign.Middle ? 1 : 2);
            ContentAlignment[,] table = {
                { ContentAlignment.TopLeft, ContentAlignment.TopCenter, ContentAlignment.TopRight },
                { ContentAlignment.MiddleLeft, ContentAlignment.MiddleCenter, ContentAlignment.MiddleRight },
                { ContentAlignment.BottomLeft, ContentAlignment.BottomCenter, ContentAlignment.BottomRight } };
            return table[row, col];
        }
    }

    /// <summary>Keeps one Appearance for a control and re-applies it whenever it or one of its values changes.</summary>
    internal sealed class AppearanceHolder
    {
        private readonly Control control;
        private AppearanceBase appearance;
        private Font baseFont;

        internal AppearanceHolder(Control control)
        {
            this.control = control;
        }

        internal AppearanceBase Appearance
        {
            get
            {
                if (appearance == null)
                    Appearance = new Infragistics.Win.Appearance();
                return appearance;
            }
            set
            {
                if (appearance != null)
                    appearance.PropertyChanged -= OnChanged;
                appearance = value;
                if (appearance != null)
                    appearance.PropertyChanged += OnChanged;
                OnChanged(this, EventArgs.Empty);
            }
        }

        internal bool HasAppearance { get { return appearance != null; } }

        private void OnChanged(object sender, EventArgs e)
        {
            if (baseFont == null)
                baseFont = control.Font;
            AppearanceHelper.Apply(control, appearance, baseFont);
            control.Invalidate();
        }
    }
}
