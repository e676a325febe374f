// Working replacement, written from this project's callers: the status bar is a strip docked at the bottom of
// its form that shows the text the program sets on it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinStatusBar
{
    public class UltraStatusBar : StatusStrip
    {
        private ToolStripStatusLabel label;

        public UltraStatusBar()
        {
            label = new ToolStripStatusLabel();
            label.Spring = true;
            // The bar keeps its size when its text changes: a new text must not lay the window out again.
            label.AutoSize = false;
            label.TextAlign = ContentAlignment.MiddleLeft;
            Items.Add(label);
            SizingGrip = false;
        }

        /// <summary>The text shown in the bar.</summary>
        [Browsable(true)]
        public override string Text
        {
            get { return label == null ? base.Text : label.Text; }
            set { label.Text = value; }
        }
    }
}
