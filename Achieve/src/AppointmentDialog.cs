/*
 * A modal window whose client area is filled by a MetricChart showing the one metric given to the
 * constructor. AppointmentView opens it for the View Performance Graph action and disposes it
 * after the dialog closes.
 */
using System.Windows.Forms;

public class AppointmentDialog : System.Windows.Forms.Form
{
	private System.ComponentModel.IContainer components;
	private MetricChart chart;

	/// <summary>
	/// The metric is set after InitializeComponent, since the chart control does not exist before
	/// then.
	/// </summary>
	public AppointmentDialog(MetricRecord metric)
	{
		InitializeComponent();
		chart.SetMetric(metric);
	}

	protected override void Dispose(bool disposing) {
		// Only managed components are released when disposing explicitly.
		if(disposing && components != null) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent() {
		System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AppointmentDialog));
		this.chart = new MetricChart();
		this.SuspendLayout();
		// 
		// chart
		// 
		this.chart.Dock = System.Windows.Forms.DockStyle.Fill;
		this.chart.Location = new System.Drawing.Point(0, 0);
		this.chart.Name = StringDecoder.Decode("ᓖᒶᓎᓝᓛᓒᓌᒹᓎᓛᓏᓘᓛᓖᓊᓗᓌᓎᒿᓒᓎᓠᓎᓛ");
		this.chart.Size = new System.Drawing.Size(832, 499);
		this.chart.TabIndex = 0;
		// 
		// AppointmentDialog
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(832, 499);
		this.Controls.Add(this.chart);
		this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringDecoder.Decode("ᒍᓝᓑᓒᓜᒗᒲᓌᓘᓗ"))));
		this.Name = StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒹᓎᓛᓏᓘᓛᓖᓊᓗᓌᓎᒿᓒᓎᓠᓎᓛᒯᓘᓛᓖ");
		this.Text = StringDecoder.Decode("ᒶᓎᓝᓛᓒᓌᒉᒹᓎᓛᓏᓘᓛᓖᓊᓗᓌᓎ");
		this.ResumeLayout(false);
	}
}
