/*
 * Draws one metric's tracked entries as a chart, or shows a label in its place when there is no
 * valid metric or no entry with a valid date. SetMetric, ReloadChart and the option box all go
 * through UpdateChart, which sets the titles and legend, resets the date range, picks a loader by
 * metric type, and then restores the zoom and scroll saved on the metric. The loaders build a
 * DataTable of date, value and target columns and bind it to the chart; the line loader also
 * widens firstDate and lastDate, which ApplyTickmarkInterval reads to choose X tick spacing. The
 * scaling and scrolling handlers write the axis state back onto the metric, so the next load
 * restores the same view.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Dalriza.Achieve.DGP;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinChart;

public partial class MetricChart : System.Windows.Forms.UserControl {
    private System.Windows.Forms.Panel mainPanel;
    private Infragistics.Win.UltraWinChart.UltraChart chart;
    private Infragistics.Win.Misc.UltraButton printButton;
    private System.Windows.Forms.CheckBox legendCheckBox;
    private System.Windows.Forms.CheckBox optionCheckBox;
    private System.Windows.Forms.Label emptyLabel;
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Table most recently bound by a loader; a load that finds no usable rows leaves it and the
    /// chart's data source unchanged.
    /// </summary>
    private System.Data.DataTable chartData;
    /// <summary>
    /// Earliest and latest entry dates found by the line loader; UpdateChart sets them to an
    /// inverted range (MaxValue, MinValue) so the first entry sets both.
    /// </summary>
    private System.DateTime firstDate = System.DateTime.MinValue;
    private System.DateTime lastDate = System.DateTime.MaxValue;
    /// <summary>
    /// Metric being shown; UpdateChart clears it once it stops being valid.
    /// </summary>
    private MetricRecord metric;

    public MetricChart() {
        this.InitializeComponent();
    }

    /// <summary>
    /// Passing null, or a metric that is not valid, shows the empty label instead of a chart.
    /// </summary>
    public void SetMetric(MetricRecord metric) {
        this.metric = metric;
        this.UpdateChart();
    }

    /// <summary>
    /// Rebuilds from the current metric's entries and its saved zoom and scroll.
    /// </summary>
    public void ReloadChart() {
        this.UpdateChart();
    }

    protected void ShowChart() {
        this.chart.Visible = true;
        this.emptyLabel.Visible = false;
    }

    protected void ShowEmptyMessage() {
        this.chart.Visible = false;
        this.emptyLabel.Visible = true;
    }

    protected void UpdateChart() {
        // Dropping an invalid metric also stops the scroll and scale handlers from writing view
        // state to it.
        if (this.metric != null && !this.metric.IsValid) {
            this.metric = null;
        }
        if (this.metric == null) {
            this.ShowEmptyMessage();
            return;
        }
        this.ShowChart();
        this.chart.TitleTop.Text = string.Format(StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒣᒉᓤᒙᓦᒕᒉᒺᓞᓎᓜᓝᓒᓘᓗᒣᒉᓤᒚᓦ"), this.metric.Title, this.metric.Question);
        this.chart.TitleTop.FontSizeBestFit = true;
        this.chart.TitleTop.HorizontalAlign = System.Drawing.StringAlignment.Center;
        this.chart.TitleTop.Visible = true;
        this.chart.TitleLeft.Text = this.metric.Units;
        this.chart.TitleLeft.FontSizeBestFit = true;
        this.chart.TitleLeft.VerticalAlign = System.Drawing.StringAlignment.Center;
        this.chart.TitleLeft.HorizontalAlign = System.Drawing.StringAlignment.Center;
        this.chart.TitleLeft.Visible = true;
        this.chart.Legend.Location = Infragistics.UltraChart.Shared.Styles.LegendLocation.Top;
        this.chart.Legend.BackgroundColor = System.Drawing.Color.Transparent;
        this.chart.Legend.BorderColor = System.Drawing.Color.Transparent;
        this.chart.Legend.SpanPercentage = 15;
        // Inverted so that any entry date narrows the range; the column loader never updates
        // these, so Instance metrics keep the inverted range and get weekly ticks.
        this.firstDate = System.DateTime.MaxValue;
        this.lastDate = System.DateTime.MinValue;
        // A type other than these three loads nothing, leaving whatever data was bound before.
        switch (this.metric.Type) {
            case Dalriza.Achieve.DGP.MetricType.Total:
                this.LoadTotalData();
                break;
            case Dalriza.Achieve.DGP.MetricType.Cumulative:
                this.LoadCumulativeData();
                break;
            case Dalriza.Achieve.DGP.MetricType.Instance:
                this.LoadEntryData();
                break;
        }
        // Runs again at the end because the restored X scale changes the visible span.
        this.ApplyTickmarkInterval();
        // Follows the legend choice the loader just made; this raises CheckedChanged only when the
        // value differs, and that handler sets the same visibility.
        this.legendCheckBox.Checked = this.chart.Legend.Visible;
        this.chart.Axis.X.ScrollScale.Visible = true;
        this.chart.Axis.Y.ScrollScale.Visible = true;
        this.chart.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
        // Scales are clamped to at least 0.001, so a stored zero or negative scale is never passed
        // on. Each setter has its own try, so a value the chart rejects leaves only that one
        // setting as it was.
        double xScale = System.Math.Max(0.001, this.metric.GraphXScale);
        double xScroll = this.metric.GraphXScroll;
        double yScale = System.Math.Max(0.001, this.metric.GraphYScale);
        double yScroll = this.metric.GraphYScroll;
        try {
            this.chart.Axis.X.ScrollScale.Scale = xScale;
        } catch {
        }
        try {
            this.chart.Axis.X.ScrollScale.Scroll = xScroll;
        } catch {
        }
        try {
            this.chart.Axis.Y.ScrollScale.Scale = yScale;
        } catch {
        }
        try {
            this.chart.Axis.Y.ScrollScale.Scroll = yScroll;
        } catch {
        }
        // visibleDays depends on the X scale, so ticks are recomputed after the saved scale is
        // applied.
        this.ApplyTickmarkInterval();
    }

    /// <summary>
    /// Builds a column chart with one row per entry that has a valid date, using the entry's date
    /// without its time of day and storing both value and target. It also tracks the lowest and
    /// highest of all values and targets to set a custom Y range.
    /// </summary>
    protected void LoadEntryData() {
        System.Data.DataTable table = new System.Data.DataTable();
        System.Data.DataColumn column = new System.Data.DataColumn(StringDecoder.Decode("ᒮᓗᓝᓛᓢᒭᓊᓝᓎ"), typeof(System.DateTime));
        table.Columns.Add(column);
        column = new System.Data.DataColumn(StringDecoder.Decode("ᒪᓌᓝᓞᓊᓕ"), typeof(double));
        table.Columns.Add(column);
        column = new System.Data.DataColumn(StringDecoder.Decode("ᒽᓊᓛᓐᓎᓝ"), typeof(double));
        table.Columns.Add(column);
        EntryCollection entries = this.metric.GetEntries();
        double minValue = double.MaxValue;
        double maxValue = double.MinValue;
        System.DateTime entryDate;
        System.Data.DataRow row;
        foreach (MetricTrackingEntryRecord entry in entries) {
            entryDate = entry.EntryDateTime.Date;
            if (DataRecord.IsValidDate(entryDate)) {
                row = table.NewRow();
                row[0] = entryDate;
                row[1] = entry.Value;
                row[2] = entry.Target;
                minValue = System.Math.Min(minValue, System.Math.Min(entry.Value, entry.Target));
                maxValue = System.Math.Max(maxValue, System.Math.Max(entry.Value, entry.Target));
                table.Rows.Add(row);
            }
        }
        // With no valid rows, only the empty label is shown; the previous data source stays bound.
        if (table.Rows.Count > 0) {
            this.chartData = table;
            this.chart.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.ColumnChart;
            this.chart.DataSource = table;
            this.chart.Data.DataBind();
            this.chart.Data.SwapRowsAndColumns = false;
            this.chart.Data.RowLabelsColumn = 0;
            this.chart.Axis.X.Labels.SeriesLabels.FormatString = StringDecoder.Decode("ᒥᒼᒮᒻᒲᒮᒼᓈᒵᒪᒫᒮᒵᒣᓍᒧ");
            // The culture's short date pattern is altered by a string replacement and then placed
            // into the X label format.
            string datePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
            datePattern = datePattern.Replace(StringDecoder.Decode("ᓢᓢᓢᓢ"), StringDecoder.Decode("ᓢᓢ"));
            this.chart.Axis.X.Labels.SeriesLabels.FormatString = string.Format(StringDecoder.Decode("ᒥᒼᒮᒻᒲᒮᒼᓈᒵᒪᒫᒮᒵᒣᓤᒙᓦᒧ"), datePattern);
            this.chart.Axis.Y.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Custom;
            // Zero is always in range. For example, values 3.2 and 7.6 with target 5 give a range
            // from floor(min(0, 3.2)) = 0 to ceiling(7.6) = 8; a value of -2.5 would make the
            // minimum -3.
            this.chart.Axis.Y.RangeMin = System.Math.Floor(System.Math.Min(0, minValue));
            this.chart.Axis.Y.RangeMax = System.Math.Ceiling(maxValue);
            this.chart.Legend.Visible = false;
        } else {
            this.ShowEmptyMessage();
        }
    }

    /// <summary>
    /// Total metrics: each entry's value, and its target while the option box is checked, as lines
    /// over the entry dates.
    /// </summary>
    protected void LoadTotalData() {
        this.LoadLineData(false);
    }

    /// <summary>
    /// Cumulative metrics: the running totals of the values and targets (a new-total entry starts
    /// them again), as lines over the entry dates.
    /// </summary>
    protected void LoadCumulativeData() {
        this.LoadLineData(true);
    }

    /// <summary>
    /// The target column exists only while the option box is checked, and row[2] is written only
    /// under the same check. Column positions are fixed: 0 is the date, 1 the value, and 2 the
    /// target.
    /// </summary>
    private void LoadLineData(bool cumulative) {
        System.Data.DataTable table = new System.Data.DataTable();
        table.Columns.Add(new System.Data.DataColumn(StringDecoder.Decode("ᒮᓗᓝᓛᓢᒭᓊᓝᓎ"), typeof(System.DateTime)));
        table.Columns.Add(new System.Data.DataColumn(StringDecoder.Decode("ᒪᓌᓝᓞᓊᓕ"), typeof(double)));
        if (this.optionCheckBox.Checked) {
            table.Columns.Add(new System.Data.DataColumn(StringDecoder.Decode("ᒽᓊᓛᓐᓎᓝ"), typeof(double)));
        }
        EntryCollection entries = this.metric.GetEntries();
        foreach (MetricTrackingEntryRecord entry in entries) {
            System.DateTime entryDate = entry.EntryDateTime.Date;
            if (!DataRecord.IsValidDate(entryDate)) {
                continue;
            }
            System.Data.DataRow row = table.NewRow();
            row[0] = entryDate;
            // The cumulative figures get the whole entry collection as well as the metric, not
            // just this entry.
            row[1] = cumulative ? entry.GetTotalValue(this.metric, entries) : entry.Value;
            if (this.optionCheckBox.Checked) {
                row[2] = cumulative ? entry.GetTotalTarget(this.metric, entries) : entry.Target;
            }
            table.Rows.Add(row);
            // For example, entries on days 10, 3 and 25 leave firstDate at day 3 and lastDate at
            // day 25.
            if (entryDate < this.firstDate) {
                this.firstDate = entryDate;
            }
            if (entryDate > this.lastDate) {
                this.lastDate = entryDate;
            }
        }
        if (table.Rows.Count > 0) {
            this.chartData = table;
            this.chart.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.LineChart;
            this.chart.DataSource = table;
            this.chart.Data.DataBind();
            this.chart.Data.SwapRowsAndColumns = false;
            this.chart.Data.RowLabelsColumn = 0;
            // Unlike the column chart, the Y range here is left to the chart to choose.
            this.chart.Axis.Y.RangeType = Infragistics.UltraChart.Shared.Styles.AxisRangeType.Automatic;
            this.chart.Legend.Visible = true;
        } else {
            this.ShowEmptyMessage();
        }
    }

    /// <summary>
    /// Sets X tick spacing from visibleDays, the date span multiplied by the X scale. Above 720 it
    /// uses four months, above 360 two months, above 160 one month, above 120 three weeks, above 80
    /// two weeks, and otherwise one week. For example, a 400-day span at scale 0.5 gives 200
    /// visible days and monthly ticks; at scale 1 it gives 400 and ticks every two months.
    /// </summary>
    protected void ApplyTickmarkInterval() {
        if (this.metric == null || !this.metric.IsValid) {
            return;
        }
        // An equal or inverted range, meaning one date, no dates, or a column chart, falls back to
        // weekly ticks.
        if (this.lastDate > this.firstDate) {
            System.TimeSpan span = this.lastDate - this.firstDate;
            double visibleDays = span.TotalDays * this.chart.Axis.X.ScrollScale.Scale;
            if (visibleDays > 720) {
                this.chart.Axis.X.TickmarkIntervalType = Infragistics.UltraChart.Shared.Styles.AxisIntervalType.Months;
                this.chart.Axis.X.TickmarkInterval = 4;
            } else if (visibleDays > 360) {
                this.chart.Axis.X.TickmarkIntervalType = Infragistics.UltraChart.Shared.Styles.AxisIntervalType.Months;
                this.chart.Axis.X.TickmarkInterval = 2;
            } else if (visibleDays > 160) {
                this.chart.Axis.X.TickmarkIntervalType = Infragistics.UltraChart.Shared.Styles.AxisIntervalType.Months;
                this.chart.Axis.X.TickmarkInterval = 1;
            } else if (visibleDays > 120) {
                this.chart.Axis.X.TickmarkIntervalType = Infragistics.UltraChart.Shared.Styles.AxisIntervalType.Weeks;
                this.chart.Axis.X.TickmarkInterval = 3;
            } else if (visibleDays > 80) {
                this.chart.Axis.X.TickmarkIntervalType = Infragistics.UltraChart.Shared.Styles.AxisIntervalType.Weeks;
                this.chart.Axis.X.TickmarkInterval = 2;
            } else {
                this.chart.Axis.X.TickmarkIntervalType = Infragistics.UltraChart.Shared.Styles.AxisIntervalType.Weeks;
                this.chart.Axis.X.TickmarkInterval = 1;
            }
        } else {
            this.chart.Axis.X.TickmarkIntervalType = Infragistics.UltraChart.Shared.Styles.AxisIntervalType.Weeks;
            this.chart.Axis.X.TickmarkInterval = 1;
        }
    }

    protected override void Dispose(bool disposing) {
        if (disposing && this.components != null) {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout. The chart and the empty label share the same bounds and anchors, so only
    /// their visibility decides which one is seen. The option box starts checked, so the target
    /// series is shown by default. Layout is suspended while the children are configured.
    /// </summary>
    private void InitializeComponent() {
        Infragistics.UltraChart.Resources.Appearance.PaintElement axisPaintElement = new Infragistics.UltraChart.Resources.Appearance.PaintElement();
        Infragistics.UltraChart.Resources.Appearance.LineChartAppearance lineChartAppearance = new Infragistics.UltraChart.Resources.Appearance.LineChartAppearance();
        this.mainPanel = new System.Windows.Forms.Panel();
        this.optionCheckBox = new System.Windows.Forms.CheckBox();
        this.legendCheckBox = new System.Windows.Forms.CheckBox();
        this.printButton = new Infragistics.Win.Misc.UltraButton();
        this.emptyLabel = new System.Windows.Forms.Label();
        this.chart = new Infragistics.Win.UltraWinChart.UltraChart();
        this.mainPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.chart)).BeginInit();
        this.SuspendLayout();
        this.mainPanel.Controls.Add(this.optionCheckBox);
        this.mainPanel.Controls.Add(this.legendCheckBox);
        this.mainPanel.Controls.Add(this.printButton);
        this.mainPanel.Controls.Add(this.emptyLabel);
        this.mainPanel.Controls.Add(this.chart);
        this.mainPanel.Cursor = System.Windows.Forms.Cursors.Default;
        this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
        this.mainPanel.Location = new System.Drawing.Point(0, 0);
        this.mainPanel.Name = StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒹᓎᓛᓏᓘᓛᓖᓊᓗᓌᓎᒿᓒᓎᓠᓎᓛᓈᒯᓒᓕᓕᓈᒹᓊᓗᓎᓕ");
        this.mainPanel.Size = new System.Drawing.Size(832, 499);
        this.mainPanel.TabIndex = 0;
        this.optionCheckBox.Checked = true;
        this.optionCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
        this.optionCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.optionCheckBox.Location = new System.Drawing.Point(200, 8);
        this.optionCheckBox.Name = StringDecoder.Decode("ᓖᒼᓑᓘᓠᒸᓋᓓᓎᓌᓝᓒᓟᓎᒫᓘᓡ");
        this.optionCheckBox.Size = new System.Drawing.Size(112, 24);
        this.optionCheckBox.TabIndex = 4;
        this.optionCheckBox.Text = StringDecoder.Decode("ᒼᓑᓘᓠᒉᒏᒸᓋᓓᓎᓌᓝᓒᓟᓎ");
        this.optionCheckBox.CheckedChanged += new System.EventHandler(this.OnOptionCheckBoxCheckedChanged);
        this.legendCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
        this.legendCheckBox.Location = new System.Drawing.Point(96, 8);
        this.legendCheckBox.Name = StringDecoder.Decode("ᓖᒼᓑᓘᓠᒵᓎᓐᓎᓗᓍᒫᓘᓡ");
        this.legendCheckBox.TabIndex = 3;
        this.legendCheckBox.Text = StringDecoder.Decode("ᒼᓑᓘᓠᒉᒏᒵᓎᓐᓎᓗᓍ");
        this.legendCheckBox.CheckedChanged += new System.EventHandler(this.OnLegendCheckBoxCheckedChanged);
        this.printButton.Location = new System.Drawing.Point(8, 8);
        this.printButton.Name = StringDecoder.Decode("ᓖᒹᓛᓒᓗᓝᒫᓞᓝᓝᓘᓗ");
        this.printButton.TabIndex = 2;
        this.printButton.Text = StringDecoder.Decode("ᒏᒹᓛᓒᓗᓝᒗᒗᒗ");
        this.printButton.Click += new System.EventHandler(this.OnPrintButtonClick);
        this.emptyLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.emptyLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 20, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
        this.emptyLabel.Location = new System.Drawing.Point(8, 40);
        this.emptyLabel.Name = StringDecoder.Decode("ᓖᒷᓘᒭᓊᓝᓊᒵᓊᓋᓎᓕ");
        this.emptyLabel.Size = new System.Drawing.Size(816, 448);
        this.emptyLabel.TabIndex = 6;
        this.emptyLabel.Text = StringDecoder.Decode("ᒷᓘᓝᒉᒮᓗᓘᓞᓐᓑᒉᒭᓊᓝᓊ");
        this.emptyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        this.chart.ChartType = Infragistics.UltraChart.Shared.Styles.ChartType.LineChart;
        this.chart.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.chart.Axis.BackColor = System.Drawing.Color.FromArgb(255, 248, 220);
        axisPaintElement.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.None;
        axisPaintElement.Fill = System.Drawing.Color.FromArgb(255, 248, 220);
        this.chart.Axis.PE = axisPaintElement;
        this.chart.Axis.X.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
        this.chart.Axis.X.Labels.SeriesLabels.FormatString = string.Empty;
        this.chart.Axis.X.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
        this.chart.Axis.X.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
        this.chart.Axis.X.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
        this.chart.Axis.X.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
        this.chart.Axis.X.ScrollScale.Visible = true;
        this.chart.Axis.X.TickmarkInterval = 1;
        this.chart.Axis.X.TickmarkIntervalType = Infragistics.UltraChart.Shared.Styles.AxisIntervalType.Weeks;
        this.chart.Axis.X.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.DataInterval;
        this.chart.Axis.X2.Labels.SeriesLabels.FormatString = string.Empty;
        this.chart.Axis.X2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.Horizontal;
        this.chart.Axis.X2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
        this.chart.Axis.X2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
        this.chart.Axis.Y.Labels.HorizontalAlign = System.Drawing.StringAlignment.Far;
        this.chart.Axis.Y.Labels.SeriesLabels.FormatString = string.Empty;
        this.chart.Axis.Y.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Far;
        this.chart.Axis.Y.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
        this.chart.Axis.Y.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
        this.chart.Axis.Y.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
        this.chart.Axis.Y.ScrollScale.Visible = true;
        this.chart.Axis.Y.TickmarkInterval = 50;
        this.chart.Axis.Y.TickmarkStyle = Infragistics.UltraChart.Shared.Styles.AxisTickStyle.Smart;
        this.chart.Axis.Y2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
        this.chart.Axis.Y2.Labels.SeriesLabels.FormatString = string.Empty;
        this.chart.Axis.Y2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
        this.chart.Axis.Y2.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
        this.chart.Axis.Y2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
        this.chart.Axis.Y2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
        this.chart.Axis.Z.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
        this.chart.Axis.Z.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
        this.chart.Axis.Z.Labels.SeriesLabels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
        this.chart.Axis.Z.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
        this.chart.Axis.Z.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
        this.chart.Axis.Z2.Labels.HorizontalAlign = System.Drawing.StringAlignment.Near;
        this.chart.Axis.Z2.Labels.Orientation = Infragistics.UltraChart.Shared.Styles.TextOrientation.VerticalLeftFacing;
        this.chart.Axis.Z2.Labels.SeriesLabels.HorizontalAlign = System.Drawing.StringAlignment.Near;
        this.chart.Axis.Z2.Labels.SeriesLabels.VerticalAlign = System.Drawing.StringAlignment.Center;
        this.chart.Axis.Z2.Labels.VerticalAlign = System.Drawing.StringAlignment.Center;
        this.chart.ColorModel.AlphaLevel = 150;
        this.chart.ColorModel.ColorBegin = System.Drawing.Color.Navy;
        this.chart.ColorModel.ColorEnd = System.Drawing.Color.ForestGreen;
        this.chart.ColorModel.ModelStyle = Infragistics.UltraChart.Shared.Styles.ColorModels.CustomLinear;
        this.chart.EmptyChartText = StringDecoder.Decode("ᒷᓘᓝᒉᒮᓗᓘᓞᓐᓑᒉᒭᓊᓝᓊᒉᓝᓘᒉᒭᓒᓜᓙᓕᓊᓢᒉᒬᓑᓊᓛᓝ");
        lineChartAppearance.TreatDateTimeAsString = false;
        this.chart.LineChart = lineChartAppearance;
        this.chart.Location = new System.Drawing.Point(8, 40);
        this.chart.Name = StringDecoder.Decode("ᓖᒹᓎᓛᓏᓘᓛᓖᓊᓗᓌᓎᒬᓑᓊᓛᓝ");
        this.chart.Size = new System.Drawing.Size(816, 448);
        this.chart.TabIndex = 1;
        this.chart.TitleTop.HorizontalAlign = System.Drawing.StringAlignment.Center;
        this.chart.TitleTop.Text = StringDecoder.Decode("ᒥᒽᒸᒭᒪᓂᓈᒭᒪᒽᒮᒣᒶᒶᒘᓍᓍᒘᓢᓢᒧ");
        this.chart.Scrolling += new Infragistics.UltraChart.Shared.Events.ChartScrollScaleEventHandler(this.OnChartScrolling);
        this.chart.Scaling += new Infragistics.UltraChart.Shared.Events.ChartScrollScaleEventHandler(this.OnChartScaling);
        this.Controls.Add(this.mainPanel);
        this.Name = StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒹᓎᓛᓏᓘᓛᓖᓊᓗᓌᓎᒿᓒᓎᓠᓎᓛ");
        this.Size = new System.Drawing.Size(832, 499);
        this.mainPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.chart)).EndInit();
        this.ResumeLayout(false);
    }

    /// <summary>
    /// Opens page setup and then the print dialog; cancelling either one prints nothing.
    /// </summary>
    private void OnPrintButtonClick(object sender, System.EventArgs e) {
        try {
            using (System.Drawing.Printing.PrintDocument document = this.chart.PrintDocument) {
                using (System.Windows.Forms.PageSetupDialog pageSetupDialog = new System.Windows.Forms.PageSetupDialog()) {
                    pageSetupDialog.Document = document;
                    if (AppInfo.ShowDialog(pageSetupDialog, null) == System.Windows.Forms.DialogResult.OK) {
                        using (System.Windows.Forms.PrintDialog printDialog = new System.Windows.Forms.PrintDialog()) {
                            printDialog.Document = document;
                            if (AppInfo.ShowDialog(printDialog, null) == System.Windows.Forms.DialogResult.OK) {
                                // Scroll bars are hidden while printing and restored in finally,
                                // even if PrintChart throws.
                                bool xScrollVisible = this.chart.Axis.X.ScrollScale.Visible;
                                bool yScrollVisible = this.chart.Axis.Y.ScrollScale.Visible;
                                this.chart.Axis.X.ScrollScale.Visible = false;
                                this.chart.Axis.Y.ScrollScale.Visible = false;
                                try {
                                    this.chart.PrintChart(printDialog.PrinterSettings, document.DefaultPageSettings);
                                } finally {
                                    this.chart.Axis.X.ScrollScale.Visible = xScrollVisible;
                                    this.chart.Axis.Y.ScrollScale.Visible = yScrollVisible;
                                }
                            }
                        }
                    }
                }
            }
        } catch (System.Exception ex) {
            // Any failure in the dialogs or in printing is shown as a message rather than passed
            // on.
            AppInfo.ShowMessage(ex.Message, StringDecoder.Decode("ᒹᓛᓒᓗᓝᒉᒮᓛᓛᓘᓛ"));
        }
    }

    /// <summary>
    /// Changes legend visibility only; no data is reloaded.
    /// </summary>
    private void OnLegendCheckBoxCheckedChanged(object sender, System.EventArgs e) {
        this.chart.Legend.Visible = this.legendCheckBox.Checked;
    }

    /// <summary>
    /// Adding or removing the target column needs a full rebuild, which also reapplies the saved
    /// zoom and scroll.
    /// </summary>
    private void OnOptionCheckBoxCheckedChanged(object sender, System.EventArgs e) {
        this.UpdateChart();
    }

    /// <summary>
    /// Zooming changes the visible span, so ticks are recomputed before all four axis values are
    /// saved to the metric.
    /// </summary>
    private void OnChartScaling(object sender, Infragistics.UltraChart.Shared.Events.ChartScrollScaleEventArgs e) {
        this.ApplyTickmarkInterval();
        if (this.metric != null && this.metric.IsValid) {
            this.metric.GraphXScale = this.chart.Axis.X.ScrollScale.Scale;
            this.metric.GraphXScroll = this.chart.Axis.X.ScrollScale.Scroll;
            this.metric.GraphYScale = this.chart.Axis.Y.ScrollScale.Scale;
            this.metric.GraphYScroll = this.chart.Axis.Y.ScrollScale.Scroll;
        }
    }

    /// <summary>
    /// Scrolling keeps the visible span the same, so only the view state is saved and the ticks are
    /// left as they are.
    /// </summary>
    private void OnChartScrolling(object sender, Infragistics.UltraChart.Shared.Events.ChartScrollScaleEventArgs e) {
        if (this.metric != null && this.metric.IsValid) {
            this.metric.GraphXScale = this.chart.Axis.X.ScrollScale.Scale;
            this.metric.GraphXScroll = this.chart.Axis.X.ScrollScale.Scroll;
            this.metric.GraphYScale = this.chart.Axis.Y.ScrollScale.Scale;
            this.metric.GraphYScroll = this.chart.Axis.Y.ScrollScale.Scroll;
        }
    }
}
