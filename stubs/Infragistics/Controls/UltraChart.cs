// Working replacement written from this project's callers: a chart control that draws the rows and columns of its
// data source as a line chart or a column chart, with titles, axes, legend, zoom/scroll bars, highlight and printing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.Win.UltraWinChart
{
    public class UltraChart : Control, ISupportInitialize
    {
        private const int ScrollBarSize = 10;

        private ChartType chartType = ChartType.LineChart;
        private object dataSource;
        private string emptyChartText = "No data";
        private readonly AxisAppearance axis = new AxisAppearance();
        private readonly ColorAppearance colorModel = new ColorAppearance();
        private readonly DataAppearance data = new DataAppearance();
        private readonly EffectsAppearance effects = new EffectsAppearance();
        private readonly LegendAppearance legend = new LegendAppearance();
        private LineChartAppearance lineChart = new LineChartAppearance();
        private readonly TitleAppearance titleTop = new TitleAppearance();
        private readonly TitleAppearance titleLeft = new TitleAppearance();
        private readonly TitleAppearance titleBottom = new TitleAppearance();
        private readonly TooltipsAppearance tooltips = new TooltipsAppearance();

        private ChartModel model;
        private Layout lastLayout;
        private HitItem highlighted;
        private ToolTip toolTip;
        private ScrollScaleAppearance dragging;
        private Point dragStart;
        private double dragStartScroll;

        public event ChartScrollScaleEventHandler Scaling;
        public event ChartScrollScaleEventHandler Scrolling;

        public UltraChart()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.White;
            data.Changed += delegate { model = null; Invalidate(); };
            data.ResetSource += delegate { DataSource = null; };
            axis.X.ScrollScale.Changed += delegate { Invalidate(); };
            axis.Y.ScrollScale.Changed += delegate { Invalidate(); };
        }

        public ChartType ChartType { get { return chartType; } set { chartType = value; model = null; Invalidate(); } }

        /// <summary>A DataTable, DataView or list of rows to chart.</summary>
        public object DataSource { get { return dataSource; } set { dataSource = value; model = null; Invalidate(); } }

        public string EmptyChartText { get { return emptyChartText; } set { emptyChartText = value; Invalidate(); } }
        public AxisAppearance Axis { get { return axis; } }
        public ColorAppearance ColorModel { get { return colorModel; } }
        public DataAppearance Data { get { return data; } }
        public EffectsAppearance Effects { get { return effects; } }
        public LegendAppearance Legend { get { return legend; } }
        public LineChartAppearance LineChart { get { return lineChart; } set { lineChart = value ?? new LineChartAppearance(); } }
        public TitleAppearance TitleTop { get { return titleTop; } }
        public TitleAppearance TitleLeft { get { return titleLeft; } }
        public TitleAppearance TitleBottom { get { return titleBottom; } }
        public TooltipsAppearance Tooltips { get { return tooltips; } }

        /// <summary>Reads the data source again and redraws.</summary>
        public void DataBind()
        {
            model = null;
            Invalidate();
        }

        /// <summary>A new print document that prints the chart on one page.</summary>
        [Browsable(false)]
        public PrintDocument PrintDocument
        {
            get
            {
                PrintDocument doc = new PrintDocument();
                doc.PrintPage += OnPrintPage;
                return doc;
            }
        }

        /// <summary>Prints the chart with the given printer and page settings.</summary>
        public void PrintChart(PrinterSettings printerSettings, PageSettings pageSettings)
        {
            using (PrintDocument doc = PrintDocument)
            {
                if (printerSettings != null)
                    doc.PrinterSettings = printerSettings;
                if (pageSettings != null)
                    doc.DefaultPageSettings = pageSettings;
                doc.Print();
            }
        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle bounds = e.MarginBounds;
            // Keep the chart's own proportions on the page.
            if (Width > 0 && Height > 0)
            {
                double ratio = Math.Min((double)bounds.Width / Width, (double)bounds.Height / Height);
                bounds = new Rectangle(bounds.Left, bounds.Top, (int)(Width * ratio), (int)(Height * ratio));
            }
            DrawChart(e.Graphics, bounds, false);
            e.HasMorePages = false;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            model = null;
            Invalidate();
        }

        protected virtual void OnScaling(ChartScrollScaleEventArgs e)
        {
            if (Scaling != null)
                Scaling(this, e);
        }

        protected virtual void OnScrolling(ChartScrollScaleEventArgs e)
        {
            if (Scrolling != null)
                Scrolling(this, e);
        }

        #region data

        private sealed class Series
        {
            internal string Name;
            internal double?[] Values;
        }

        private sealed class ChartModel
        {
            internal readonly List<object> Categories = new List<object>();
            internal readonly List<Series> Series = new List<Series>();
            internal double Min = double.MaxValue;
            internal double Max = double.MinValue;
        }

        private ChartModel Model
        {
            get
            {
                if (model == null)
                    model = BuildModel();
                return model;
            }
        }

        private static double? ToDouble(object value)
        {
            if (value == null || value is DBNull)
                return null;
            if (value is DateTime)
                return null;
            try
            {
                return Convert.ToDouble(value, CultureInfo.CurrentCulture);
            }
            catch (FormatException) { return null; }
            catch (InvalidCastException) { return null; }
        }

        private ChartModel BuildModel()
        {
            ChartModel result = new ChartModel();
            DataTable table = dataSource as DataTable;
            DataView view = dataSource as DataView;
            if (view == null && table != null)
                view = table.DefaultView;
            if (view == null && dataSource is DataSet && ((DataSet)dataSource).Tables.Count > 0)
                view = ((DataSet)dataSource).Tables[0].DefaultView;

            List<string> columnNames = new List<string>();
            List<object[]> rows = new List<object[]>();
            if (view != null)
            {
                foreach (DataColumn column in view.Table.Columns)
                    columnNames.Add(string.IsNullOrEmpty(column.Caption) ? column.ColumnName : column.Caption);
                foreach (DataRowView row in view)
                    rows.Add(row.Row.ItemArray);
            }
            else if (dataSource is IEnumerable)
            {
                foreach (object item in (IEnumerable)dataSource)
                {
                    if (item is object[])
                        rows.Add((object[])item);
                    else if (item is IList)
                    {
                        IList list = (IList)item;
                        object[] values = new object[list.Count];
                        list.CopyTo(values, 0);
                        rows.Add(values);
                    }
                    else
                        rows.Add(new object[] { item });
                }
                int width = 0;
                foreach (object[] row in rows)
                    width = Math.Max(width, row.Length);
                for (int i = 0; i < width; i++)
                    columnNames.Add("Column " + i);
            }
            if (rows.Count == 0 || columnNames.Count == 0)
                return result;

            int labelColumn = data.RowLabelsColumn >= 0 && data.RowLabelsColumn < columnNames.Count ? data.RowLabelsColumn : -1;
            List<int> valueColumns = new List<int>();
            for (int c = 0; c < columnNames.Count; c++)
            {
                if (c == labelColumn)
                    continue;
                bool numeric = false;
                foreach (object[] row in rows)
                {
                    if (c < row.Length && ToDouble(row[c]).HasValue)
                    {
                        numeric = true;
                        break;
                    }
                }
                if (numeric)
                    valueColumns.Add(c);
            }

            // A line chart draws one line per row, and per column when rows and columns are swapped; a column chart
            // draws one group per row with one column per data column, and the other way round when swapped.
            bool seriesAreColumns = chartType == ChartType.ColumnChart ? !data.SwapRowsAndColumns : data.SwapRowsAndColumns;
            if (seriesAreColumns)
            {
                for (int r = 0; r < rows.Count; r++)
                    result.Categories.Add(labelColumn >= 0 && labelColumn < rows[r].Length ? rows[r][labelColumn] : (object)(r + 1));
                foreach (int c in valueColumns)
                {
                    Series series = new Series();
                    series.Name = columnNames[c];
                    series.Values = new double?[rows.Count];
                    for (int r = 0; r < rows.Count; r++)
                        series.Values[r] = c < rows[r].Length ? ToDouble(rows[r][c]) : null;
                    result.Series.Add(series);
                }
            }
            else
            {
                foreach (int c in valueColumns)
                    result.Categories.Add(columnNames[c]);
                for (int r = 0; r < rows.Count; r++)
                {
                    Series series = new Series();
                    object label = labelColumn >= 0 && labelColumn < rows[r].Length ? rows[r][labelColumn] : null;
                    series.Name = label != null ? FormatValue(label, null) : "Row " + (r + 1);
                    series.Values = new double?[valueColumns.Count];
                    for (int i = 0; i < valueColumns.Count; i++)
                        series.Values[i] = valueColumns[i] < rows[r].Length ? ToDouble(rows[r][valueColumns[i]]) : null;
                    result.Series.Add(series);
                }
            }
            foreach (Series series in result.Series)
            {
                foreach (double? value in series.Values)
                {
                    if (!value.HasValue)
                        continue;
                    result.Min = Math.Min(result.Min, value.Value);
                    result.Max = Math.Max(result.Max, value.Value);
                }
            }
            return result;
        }

        #endregion

        #region labels

        private static readonly Regex Token = new Regex("<([A-Za-z_0-9]+)(?::([^>]*))?>");

        private static string FormatValue(object value, string format)
        {
            if (value == null || value is DBNull)
                return string.Empty;
            IFormattable formattable = value as IFormattable;
            if (!string.IsNullOrEmpty(format) && formattable != null)
            {
                try { return formattable.ToString(format, CultureInfo.CurrentCulture); }
                catch (FormatException) { }
            }
            if (value is DateTime)
                return ((DateTime)value).ToString("d", CultureInfo.CurrentCulture);
            if (value is double || value is float || value is decimal)
                return Convert.ToDouble(value, CultureInfo.CurrentCulture).ToString("0.##", CultureInfo.CurrentCulture);
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Applies a label format: each &lt;NAME&gt; or &lt;NAME:format&gt; is replaced by the value, formatted with the given
        /// .NET format; the text around them is kept. An empty format shows the value itself.
        /// </summary>
        private static string FormatLabel(string pattern, object value)
        {
            if (string.IsNullOrEmpty(pattern))
                return FormatValue(value, null);
            if (!Token.IsMatch(pattern))
                return FormatValue(value, pattern);
            return Token.Replace(pattern, delegate (Match m) { return FormatValue(value, m.Groups[2].Success ? m.Groups[2].Value : null); });
        }

        private string XLabel(object category)
        {
            AxisLabelsAppearance labels = axis.X.Labels;
            string pattern = !string.IsNullOrEmpty(labels.ItemFormatString) ? labels.ItemFormatString : labels.SeriesLabels.FormatString;
            if (lineChart.TreatDateTimeAsString && category is DateTime && string.IsNullOrEmpty(pattern))
                return category.ToString();
            return FormatLabel(pattern, category);
        }

        private string YLabel(double value)
        {
            return FormatLabel(axis.Y.Labels.ItemFormatString, value);
        }

        #endregion

        #region layout and drawing

        private sealed class Layout
        {
            internal Rectangle Plot;
            internal Rectangle XBar;
            internal Rectangle YBar;
            internal int First;
            internal int Count;
            internal double YMin;
            internal double YMax;
            internal readonly List<HitItem> Items = new List<HitItem>();
        }

        private sealed class HitItem
        {
            internal Rectangle Bounds;
            internal string Text;
            internal bool IsColumn;
        }

        private static double NiceStep(double range, int wanted)
        {
            if (range <= 0)
                return 1;
            double raw = range / Math.Max(1, wanted);
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double normalized = raw / magnitude;
            double nice = normalized <= 1 ? 1 : normalized <= 2 ? 2 : normalized <= 5 ? 5 : 10;
            return nice * magnitude;
        }

        private Font AxisFont(AxisLabelsAppearance labels)
        {
            return labels.Font ?? Font;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            DrawChart(e.Graphics, ClientRectangle, true);
            base.OnPaint(e);
        }

        private void DrawChart(Graphics g, Rectangle bounds, bool interactive)
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Brush back = new SolidBrush(BackColor))
                g.FillRectangle(back, bounds);
            Rectangle area = Rectangle.Inflate(bounds, -4, -4);

            area = DrawTitle(g, titleTop, area, DockStyle.Top);
            area = DrawTitle(g, titleBottom, area, DockStyle.Bottom);
            area = DrawTitle(g, titleLeft, area, DockStyle.Left);

            ChartModel m = Model;
            if (m.Series.Count == 0 || m.Categories.Count == 0)
            {
                TextRenderer.DrawText(g, emptyChartText ?? string.Empty, Font, area, ForeColor,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak);
                lastLayout = null;
                return;
            }

            if (legend.Visible)
                area = DrawLegend(g, m, area);

            Layout layout = new Layout();
            Font xFont = AxisFont(axis.X.Labels);
            Font yFont = AxisFont(axis.Y.Labels);

            // Visible window of categories (X zoom/scroll).
            int n = m.Categories.Count;
            double xScale = axis.X.ScrollScale.Scale;
            layout.Count = Math.Max(1, (int)Math.Ceiling(n * xScale));
            layout.First = (int)Math.Round((n - layout.Count) * axis.X.ScrollScale.Scroll);

            // Y range, then the visible part of it (Y zoom/scroll).
            double yMin, yMax;
            if (axis.Y.RangeType == AxisRangeType.Custom && axis.Y.RangeMax > axis.Y.RangeMin)
            {
                yMin = axis.Y.RangeMin;
                yMax = axis.Y.RangeMax;
            }
            else
            {
                yMin = Math.Min(0, m.Min);
                yMax = Math.Max(m.Max, yMin + 1);
                double step = NiceStep(yMax - yMin, 5);
                yMin = Math.Floor(yMin / step) * step;
                yMax = Math.Ceiling(yMax / step) * step;
            }
            double yScale = axis.Y.ScrollScale.Scale;
            double span = (yMax - yMin) * yScale;
            // Scroll 0 shows the top of the range, as a scroll bar at the top does.
            double visibleMin = yMin + (yMax - yMin - span) * (1 - axis.Y.ScrollScale.Scroll);
            layout.YMin = visibleMin;
            layout.YMax = visibleMin + span;

            double yStep = axis.Y.TickmarkStyle == AxisTickStyle.DataInterval && axis.Y.TickmarkInterval > 0
                && span / axis.Y.TickmarkInterval <= 40 ? axis.Y.TickmarkInterval : NiceStep(span, 6);

            int yLabelWidth = 0;
            for (double v = Math.Ceiling(layout.YMin / yStep) * yStep; v <= layout.YMax + yStep / 1000; v += yStep)
                yLabelWidth = Math.Max(yLabelWidth, TextRenderer.MeasureText(YLabel(v), yFont).Width);
            int xLabelHeight = axis.X.Labels.Visible ? TextRenderer.MeasureText("Xg", xFont).Height + 4 : 0;

            Rectangle plot = new Rectangle(area.Left + yLabelWidth + 6, area.Top + 6,
                area.Width - yLabelWidth - 10, area.Height - xLabelHeight - 10);
            if (axis.X.ScrollScale.Visible && interactive)
            {
                plot.Height -= ScrollBarSize + 2;
                layout.XBar = new Rectangle(plot.Left, area.Bottom - ScrollBarSize, plot.Width, ScrollBarSize);
            }
            if (axis.Y.ScrollScale.Visible && interactive)
            {
                plot.Width -= ScrollBarSize + 2;
                layout.YBar = new Rectangle(area.Right - ScrollBarSize, plot.Top, ScrollBarSize, plot.Height);
            }
            if (plot.Width < 10 || plot.Height < 10)
                return;
            layout.Plot = plot;

            Color plotBack = axis.PE.ElementType != PaintElementType.None && !axis.PE.Fill.IsEmpty ? axis.PE.Fill : axis.BackColor;
            if (!plotBack.IsEmpty)
                using (Brush brush = new SolidBrush(plotBack))
                    g.FillRectangle(brush, plot);

            Func<double, float> yToPixel = delegate (double v)
            {
                return (float)(plot.Bottom - (v - layout.YMin) / (layout.YMax - layout.YMin) * plot.Height);
            };

            // Y grid and labels.
            using (Pen grid = new Pen(Color.FromArgb(60, Color.Gray)))
            {
                for (double v = Math.Ceiling(layout.YMin / yStep) * yStep; v <= layout.YMax + yStep / 1000; v += yStep)
                {
                    float y = yToPixel(v);
                    g.DrawLine(grid, plot.Left, y, plot.Right, y);
                    if (axis.Y.Labels.Visible)
                    {
                        string text = YLabel(v);
                        Size size = TextRenderer.MeasureText(text, yFont);
                        TextRenderer.DrawText(g, text, yFont, new Point(plot.Left - size.Width - 4, (int)y - size.Height / 2), axis.Y.Labels.FontColor);
                    }
                }
            }

            // X labels: with dates, one label per tick interval (days, weeks or months); otherwise as many as fit.
            float slot = (float)plot.Width / layout.Count;
            DateTime lastLabelled = DateTime.MinValue;
            int lastLabelRight = int.MinValue;
            for (int i = 0; i < layout.Count; i++)
            {
                int index = layout.First + i;
                if (index >= n)
                    break;
                object category = m.Categories[index];
                float center = plot.Left + slot * (i + 0.5f);
                bool show = true;
                if (category is DateTime && axis.X.TickmarkStyle == AxisTickStyle.DataInterval && axis.X.TickmarkInterval > 0)
                {
                    DateTime date = (DateTime)category;
                    if (lastLabelled != DateTime.MinValue)
                    {
                        int interval = (int)Math.Max(1, axis.X.TickmarkInterval);
                        DateTime next = axis.X.TickmarkIntervalType == AxisIntervalType.Months ? lastLabelled.AddMonths(interval)
                            : axis.X.TickmarkIntervalType == AxisIntervalType.Weeks ? lastLabelled.AddDays(7 * interval)
                            : lastLabelled.AddDays(interval);
                        show = date >= next;
                    }
                    if (show)
                        lastLabelled = date;
                }
                string text = XLabel(category);
                Size size = TextRenderer.MeasureText(text, xFont);
                int left = (int)(center - size.Width / 2f);
                if (show && left > lastLabelRight + 4 && axis.X.Labels.Visible)
                {
                    TextRenderer.DrawText(g, text, xFont, new Point(left, plot.Bottom + 3), axis.X.Labels.FontColor);
                    lastLabelRight = left + size.Width;
                    using (Pen tick = new Pen(Color.Gray))
                        g.DrawLine(tick, center, plot.Bottom, center, plot.Bottom + 3);
                }
            }

            // Series.
            Region oldClip = g.Clip;
            g.SetClip(plot);
            int seriesCount = m.Series.Count;
            for (int s = 0; s < seriesCount; s++)
            {
                Series series = m.Series[s];
                Color color = colorModel.GetColor(s, seriesCount);
                // Only ColumnChart draws bars in this stub, and every other ChartType value takes
                // the line chart branch below, unlike Infragistics UltraChart, which draws types
                // such as pie and area charts in their own shapes.
                if (chartType == ChartType.ColumnChart)
                {
                    float groupWidth = slot * 0.8f;
                    float barWidth = groupWidth / seriesCount;
                    Color fill = Color.FromArgb(colorModel.AlphaLevel, color);
                    using (Brush brush = new SolidBrush(fill))
                    using (Pen outline = new Pen(color))
                    {
                        float zero = yToPixel(Math.Max(layout.YMin, Math.Min(layout.YMax, 0)));
                        for (int i = 0; i < layout.Count && layout.First + i < n; i++)
                        {
                            double? value = series.Values[layout.First + i];
                            if (!value.HasValue)
                                continue;
                            float x = plot.Left + slot * i + (slot - groupWidth) / 2 + barWidth * s;
                            float y = yToPixel(value.Value);
                            RectangleF bar = new RectangleF(x, Math.Min(y, zero), Math.Max(1, barWidth - 1), Math.Abs(zero - y));
                            if (effects.Effects.Count > 0 && bar.Height > 0 && bar.Width > 0)
                            {
                                using (Brush gradient = new LinearGradientBrush(bar, ControlPaint.Light(fill), fill, LinearGradientMode.Horizontal))
                                    g.FillRectangle(gradient, bar);
                            }
                            else
                                g.FillRectangle(brush, bar);
                            g.DrawRectangle(outline, bar.X, bar.Y, bar.Width, bar.Height);
                            AddHit(layout, Rectangle.Round(bar), series.Name, m.Categories[layout.First + i], value.Value, true);
                        }
                    }
                }
                else
                {
                    using (Pen pen = new Pen(color, 2f))
                    {
                        PointF? previous = null;
                        for (int i = 0; i < layout.Count && layout.First + i < n; i++)
                        {
                            double? value = series.Values[layout.First + i];
                            if (!value.HasValue)
                            {
                                previous = null;
                                continue;
                            }
                            PointF point = new PointF(plot.Left + slot * (i + 0.5f), yToPixel(value.Value));
                            if (previous.HasValue)
                                g.DrawLine(pen, previous.Value, point);
                            previous = point;
                            AddHit(layout, new Rectangle((int)point.X - 4, (int)point.Y - 4, 8, 8), series.Name, m.Categories[layout.First + i], value.Value, false);
                        }
                    }
                }
            }
            if (interactive && highlighted != null)
            {
                HitItem current = null;
                foreach (HitItem item in layout.Items)
                    if (item.Bounds == highlighted.Bounds)
                        current = item;
                if (current != null)
                {
                    using (Brush fill = new SolidBrush(Color.FromArgb(current.IsColumn ? 120 : 255, tooltips.HighlightFillColor)))
                    using (Pen outline = new Pen(tooltips.HighlightOutlineColor))
                    {
                        if (current.IsColumn)
                            g.FillRectangle(fill, current.Bounds);
                        else
                            g.FillEllipse(fill, current.Bounds);
                        g.DrawRectangle(outline, current.Bounds);
                    }
                }
            }
            g.Clip = oldClip;

            // Axis lines.
            using (Pen xPen = new Pen(Color.Black, Math.Max(1, axis.X.LineThickness)))
                g.DrawLine(xPen, plot.Left, plot.Bottom, plot.Right, plot.Bottom);
            using (Pen yPen = new Pen(Color.Black, Math.Max(1, axis.Y.LineThickness)))
                g.DrawLine(yPen, plot.Left, plot.Top, plot.Left, plot.Bottom);

            if (!layout.XBar.IsEmpty)
                DrawScrollBar(g, layout.XBar, axis.X.ScrollScale, true);
            if (!layout.YBar.IsEmpty)
                DrawScrollBar(g, layout.YBar, axis.Y.ScrollScale, false);

            if (interactive)
                lastLayout = layout;
        }

        private void AddHit(Layout layout, Rectangle bounds, string seriesName, object category, double value, bool isColumn)
        {
            HitItem item = new HitItem();
            item.Bounds = bounds;
            item.IsColumn = isColumn;
            item.Text = seriesName + ", " + XLabel(category) + ": " + FormatValue(value, null);
            layout.Items.Add(item);
        }

        private static Rectangle ThumbRect(Rectangle bar, ScrollScaleAppearance scrollScale, bool horizontal)
        {
            if (horizontal)
            {
                int width = Math.Max(8, (int)(bar.Width * scrollScale.Scale));
                int left = bar.Left + (int)((bar.Width - width) * scrollScale.Scroll);
                return new Rectangle(left, bar.Top, width, bar.Height);
            }
            int height = Math.Max(8, (int)(bar.Height * scrollScale.Scale));
            int top = bar.Top + (int)((bar.Height - height) * scrollScale.Scroll);
            return new Rectangle(bar.Left, top, bar.Width, height);
        }

        private static void DrawScrollBar(Graphics g, Rectangle bar, ScrollScaleAppearance scrollScale, bool horizontal)
        {
            g.FillRectangle(SystemBrushes.ControlLight, bar);
            Rectangle thumb = ThumbRect(bar, scrollScale, horizontal);
            g.FillRectangle(SystemBrushes.ControlDark, thumb);
        }

        private Rectangle DrawTitle(Graphics g, TitleAppearance title, Rectangle area, DockStyle side)
        {
            if (!title.Visible || string.IsNullOrEmpty(title.Text))
                return area;
            Font font = new Font(Font.FontFamily, Font.Size + 1, FontStyle.Bold);
            try
            {
                int room = side == DockStyle.Left ? area.Height : area.Width;
                if (title.FontSizeBestFit)
                {
                    while (font.Size > 6 && TextRenderer.MeasureText(title.Text, font).Width > room)
                    {
                        Font smaller = new Font(font.FontFamily, font.Size - 1, font.Style);
                        font.Dispose();
                        font = smaller;
                    }
                }
                Size size = TextRenderer.MeasureText(title.Text, font);
                using (StringFormat format = new StringFormat())
                using (Brush brush = new SolidBrush(ForeColor))
                {
                    format.Alignment = title.HorizontalAlign;
                    format.LineAlignment = title.VerticalAlign;
                    format.Trimming = StringTrimming.EllipsisCharacter;
                    if (side == DockStyle.Left)
                    {
                        Rectangle strip = new Rectangle(area.Left, area.Top, size.Height, area.Height);
                        GraphicsState state = g.Save();
                        g.TranslateTransform(strip.Left, strip.Bottom);
                        g.RotateTransform(-90);
                        format.Alignment = title.VerticalAlign;
                        format.LineAlignment = StringAlignment.Center;
                        g.DrawString(title.Text, font, brush, new RectangleF(0, 0, strip.Height, strip.Width), format);
                        g.Restore(state);
                        return new Rectangle(area.Left + size.Height + 2, area.Top, area.Width - size.Height - 2, area.Height);
                    }
                    format.LineAlignment = StringAlignment.Center;
                    if (side == DockStyle.Top)
                    {
                        g.DrawString(title.Text, font, brush, new RectangleF(area.Left, area.Top, area.Width, size.Height), format);
                        return new Rectangle(area.Left, area.Top + size.Height + 2, area.Width, area.Height - size.Height - 2);
                    }
                    g.DrawString(title.Text, font, brush, new RectangleF(area.Left, area.Bottom - size.Height, area.Width, size.Height), format);
                    return new Rectangle(area.Left, area.Top, area.Width, area.Height - size.Height - 2);
                }
            }
            finally
            {
                font.Dispose();
            }
        }

        private Rectangle DrawLegend(Graphics g, ChartModel m, Rectangle area)
        {
            bool horizontal = legend.Location == LegendLocation.Top || legend.Location == LegendLocation.Bottom;
            int span = (horizontal ? area.Height : area.Width) * legend.SpanPercentage / 100;
            Rectangle box;
            Rectangle rest;
            switch (legend.Location)
            {
                case LegendLocation.Top:
                    box = new Rectangle(area.Left, area.Top, area.Width, span);
                    rest = new Rectangle(area.Left, area.Top + span, area.Width, area.Height - span);
                    break;
                case LegendLocation.Bottom:
                    box = new Rectangle(area.Left, area.Bottom - span, area.Width, span);
                    rest = new Rectangle(area.Left, area.Top, area.Width, area.Height - span);
                    break;
                case LegendLocation.Left:
                    box = new Rectangle(area.Left, area.Top, span, area.Height);
                    rest = new Rectangle(area.Left + span, area.Top, area.Width - span, area.Height);
                    break;
                default:
                    box = new Rectangle(area.Right - span, area.Top, span, area.Height);
                    rest = new Rectangle(area.Left, area.Top, area.Width - span, area.Height);
                    break;
            }
            Rectangle inner = Rectangle.Inflate(box, -2, -2);
            if (!legend.BackgroundColor.IsEmpty && legend.BackgroundColor.A > 0)
                using (Brush brush = new SolidBrush(legend.BackgroundColor))
                    g.FillRectangle(brush, inner);
            if (!legend.BorderColor.IsEmpty && legend.BorderColor.A > 0)
                using (Pen pen = new Pen(legend.BorderColor))
                    g.DrawRectangle(pen, inner);
            int x = inner.Left + 4;
            int y = inner.Top + 4;
            int lineHeight = Font.Height + 2;
            for (int s = 0; s < m.Series.Count; s++)
            {
                string name = m.Series[s].Name ?? string.Empty;
                int width = 14 + TextRenderer.MeasureText(name, Font).Width + 8;
                if (horizontal && x + width > inner.Right && x > inner.Left + 4)
                {
                    x = inner.Left + 4;
                    y += lineHeight;
                }
                if (y + lineHeight > inner.Bottom + 2)
                    break;
                using (Brush brush = new SolidBrush(colorModel.GetColor(s, m.Series.Count)))
                    g.FillRectangle(brush, x, y + (lineHeight - 10) / 2, 10, 10);
                TextRenderer.DrawText(g, name, Font, new Point(x + 14, y), ForeColor);
                if (horizontal)
                    x += width;
                else
                    y += lineHeight;
            }
            return rest;
        }

        #endregion

        #region mouse

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (lastLayout == null || e.Button != MouseButtons.Left)
                return;
            if (!lastLayout.XBar.IsEmpty && lastLayout.XBar.Contains(e.Location))
                BeginDrag(axis.X.ScrollScale, e.Location, lastLayout.XBar, true);
            else if (!lastLayout.YBar.IsEmpty && lastLayout.YBar.Contains(e.Location))
                BeginDrag(axis.Y.ScrollScale, e.Location, lastLayout.YBar, false);
        }

        private void BeginDrag(ScrollScaleAppearance scrollScale, Point location, Rectangle bar, bool horizontal)
        {
            Rectangle thumb = ThumbRect(bar, scrollScale, horizontal);
            if (!thumb.Contains(location))
            {
                // A click beside the thumb pages towards the click.
                double step = scrollScale.Scale;
                bool before = horizontal ? location.X < thumb.Left : location.Y < thumb.Top;
                SetScroll(scrollScale, scrollScale.Scroll + (before ? -step : step));
                return;
            }
            dragging = scrollScale;
            dragStart = location;
            dragStartScroll = scrollScale.Scroll;
            Capture = true;
        }

        private void SetScroll(ScrollScaleAppearance scrollScale, double value)
        {
            value = Math.Max(0, Math.Min(1, value));
            if (value == scrollScale.Scroll)
                return;
            scrollScale.Scroll = value;
            OnScrolling(new ChartScrollScaleEventArgs(scrollScale == axis.X.ScrollScale ? axis.X : axis.Y));
        }

        private void SetScale(ScrollScaleAppearance scrollScale, double value)
        {
            value = Math.Max(0.02, Math.Min(1, value));
            if (value == scrollScale.Scale)
                return;
            scrollScale.Scale = value;
            OnScaling(new ChartScrollScaleEventArgs(scrollScale == axis.X.ScrollScale ? axis.X : axis.Y));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging != null && lastLayout != null)
            {
                bool horizontal = dragging == axis.X.ScrollScale;
                Rectangle bar = horizontal ? lastLayout.XBar : lastLayout.YBar;
                Rectangle thumb = ThumbRect(bar, dragging, horizontal);
                double free = horizontal ? bar.Width - thumb.Width : bar.Height - thumb.Height;
                if (free > 0)
                {
                    double delta = (horizontal ? e.X - dragStart.X : e.Y - dragStart.Y) / free;
                    SetScroll(dragging, dragStartScroll + delta);
                }
                return;
            }
            if (lastLayout == null)
                return;
            HitItem hit = null;
            foreach (HitItem item in lastLayout.Items)
                if (item.Bounds.Contains(e.Location))
                    hit = item;
            if ((hit == null) != (highlighted == null) || (hit != null && hit.Bounds != highlighted.Bounds))
            {
                highlighted = hit;
                if (toolTip == null)
                    toolTip = new ToolTip();
                toolTip.SetToolTip(this, hit != null ? hit.Text : null);
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (dragging != null)
            {
                dragging = null;
                Capture = false;
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (highlighted != null)
            {
                highlighted = null;
                Invalidate();
            }
            base.OnMouseLeave(e);
        }

        /// <summary>The wheel scrolls along X; with Ctrl it zooms X, with Shift it zooms Y.</summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            int notches = e.Delta / 120;
            if (notches == 0)
                return;
            if ((ModifierKeys & Keys.Control) != 0)
                SetScale(axis.X.ScrollScale, axis.X.ScrollScale.Scale * Math.Pow(0.8, notches));
            else if ((ModifierKeys & Keys.Shift) != 0)
                SetScale(axis.Y.ScrollScale, axis.Y.ScrollScale.Scale * Math.Pow(0.8, notches));
            else if (axis.X.ScrollScale.Scale < 1)
                SetScroll(axis.X.ScrollScale, axis.X.ScrollScale.Scroll - notches * 0.1);
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && toolTip != null)
            {
                toolTip.Dispose();
                toolTip = null;
            }
            base.Dispose(disposing);
        }
    }
}
