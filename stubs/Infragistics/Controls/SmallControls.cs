// Working replacement written from this project's callers: the formatted link label, the tab control, the progress
// bar, the month view with its calendar look, and the mask mode enum.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinMaskedEdit
{
    /// <summary>Which characters of a masked value are included: raw data only, with literals, with prompts.</summary>
    public enum MaskMode { Raw, IncludeLiterals, IncludePromptChars, IncludeBoth }
}

namespace Infragistics.Win.UltraWinProgressBar
{
    /// <summary>A progress bar.</summary>
    public class UltraProgressBar : ProgressBar
    {
    }
}

namespace Infragistics.Win.FormattedLinkLabel
{
    public class LinkClickedEventArgs : EventArgs
    {
        private readonly string linkRef;
        private bool openLink = true;

        public LinkClickedEventArgs(string linkRef)
        {
            this.linkRef = linkRef;
        }

        /// <summary>The address of the clicked link.</summary>
        public string LinkRef { get { return linkRef; } }

        /// <summary>Whether the label opens the address after the event; a handler sets false to do it itself.</summary>
        public bool OpenLink { get { return openLink; } set { openLink = value; } }
    }

    public delegate void LinkClickedEventHandler(object sender, LinkClickedEventArgs e);

    /// <summary>
    /// A label that shows simple markup: &lt;b&gt;, &lt;i&gt;, &lt;u&gt;, &lt;br&gt;, &lt;font size color&gt;, &lt;a href&gt; links and the text of
    /// &lt;img&gt;; the text wraps to the label's width.
    /// </summary>
    public class UltraFormattedLinkLabel : Control
    {
        private readonly AppearanceHolder appearance;
        private string value = string.Empty;
        private readonly List<Run> layout = new List<Run>();
        private bool layoutValid;

        public event LinkClickedEventHandler LinkClicked;

        public UltraFormattedLinkLabel()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            appearance = new AppearanceHolder(this);
        }

        public AppearanceBase Appearance
        {
            get { return appearance.Appearance; }
            set { appearance.Appearance = value; }
        }

        /// <summary>The markup shown.</summary>
        public object Value
        {
            get { return value; }
            set
            {
                this.value = value == null ? string.Empty : value.ToString();
                layoutValid = false;
                Invalidate();
            }
        }

        private sealed class Run
        {
            internal string Text;
            internal Font Font;
            internal Color Color;
            internal string Link;
            internal Rectangle Bounds;
            internal bool LineBreak;
        }

        private sealed class Style
        {
            internal FontStyle FontStyle;
            internal float Size;
            internal Color Color;
            internal string Link;
            internal string Tag;
            internal Style Copy(string tag)
            {
                Style s = (Style)MemberwiseClone();
                s.Tag = tag;
                return s;
            }
        }

        private static readonly Regex Markup = new Regex(@"<(/?)([a-zA-Z]+)([^>]*)>|([^<]+)", RegexOptions.Singleline);
        private static readonly Regex Attribute = new Regex(@"([a-zA-Z]+)\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))");

        private static string Decode(string text)
        {
            return System.Net.WebUtility.HtmlDecode(text.Replace("&nbsp;", "\u00a0"));
        }

        private static Dictionary<string, string> Attributes(string text)
        {
            Dictionary<string, string> result = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match m in Attribute.Matches(text))
                result[m.Groups[1].Value] = m.Groups[2].Success ? m.Groups[2].Value : m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value;
            return result;
        }

        /// <summary>Splits the markup into styled words and lays them out in lines within the client width.</summary>
        private void Layout(Graphics g)
        {
            foreach (Run run in layout)
                if (run.Font != null && run.Font != Font)
                    run.Font.Dispose();
            layout.Clear();
            Stack<Style> styles = new Stack<Style>();
            Style baseStyle = new Style();
            baseStyle.FontStyle = Font.Style;
            baseStyle.Size = Font.Size;
            baseStyle.Color = ForeColor;
            styles.Push(baseStyle);
            List<Run> pieces = new List<Run>();
            foreach (Match m in Markup.Matches(value ?? string.Empty))
            {
                Style current = styles.Peek();
                if (m.Groups[4].Success)
                {
                    string text = Regex.Replace(m.Groups[4].Value, @"\s+", " ");
                    foreach (string word in Regex.Split(Decode(text), @"(?<= )"))
                        if (word.Length > 0)
                            pieces.Add(MakeRun(word, current));
                    continue;
                }
                bool closing = m.Groups[1].Value == "/";
                string tag = m.Groups[2].Value.ToLowerInvariant();
                if (tag == "br" || tag == "p")
                {
                    Run br = new Run();
                    br.LineBreak = true;
                    pieces.Add(br);
                    continue;
                }
                // An img tag gives only its text or alt attribute in brackets and draws no picture
                // in this stub. Infragistics UltraFormattedLinkLabel loads and draws the image
                // itself.
                if (tag == "img")
                {
                    Dictionary<string, string> attrs = Attributes(m.Groups[3].Value);
                    string alt;
                    if (attrs.TryGetValue("text", out alt) || attrs.TryGetValue("alt", out alt))
                        pieces.Add(MakeRun("[" + alt + "] ", current));
                    continue;
                }
                if (closing)
                {
                    if (styles.Count > 1 && styles.Peek().Tag == tag)
                        styles.Pop();
                    continue;
                }
                Style next = current.Copy(tag);
                Dictionary<string, string> attributes = Attributes(m.Groups[3].Value);
                switch (tag)
                {
                    case "b": next.FontStyle |= FontStyle.Bold; break;
                    case "i": next.FontStyle |= FontStyle.Italic; break;
                    case "u": next.FontStyle |= FontStyle.Underline; break;
                    case "a":
                        string href;
                        next.Link = attributes.TryGetValue("href", out href) ? href : string.Empty;
                        next.FontStyle |= FontStyle.Underline;
                        next.Color = Color.Blue;
                        break;
                    case "font":
                        string size, color;
                        float points;
                        if (attributes.TryGetValue("size", out size) && float.TryParse(size, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out points))
                            next.Size = 6f + points * 2f;
                        if (attributes.TryGetValue("color", out color))
                        {
                            try { next.Color = ColorTranslator.FromHtml(color); }
                            catch (Exception) { }
                        }
                        break;
                    default:
                        continue;
                }
                styles.Push(next);
            }

            int x = Padding.Left, y = Padding.Top, lineHeight = Font.Height;
            int width = Math.Max(20, ClientSize.Width - Padding.Horizontal);
            List<Run> line = new List<Run>();
            Action endLine = delegate
            {
                foreach (Run r in line)
                    r.Bounds.Y = y + lineHeight - r.Bounds.Height;
                y += lineHeight;
                x = Padding.Left;
                lineHeight = Font.Height;
                line.Clear();
            };
            foreach (Run run in pieces)
            {
                if (run.LineBreak)
                {
                    endLine();
                    continue;
                }
                Size size = TextRenderer.MeasureText(g, run.Text, run.Font, new Size(int.MaxValue, int.MaxValue), TextFormatFlags.NoPadding);
                if (x + size.Width > Padding.Left + width && line.Count > 0)
                    endLine();
                run.Bounds = new Rectangle(x, y, size.Width, size.Height);
                lineHeight = Math.Max(lineHeight, size.Height);
                x += size.Width;
                line.Add(run);
                layout.Add(run);
            }
            endLine();
            layoutValid = true;
        }

        private Run MakeRun(string text, Style style)
        {
            Run run = new Run();
            run.Text = text;
            run.Color = style.Color;
            run.Link = style.Link;
            run.Font = style.FontStyle == Font.Style && style.Size == Font.Size ? Font : new Font(Font.FontFamily, style.Size, style.FontStyle);
            return run;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!layoutValid)
                Layout(e.Graphics);
            foreach (Run run in layout)
                TextRenderer.DrawText(e.Graphics, run.Text, run.Font, run.Bounds.Location, Enabled ? run.Color : SystemColors.GrayText, TextFormatFlags.NoPadding);
            base.OnPaint(e);
        }

        private Run LinkAt(Point point)
        {
            foreach (Run run in layout)
                if (run.Link != null && run.Bounds.Contains(point))
                    return run;
            return null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cursor = LinkAt(e.Location) != null ? Cursors.Hand : Cursors.Default;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            Run run = e.Button == MouseButtons.Left ? LinkAt(e.Location) : null;
            if (run != null)
                OnLinkClicked(new LinkClickedEventArgs(run.Link));
        }

        protected virtual void OnLinkClicked(LinkClickedEventArgs e)
        {
            if (LinkClicked != null)
                LinkClicked(this, e);
            if (e.OpenLink && !string.IsNullOrEmpty(e.LinkRef))
            {
                try { System.Diagnostics.Process.Start(e.LinkRef); }
                catch (Exception) { }
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            layoutValid = false;
            base.OnSizeChanged(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            layoutValid = false;
            base.OnFontChanged(e);
        }

        protected override void OnForeColorChanged(EventArgs e)
        {
            layoutValid = false;
            base.OnForeColorChanged(e);
        }
    }
}

namespace Infragistics.Win.UltraWinTabs
{
    /// <summary>Draws the row of tab headers of a tab control.</summary>
    public static class TabHeaderPainter
    {
        public static void DrawTab(Graphics g, Rectangle bounds, string text, Font font, bool selected, bool enabled)
        {
            using (Brush back = new SolidBrush(selected ? SystemColors.Window : SystemColors.Control))
                g.FillRectangle(back, bounds);
            g.DrawLine(SystemPens.ControlDark, bounds.Left, bounds.Bottom, bounds.Left, bounds.Top);
            g.DrawLine(SystemPens.ControlDark, bounds.Left, bounds.Top, bounds.Right, bounds.Top);
            g.DrawLine(SystemPens.ControlDark, bounds.Right, bounds.Top, bounds.Right, bounds.Bottom);
            if (!selected)
                g.DrawLine(SystemPens.ControlDark, bounds.Left, bounds.Bottom, bounds.Right, bounds.Bottom);
            TextRenderer.DrawText(g, text ?? string.Empty, font, bounds, enabled ? SystemColors.ControlText : SystemColors.GrayText,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
        }
    }
}

namespace Infragistics.Win.UltraWinTabControl
{
    /// <summary>One tab: its header text and the page shown while it is selected.</summary>
    public class UltraTab
    {
        private string key;
        private string text;
        private UltraTabPageControl tabPage;
        internal UltraTabControl Control;

        public string Key { get { return key; } set { key = value; } }
        public string Text { get { return text; } set { text = value; if (Control != null) Control.Invalidate(); } }

        public UltraTabPageControl TabPage
        {
            get { return tabPage; }
            set
            {
                tabPage = value;
                if (tabPage != null)
                    tabPage.Tab = this;
            }
        }
    }

    public class UltraTabsCollection : System.Collections.IEnumerable
    {
        private readonly List<UltraTab> tabs = new List<UltraTab>();
        private readonly UltraTabControl owner;

        internal UltraTabsCollection(UltraTabControl owner) { this.owner = owner; }

        public int Count { get { return tabs.Count; } }
        public UltraTab this[int index] { get { return tabs[index]; } }

        public void AddRange(UltraTab[] newTabs)
        {
            foreach (UltraTab tab in newTabs)
            {
                tab.Control = owner;
                tabs.Add(tab);
            }
            owner.OnTabsChanged();
        }

        internal int IndexOf(UltraTab tab) { return tabs.IndexOf(tab); }
        public System.Collections.IEnumerator GetEnumerator() { return tabs.GetEnumerator(); }
    }

    /// <summary>The page of one tab.</summary>
    public class UltraTabPageControl : Panel
    {
        internal UltraTab Tab;
    }

    /// <summary>The page whose controls every tab shows.</summary>
    public class UltraTabSharedControlsPage : Panel
    {
    }

    /// <summary>A row of tabs above the page of the selected tab.</summary>
    public class UltraTabControl : Control, ISupportInitialize
    {
        private const int TabPadding = 16;
        private readonly UltraTabsCollection tabs;
        private UltraTabSharedControlsPage sharedControlsPage;
        private int selectedIndex = -1;
        private readonly List<Control> sharedControls = new List<Control>();

        public event EventHandler SelectedTabChanged;

        public UltraTabControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.Selectable, true);
            tabs = new UltraTabsCollection(this);
        }

        public UltraTabsCollection Tabs { get { return tabs; } }

        public UltraTabSharedControlsPage SharedControlsPage
        {
            get { return sharedControlsPage; }
            set { sharedControlsPage = value; LayoutPages(); }
        }

        [Browsable(false)]
        public UltraTab SelectedTab
        {
            get { return selectedIndex >= 0 && selectedIndex < tabs.Count ? tabs[selectedIndex] : null; }
            set { Select(value == null ? -1 : tabs.IndexOf(value)); }
        }

        private int HeaderHeight { get { return Font.Height + 8; } }

        public override Rectangle DisplayRectangle
        {
            get { return new Rectangle(2, HeaderHeight + 1, Math.Max(0, ClientSize.Width - 4), Math.Max(0, ClientSize.Height - HeaderHeight - 3)); }
        }

        internal void OnTabsChanged()
        {
            if (selectedIndex < 0 && tabs.Count > 0)
                selectedIndex = 0;
            LayoutPages();
            Invalidate();
        }

        private void Select(int index)
        {
            if (index == selectedIndex || index >= tabs.Count)
                return;
            selectedIndex = index;
            LayoutPages();
            Invalidate();
            if (SelectedTabChanged != null)
                SelectedTabChanged(this, EventArgs.Empty);
        }

        private void LayoutPages()
        {
            Rectangle display = DisplayRectangle;
            for (int i = 0; i < tabs.Count; i++)
            {
                UltraTabPageControl page = tabs[i].TabPage;
                if (page == null)
                    continue;
                if (page.Parent != this)
                    Controls.Add(page);
                page.Bounds = display;
                page.Visible = i == selectedIndex;
                if (i == selectedIndex)
                    page.BringToFront();
            }
            if (sharedControlsPage != null)
            {
                // The shared controls move to whichever page is selected.
                foreach (Control control in sharedControlsPage.Controls)
                    if (!sharedControls.Contains(control))
                        sharedControls.Add(control);
                UltraTab selected = SelectedTab;
                if (selected != null && selected.TabPage != null)
                    foreach (Control control in sharedControls)
                        if (control.Parent != selected.TabPage)
                            selected.TabPage.Controls.Add(control);
                sharedControlsPage.Visible = false;
            }
        }

        private Rectangle TabBounds(Graphics g, int index)
        {
            int x = 2;
            for (int i = 0; i < tabs.Count; i++)
            {
                int width = TextRenderer.MeasureText(g, tabs[i].Text ?? string.Empty, Font).Width + TabPadding;
                if (i == index)
                    return new Rectangle(x, 2, width, HeaderHeight - 2);
                x += width;
            }
            return Rectangle.Empty;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            Rectangle display = DisplayRectangle;
            g.DrawRectangle(SystemPens.ControlDark, display.Left - 1, display.Top - 1, display.Width + 1, display.Height + 1);
            for (int i = 0; i < tabs.Count; i++)
                Infragistics.Win.UltraWinTabs.TabHeaderPainter.DrawTab(g, TabBounds(g, i), tabs[i].Text, Font, i == selectedIndex, Enabled);
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            using (Graphics g = CreateGraphics())
            {
                for (int i = 0; i < tabs.Count; i++)
                {
                    if (TabBounds(g, i).Contains(e.Location))
                    {
                        Select(i);
                        Focus();
                        break;
                    }
                }
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (tabs.Count == 0)
                return;
            if (e.Control && e.KeyCode == Keys.Tab)
            {
                int step = e.Shift ? tabs.Count - 1 : 1;
                Select((Math.Max(0, selectedIndex) + step) % tabs.Count);
                e.Handled = true;
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutPages();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            LayoutPages();
        }
    }
}
