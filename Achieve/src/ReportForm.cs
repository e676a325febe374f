/*
 * Report processor for a project. The constructor registers named report templates with their file
 * paths and picks a default. The project set through MainObject is handed to the report as a named
 * object, and MainReport and MainObject can be set in either order because each setter pushes the
 * project to whichever report is present.
 */
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Resources;
using System.Runtime.CompilerServices;

using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.CardView;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinSchedule;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinPrintPreviewDialog;
using Infragistics.Win;

using ActiproSoftware.UIStudio.TabStrip;

using Dalriza.Record;
using Dalriza.Command;
using Dalriza;

using Dalriza.Achieve.Model;
using Dalriza.Achieve.DGP;

	public class ReportForm : ReportProcessor
    {
		private ProjectRecord project;

        public ReportForm()
        {
			// Each SetTemplate call pairs a template key with a path resolved by ViewFactory, and
			// the calls below then set the default key, switch off string templates and set the
			// subreport template.
			SetTemplate(StringDecoder.Decode("ᒰᓘᓊᓕᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath(StringDecoder.Decode("ᒰᓘᓊᓕᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ")));
			SetTemplate(StringDecoder.Decode("ᒰᓘᓊᓕᒸᓋᓜᓝᓊᓌᓕᓎᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath(StringDecoder.Decode("ᒰᓘᓊᓕᒸᓋᓜᓝᓊᓌᓕᓎᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ")));
			SetTemplate(StringDecoder.Decode("ᒰᓘᓊᓕᒫᓎᓗᓎᓏᓒᓝᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath(StringDecoder.Decode("ᒰᓘᓊᓕᒫᓎᓗᓎᓏᓒᓝᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ")));
			SetTemplate(StringDecoder.Decode("ᒰᓘᓊᓕᒼᓝᓎᓙᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath(StringDecoder.Decode("ᒰᓘᓊᓕᒼᓝᓎᓙᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ")));
			SetTemplate(StringDecoder.Decode("ᒰᓘᓊᓕᒪᓌᓝᓒᓘᓗᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath(StringDecoder.Decode("ᒰᓘᓊᓕᒪᓌᓝᓒᓘᓗᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ")));
			SetTemplate(StringDecoder.Decode("ᒰᓘᓊᓕᒫᓎᓕᓒᓎᓏᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath(StringDecoder.Decode("ᒰᓘᓊᓕᒫᓎᓕᓒᓎᓏᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ")));
			SetTemplate(StringDecoder.Decode("ᒰᓘᓊᓕᒻᓎᓜᓘᓞᓛᓌᓎᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath(StringDecoder.Decode("ᒰᓘᓊᓕᒻᓎᓜᓘᓞᓛᓌᓎᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ")));
			SetTemplate(StringDecoder.Decode("ᒰᓘᓊᓕᒮᓗᓟᓒᓛᓘᓗᓖᓎᓗᓝᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath(StringDecoder.Decode("ᒰᓘᓊᓕᒮᓗᓟᓒᓛᓘᓗᓖᓎᓗᓝᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ")));
			SetTemplate(StringDecoder.Decode("ᒹᓛᓘᓓᓎᓌᓝᒽᓎᓊᓖᒻᓘᓕᓎᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath(StringDecoder.Decode("ᒰᓘᓊᓕᒽᓎᓊᓖᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ")));
			SetTemplate(StringDecoder.Decode("ᒰᓘᓊᓕᒻᓎᓠᓊᓛᓍᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath(StringDecoder.Decode("ᒰᓘᓊᓕᒻᓎᓠᓊᓛᓍᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ")));
			SetTemplate(StringDecoder.Decode("ᒰᓘᓊᓕᒹᓛᓘᓐᓛᓎᓜᓜᒻᓎᓙᓘᓛᓝ"), ViewFactory.GetReportTemplatePath(StringDecoder.Decode("ᒰᓘᓊᓕᒹᓛᓘᓐᓛᓎᓜᓜᒻᓎᓙᓘᓛᓝᒗᓛᓝᓏ")));
			// The default is the same key registered by the first SetTemplate call above.
			SetTemplateName(StringDecoder.Decode("ᒰᓘᓊᓕᒻᓎᓙᓘᓛᓝ"));
			SetUseStringTemplate(false);
			SetSubReportTemplate(StringDecoder.Decode("ᒭ"));
        }

		public override IReport MainReport
		{
			set
			{
				base.MainReport = value;
				// A null report is still stored in the base but gets nothing attached. A non-null
				// one receives this form and the current project, which is still null if
				// MainObject has not been set yet.
				if (value != null)
				{
					value.SetReportObject(StringDecoder.Decode("ᒰᓘᓊᓕᒶᓊᓗᓊᓐᓎᓛ"), this);
					value.SetReportObject(StringDecoder.Decode("ᒰᓘᓊᓕ"), this.project);
				}
			}
		}

		public override object MainObject
		{
			get
			{
				return this.project;
			}
			set
			{
				// The as cast leaves project null for anything that is not a ProjectRecord, while
				// the report below receives value exactly as passed.
				this.project = value as ProjectRecord;
				if (MainReport != null)
					MainReport.SetReportObject(StringDecoder.Decode("ᒰᓘᓊᓕ"), value);
			}
		}
    }
