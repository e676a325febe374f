using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// What the user sets is kept when the window or the file is closed and opened again.
    /// </summary>
    public class KeptStateTests
    {
        /// <summary>A main window on the document, with the program's window manager and no saved layout.</summary>
        private static AchieveMainForm OpenMainWindow(DocumentModel model)
        {
            typeof(ModelApplication).GetField("formManager", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(ModelApplication.Instance, new ModelFormManager(null, typeof(DocumentModel), typeof(AchieveMainForm)));
            File.Delete(ModelApplication.Instance.GetLayoutFileName());
            return MainWindowDriver.Show(model);
        }

        // In the week schedule View > 7 Days and the Home time chart chosen; the main window
        // closed and opened again shows the week over 7 days with the Home time chart.
        [Fact]
        public void WeekSchedule_DaysAndTimeChartComeBackWithTheWindowLayout()
        {
            DocumentModel model = NewDocument();
            new TimeChart(model.GetDatabase()).Name = "Work";
            TimeChart home = new TimeChart(model.GetDatabase());
            home.Name = "Home";
            AchieveMainForm main = OpenMainWindow(model);
            try
            {
                Run(main, Commands.ViewGotoWeeklySchedule);
                Run(main, Commands.View7Days);
                Field<AutoCompleteCombo>(main.ActiveMdiChild, "timeChartCombo").SelectMatchingItem(home.TimeChartId, 0);
                main.Close(true);
                main.Dispose();

                main = MainWindowDriver.Show(model);
                Run(main, Commands.ViewGotoWeeklySchedule);
                ScheduleView week = Assert.IsType<ScheduleView>(main.ActiveMdiChild);
                Assert.Equal(7, Field<WeekViewControl>(week, "ScheduleArea").GetDayCount());
                Assert.Equal(home.TimeChartId, Field<AutoCompleteCombo>(week, "timeChartCombo").GetSelectedValue());
            }
            finally
            {
                main.Close(true);
                main.Dispose();
                File.Delete(ModelApplication.Instance.GetLayoutFileName());
            }
        }

        // In the master outline zoomed to a project, File > Print Preview: the pages carry
        // the outline's page header, which names the zoomed project.
        [Fact]
        public void MasterOutlineZoomed_PrintPreviewPagesNameTheZoomedItem()
        {
            DocumentModel model = NewDocument();
            ProjectEntity shed = new ProjectEntity(model.GetDatabase());
            shed.Name = "Build shed";
            TaskRecord wood = new TaskRecord(model.GetDatabase());
            wood.Name = "Buy wood";
            wood.ProjectId = shed.ProjectId;
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                ChildViewBase outline = OpenOn(main, Commands.ViewGotoMasterOutline, DocumentViewContainerId.MasterOutline, shed.ProjectId);
                ClickMenu(main.ActiveMdiChild, Commands.ViewZoomToItem.ToString());
                string header = null;
                Find<RecordGrid>(outline).InitializePrintPreview += delegate(object sender, Infragistics.Win.UltraWinGrid.CancelablePrintPreviewEventArgs e)
                {
                    header = e.DefaultLogicalPageLayoutInfo.PageHeader;
                    e.Cancel = true;
                };
                Run(main, Commands.FilePrintPreview);
                Assert.Equal("Zoom: Build shed", header);
            }
        }

        // Tools > Outlook Synchronization > Settings, the Outlook task folder typed and OK;
        // the file saved, then opened again: the settings show the folder typed.
        [Fact]
        public void OutlookTaskSettings_AreKeptInTheSavedFile()
        {
            string file = Path.Combine(Path.GetTempPath(), "Sync" + Guid.NewGuid().ToString("N") + ".dat");
            DocumentModel model = NewDocument();
            model.Settings.OutlookIntroductionShown = true;
            try
            {
                using (AchieveMainForm main = MainWindowDriver.Show(model))
                {
                    OutlookTaskSettings(main, delegate(OutlookTaskSettingsForm settings) { Field<TextBox>(settings, "txtTaskSyncFolder").Text = "Planner tasks"; });
                    Assert.True(model.SaveModel(file));
                }

                DocumentModel reopened = new DocumentModel();
                Assert.True(reopened.OpenModel(file));
                string folder = null;
                using (AchieveMainForm main = MainWindowDriver.Show(reopened))
                    OutlookTaskSettings(main, delegate(OutlookTaskSettingsForm settings) { folder = Field<TextBox>(settings, "txtTaskSyncFolder").Text; });
                Assert.Equal("Planner tasks", folder);
            }
            finally
            {
                File.Delete(file);
            }
        }

        // In the Outlook task settings each drop-down stands on the row of its own label.
        [Fact]
        public void OutlookTaskSettings_DropDownsStandBesideTheirLabels()
        {
            DocumentModel model = NewDocument();
            model.Settings.OutlookIntroductionShown = true;
            using (AchieveMainForm main = MainWindowDriver.Show(model))
                OutlookTaskSettings(main, delegate(OutlookTaskSettingsForm settings)
                {
                    Assert.Equal(Field<Label>(settings, "lblConflictResolution").Top, Field<Control>(settings, "acbConflictResolution").Top);
                    Assert.Equal(Field<Label>(settings, "lblProjectNameEncoding").Top, Field<Control>(settings, "acbProjectNameEncoding").Top);
                });
        }

        /// <summary>Tools > Outlook Synchronization, its Settings button; the settings are worked, then OK, and the sync form closed.</summary>
        private static void OutlookTaskSettings(AchieveMainForm main, Action<OutlookTaskSettingsForm> work)
        {
            WhenShown(open => open is OutlookSyncForm, open =>
            {
                WhenShown(settings => settings is OutlookTaskSettingsForm, settings =>
                {
                    work((OutlookTaskSettingsForm)settings);
                    Field<Button>(settings, "btnOK").PerformClick();
                });
                Field<Button>(open, "optionsButton").PerformClick();
                Field<Button>(open, "cancelButton").PerformClick();
            });
            Run(main, Commands.ToolsOutlookSynchronization);
        }

        // File > View Report on a project opens the report window; its Ctrl+W closes it, as
        // its File > Close does.
        [Fact]
        public void ReportWindow_CtrlWClosesIt()
        {
            AchieveApplication.InitializeEngine();
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Kitchen";
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, project.ProjectId);
                Run(main, Commands.FileViewReport);
                ReportEditorForm report = Opened<ReportEditorForm>();
                Assert.NotNull(report);
                Activate(report);
                SendShortcut("^w");
                Assert.True(report.IsDisposed);
            }
        }
    }
}
