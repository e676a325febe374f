// Working replacement written from this project's callers: the enums, appearance objects and event types that
// configure the chart control (Infragistics.Win.UltraWinChart.UltraChart).
using System;
using System.Collections.Generic;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Shared.Styles
{
    /// <summary>
    /// Only LineChart and ColumnChart exist in this stub, while the ChartType enum of UltraChart
    /// lists many more kinds, such as BarChart, AreaChart and PieChart.
    /// </summary>
    public enum ChartType { LineChart, ColumnChart }
    public enum AxisIntervalType { Days, Weeks, Months }
    public enum AxisTickStyle { Smart, DataInterval }
    public enum AxisLabelLayoutBehaviors { None, Auto }
    public enum AxisRangeType { Automatic, Custom }
    public enum AxisItemLabelFormat { None, ItemValue, Custom }
    public enum TextOrientation { Horizontal, VerticalLeftFacing }
    public enum ColorModels { Default, CustomSkin, CustomLinear }
    public enum LegendLocation { Right, Left, Top, Bottom }
    /// <summary>
    /// Only None and SolidFill exist here, whereas the library's PaintElementType also offers fills
    /// such as Gradient, Hatch and Texture.
    /// </summary>
    public enum PaintElementType { None, SolidFill }
}

namespace Infragistics.UltraChart.Shared.Events
{
    public class ChartScrollScaleEventArgs : EventArgs
    {
        private readonly Infragistics.UltraChart.Resources.Appearance.AxisItem axis;

        public ChartScrollScaleEventArgs(Infragistics.UltraChart.Resources.Appearance.AxisItem axis)
        {
            this.axis = axis;
        }

        /// <summary>The axis whose scroll or scale changed.</summary>
        public Infragistics.UltraChart.Resources.Appearance.AxisItem Axis { get { return axis; } }
    }

    public delegate void ChartScrollScaleEventHandler(object sender, ChartScrollScaleEventArgs e);
}

namespace Infragistics.UltraChart.Resources.Appearance
{
    /// <summary>How an area is filled.</summary>
    public class PaintElement
    {
        private PaintElementType elementType = PaintElementType.SolidFill;
        private Color fill = Color.Empty;

        public PaintElementType ElementType { get { return elementType; } set { elementType = value; } }
        public Color Fill { get { return fill; } set { fill = value; } }
    }

    /// <summary>A gradient laid over the columns of a column chart.</summary>
    public class GradientEffect
    {
    }

    public class EffectsAppearance
    {
        private readonly List<GradientEffect> effects = new List<GradientEffect>();
        public List<GradientEffect> Effects { get { return effects; } }
    }

    public class LineChartAppearance
    {
        private bool treatDateTimeAsString = true;

        /// <summary>When false, date labels keep their dates so the X axis tick interval can follow the calendar.</summary>
        public bool TreatDateTimeAsString { get { return treatDateTimeAsString; } set { treatDateTimeAsString = value; } }
    }

    public class LabelLayoutAppearance
    {
        private AxisLabelLayoutBehaviors behavior = AxisLabelLayoutBehaviors.None;
        public AxisLabelLayoutBehaviors Behavior { get { return behavior; } set { behavior = value; } }
    }

    /// <summary>How the labels of the series (the groups along an axis) are drawn.</summary>
    public class SeriesLabelsAppearance
    {
        private Font font;
        private Color fontColor = Color.Black;
        private string formatString = string.Empty;
        private StringAlignment horizontalAlign = StringAlignment.Center;
        private StringAlignment verticalAlign = StringAlignment.Center;
        private TextOrientation orientation = TextOrientation.Horizontal;
        private readonly LabelLayoutAppearance layout = new LabelLayoutAppearance();

        public Font Font { get { return font; } set { font = value; } }
        public Color FontColor { get { return fontColor; } set { fontColor = value; } }
        public string FormatString { get { return formatString; } set { formatString = value ?? string.Empty; } }
        public StringAlignment HorizontalAlign { get { return horizontalAlign; } set { horizontalAlign = value; } }
        public StringAlignment VerticalAlign { get { return verticalAlign; } set { verticalAlign = value; } }
        public TextOrientation Orientation { get { return orientation; } set { orientation = value; } }
        public LabelLayoutAppearance Layout { get { return layout; } }
    }

    /// <summary>How the item labels along an axis are drawn.</summary>
    public class AxisLabelsAppearance
    {
        private Font font;
        private Color fontColor = Color.Black;
        private StringAlignment horizontalAlign = StringAlignment.Center;
        private StringAlignment verticalAlign = StringAlignment.Center;
        private string itemFormatString = string.Empty;
        private AxisItemLabelFormat itemFormat = AxisItemLabelFormat.None;
        private TextOrientation orientation = TextOrientation.Horizontal;
        private bool visible = true;
        private readonly LabelLayoutAppearance layout = new LabelLayoutAppearance();
        private readonly SeriesLabelsAppearance seriesLabels = new SeriesLabelsAppearance();

        public Font Font { get { return font; } set { font = value; } }
        public Color FontColor { get { return fontColor; } set { fontColor = value; } }
        public StringAlignment HorizontalAlign { get { return horizontalAlign; } set { horizontalAlign = value; } }
        public StringAlignment VerticalAlign { get { return verticalAlign; } set { verticalAlign = value; } }
        public string ItemFormatString { get { return itemFormatString; } set { itemFormatString = value ?? string.Empty; } }
        public AxisItemLabelFormat ItemFormat { get { return itemFormat; } set { itemFormat = value; } }
        public TextOrientation Orientation { get { return orientation; } set { orientation = value; } }
        public bool Visible { get { return visible; } set { visible = value; } }
        public LabelLayoutAppearance Layout { get { return layout; } }
        public SeriesLabelsAppearance SeriesLabels { get { return seriesLabels; } }
    }

    /// <summary>The zoom (Scale, the visible share 0..1) and position (Scroll, 0..1) of an axis.</summary>
    public class ScrollScaleAppearance
    {
        private double scale = 1.0;
        private double scroll = 0.0;
        private bool visible;
        internal EventHandler Changed;

        public double Scale
        {
            get { return scale; }
            set
            {
                if (value <= 0 || value > 1 || double.IsNaN(value))
                    throw new ArgumentOutOfRangeException("value", value, "Scale must lie in (0, 1].");
                scale = value;
                OnChanged();
            }
        }

        public double Scroll
        {
            get { return scroll; }
            set
            {
                if (value < 0 || value > 1 || double.IsNaN(value))
                    throw new ArgumentOutOfRangeException("value", value, "Scroll must lie in [0, 1].");
                scroll = value;
                OnChanged();
            }
        }

        public bool Visible { get { return visible; } set { visible = value; OnChanged(); } }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>One axis of the chart.</summary>
    public class AxisItem
    {
        private readonly AxisLabelsAppearance labels = new AxisLabelsAppearance();
        private readonly ScrollScaleAppearance scrollScale = new ScrollScaleAppearance();
        private int lineThickness = 1;
        private double tickmarkInterval;
        private AxisIntervalType tickmarkIntervalType = AxisIntervalType.Days;
        private AxisTickStyle tickmarkStyle = AxisTickStyle.Smart;
        private double rangeMin;
        private double rangeMax;
        private AxisRangeType rangeType = AxisRangeType.Automatic;

        public AxisLabelsAppearance Labels { get { return labels; } }
        public ScrollScaleAppearance ScrollScale { get { return scrollScale; } }
        public int LineThickness { get { return lineThickness; } set { lineThickness = value; } }
        public double TickmarkInterval { get { return tickmarkInterval; } set { tickmarkInterval = value; } }
        public AxisIntervalType TickmarkIntervalType { get { return tickmarkIntervalType; } set { tickmarkIntervalType = value; } }
        public AxisTickStyle TickmarkStyle { get { return tickmarkStyle; } set { tickmarkStyle = value; } }
        public double RangeMin { get { return rangeMin; } set { rangeMin = value; } }
        public double RangeMax { get { return rangeMax; } set { rangeMax = value; } }
        public AxisRangeType RangeType { get { return rangeType; } set { rangeType = value; } }
    }

    /// <summary>The axes and the plot area behind them.</summary>
    public class AxisAppearance
    {
        private Color backColor = Color.Empty;
        private PaintElement pe = new PaintElement();
        private readonly AxisItem x = new AxisItem();
        private readonly AxisItem y = new AxisItem();
        private readonly AxisItem x2 = new AxisItem();
        private readonly AxisItem y2 = new AxisItem();
        private readonly AxisItem z = new AxisItem();
        private readonly AxisItem z2 = new AxisItem();

        public Color BackColor { get { return backColor; } set { backColor = value; } }
        public PaintElement PE { get { return pe; } set { pe = value ?? new PaintElement(); } }
        public AxisItem X { get { return x; } }
        public AxisItem Y { get { return y; } }
        public AxisItem X2 { get { return x2; } }
        public AxisItem Y2 { get { return y2; } }
        public AxisItem Z { get { return z; } }
        public AxisItem Z2 { get { return z2; } }
    }

    /// <summary>Which colours the series get.</summary>
    public class ColorAppearance
    {
        private byte alphaLevel = 255;
        private Color colorBegin = Color.DarkBlue;
        private Color colorEnd = Color.DarkGreen;
        private Color[] customPalette;
        private ColorModels modelStyle = ColorModels.Default;

        public byte AlphaLevel { get { return alphaLevel; } set { alphaLevel = value; } }
        public Color ColorBegin { get { return colorBegin; } set { colorBegin = value; } }
        public Color ColorEnd { get { return colorEnd; } set { colorEnd = value; } }
        public Color[] CustomPalette { get { return customPalette; } set { customPalette = value; } }
        public ColorModels ModelStyle { get { return modelStyle; } set { modelStyle = value; } }

        private static readonly Color[] DefaultPalette = {
            Color.SteelBlue, Color.IndianRed, Color.SeaGreen, Color.Goldenrod, Color.MediumPurple, Color.Chocolate, Color.DarkCyan };

        /// <summary>The colour of series index out of count.</summary>
        internal Color GetColor(int index, int count)
        {
            if (modelStyle == ColorModels.CustomSkin && customPalette != null && customPalette.Length > 0)
                return customPalette[index % customPalette.Length];
            if (modelStyle == ColorModels.CustomLinear)
            {
                double t = count <= 1 ? 0 : (double)index / (count - 1);
                return Color.FromArgb(
                    (int)(colorBegin.R + (colorEnd.R - colorBegin.R) * t),
                    (int)(colorBegin.G + (colorEnd.G - colorBegin.G) * t),
                    (int)(colorBegin.B + (colorEnd.B - colorBegin.B) * t));
            }
            return DefaultPalette[index % DefaultPalette.Length];
        }
    }

    public class DataAppearance
    {
        private int rowLabelsColumn = -1;
        private bool swapRowsAndColumns;
        internal EventHandler Changed;
        internal EventHandler ResetSource;

        /// <summary>The column whose values label the rows; -1 for none.</summary>
        public int RowLabelsColumn { get { return rowLabelsColumn; } set { rowLabelsColumn = value; OnChanged(); } }

        /// <summary>Whether the columns (instead of the rows) of the data make the series of a line chart.</summary>
        public bool SwapRowsAndColumns { get { return swapRowsAndColumns; } set { swapRowsAndColumns = value; OnChanged(); } }

        /// <summary>Reads the data source again.</summary>
        public void DataBind()
        {
            OnChanged();
        }

        /// <summary>Drops the bound data source.</summary>
        public void ResetDataSource()
        {
            if (ResetSource != null)
                ResetSource(this, EventArgs.Empty);
        }

        /// <summary>Shows every row and column of the data source again.</summary>
        public void ResetDataFilter()
        {
            OnChanged();
        }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    public class LegendAppearance
    {
        private Color backgroundColor = Color.White;
        private Color borderColor = Color.Gray;
        private LegendLocation location = LegendLocation.Right;
        private int spanPercentage = 25;
        private bool visible;

        public Color BackgroundColor { get { return backgroundColor; } set { backgroundColor = value; } }
        public Color BorderColor { get { return borderColor; } set { borderColor = value; } }
        public LegendLocation Location { get { return location; } set { location = value; } }
        public int SpanPercentage { get { return spanPercentage; } set { spanPercentage = Math.Max(1, Math.Min(90, value)); } }
        public bool Visible { get { return visible; } set { visible = value; } }
    }

    public class TitleAppearance
    {
        private bool fontSizeBestFit;
        private StringAlignment horizontalAlign = StringAlignment.Near;
        private StringAlignment verticalAlign = StringAlignment.Center;
        private string text = string.Empty;
        private bool visible = true;

        /// <summary>Whether the font shrinks until the text fits.</summary>
        public bool FontSizeBestFit { get { return fontSizeBestFit; } set { fontSizeBestFit = value; } }
        public StringAlignment HorizontalAlign { get { return horizontalAlign; } set { horizontalAlign = value; } }
        public StringAlignment VerticalAlign { get { return verticalAlign; } set { verticalAlign = value; } }
        public string Text { get { return text; } set { text = value ?? string.Empty; } }
        public bool Visible { get { return visible; } set { visible = value; } }
    }

    public class TooltipsAppearance
    {
        private Color highlightFillColor = Color.LightGray;
        private Color highlightOutlineColor = Color.Black;

        public Color HighlightFillColor { get { return highlightFillColor; } set { highlightFillColor = value; } }
        public Color HighlightOutlineColor { get { return highlightOutlineColor; } set { highlightOutlineColor = value; } }
    }
}
