using System;
using System.Collections;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Command;
using Dalriza.Achieve.PTA;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    public class P9SweepGTests
    {
        private static DateTime NextMonday()
        {
            return DateTime.Today.AddDays(7 - ((int)DateTime.Today.DayOfWeek + 6) % 7);
        }

        // Job 24: Tools > Change Working Time, New... a day of non-default hours, 4 hours: the
        // scheduler's resource on the base calendar has 4 hours (not 4 minutes) of work that day.
        [Fact]
        public void ChangeWorkingTime_NonDefaultHoursAreHoursOfWork()
        {
            DocumentModel model = NewDocument();
            DateTime monday = NextMonday();
            using (MainForm2 main = Show(model))
            {
                WhenShown(f => f is SpecialDatesForm, f =>
                {
                    WhenShown(g => g is SpecialDateEditorDialog, g =>
                    {
                        Field<DateTimePicker>(g, "startDatePicker").Value = monday;
                        Field<DateTimePicker>(g, "endDatePicker").Value = monday;
                        Field<ComboBox>(g, "typeCombo").SelectedIndex = (int)Dalriza.Achieve.CRM.SpecialDateType.NonDefault;
                        Field<NumericUpDown>(g, "hoursEdit").Value = 4;
                        Field<Button>(g, "okButton").PerformClick();
                    });
                    Field<Button>(f, "addButton").PerformClick();
                    Field<Button>(f, "okButton").PerformClick();
                });
                Run(main, Commands.ToolsChangeWorkingTime);
                Resource resource = new Resource(model.GetDatabase());
                resource.EnsureCalendar();
                ResourceCalendar work = new ResourceCalendar(resource);
                Assert.Equal(240, work.GetAvailableEffort(monday).TotalMinutes);
                Assert.Equal(480, work.GetAvailableEffort(monday.AddDays(1)).TotalMinutes);
            }
        }

        // Probe: resource form from the Resources view: Monday hours, Edit Calendar adds a holiday.
        [Fact]
        public void Probe_ResourceForm_HoursAndCalendar()
        {
            DocumentModel model = NewDocument();
            Resource resource = new Resource(model.GetDatabase());
            resource.ResourceName = "Ann";
            DateTime monday = NextMonday();
            using (MainForm2 main = Show(model))
            {
                Run(main, Commands.ViewGotoResources);
                ViewContainerForm view = (ViewContainerForm)main.FindViewContainer((int)DocumentViewContainerId.Resources);
                Form form = (Form)view.ChildView.OpenRecordForm(resource, false);
                Application.DoEvents();
                Console.WriteLine("form " + form.GetType().Name);
                ResourceEditForm page = Field<ResourceEditForm>(form, "recordForm");
                Console.WriteLine("monday box " + Field<TextBox>(page, "DurationOneBox").Text + " sat " + Field<TextBox>(page, "DurationSixBox").Text);
                Field<TextBox>(page, "DurationOneBox").Text = "4 hours";
                WhenShown(f => f is SpecialDatesForm, f =>
                {
                    WhenShown(g => g is SpecialDateEditorDialog, g =>
                    {
                        Field<DateTimePicker>(g, "startDatePicker").Value = monday.AddDays(1);
                        Field<DateTimePicker>(g, "endDatePicker").Value = monday.AddDays(1);
                        Field<ComboBox>(g, "typeCombo").SelectedIndex = 1;
                        Field<Button>(g, "okButton").PerformClick();
                    });
                    Field<Button>(f, "addButton").PerformClick();
                    Field<Button>(f, "okButton").PerformClick();
                });
                Field<Button>(page, "ActionButton").PerformClick();
                Console.WriteLine("calendar " + (resource.Calendar != null) + " dates " + (resource.Calendar == null ? -1 : resource.Calendar.SpecialDates.Count));
                Assert.True(((RecordDetailForm2)form).Save());
                Console.WriteLine("monday " + resource.WorkHoursMonday);
                ResourceCalendar rc = new ResourceCalendar(resource);
                Console.WriteLine("mon " + rc.GetAvailableEffort(monday).TotalMinutes + " tue " + rc.GetAvailableEffort(monday.AddDays(1)).TotalMinutes + " wed " + rc.GetAvailableEffort(monday.AddDays(2)).TotalMinutes);
            }
        }

        // Probe: File > New Resource from the main window.
        [Fact]
        public void Probe_FileNewResource()
        {
            DocumentModel model = NewDocument();
            using (MainForm2 main = Show(model))
            {
                Run(main, Commands.FileNewResource);
                foreach (Form f in Application.OpenForms)
                    Console.WriteLine("open: " + f.GetType().Name + " " + f.Visible + " " + f.Text);
                Console.WriteLine("resources " + model.GetDatabase().Resources.Count);
            }
        }

        // Probe: task form Schedule page assigns a resource that works Wednesdays only; New Project Block places the task on Wednesdays.
        [Fact]
        public void Probe_TaskResourceAssignment_Scheduled()
        {
            DocumentModel model = NewDocument();
            Resource ann = new Resource(model.GetDatabase());
            ann.ResourceName = "Ann";
            ann.WorkHoursMonday = 0; ann.WorkHoursTuesday = 0; ann.WorkHoursThursday = 0; ann.WorkHoursFriday = 0;
            ann.WorkHoursWednesday = 480;
            ProjectRecord3 project = new ProjectRecord3(model.GetDatabase());
            project.Name = "Garage";
            project.Priority = 5;
            project.Status = ProjectStatus.NotStarted;
            project.EffortDriven = false;
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = "Paint";
            task.ProjectId = project.ProjectId;
            task.Priority = 5;
            task.EffortLeft = new TimeDuration(10 * 60);
            using (MainForm2 main = Show(model))
            {
                Run(main, Commands.ViewGotoTasks);
                BaseDocumentForm form = (BaseDocumentForm)((ViewContainerForm)main.ActiveMdiChild).ChildView.OpenRecordForm(task, false);
                Application.DoEvents();
                RecordGrid grid = null;
                foreach (Control control in All(form))
                {
                    ActiproSoftware.UIStudio.TabStrip.TabStrip strip = control as ActiproSoftware.UIStudio.TabStrip.TabStrip;
                    for (int i = 0; strip != null && grid == null && i < strip.Pages.Count; i++)
                    {
                        strip.SelectedIndex = i;
                        Application.DoEvents();
                        foreach (Control inner in All(strip.Pages[i]))
                            if (inner is RecordGrid && inner.Name == "assignmentGrid")
                                grid = (RecordGrid)inner;
                    }
                }
                Activate(form);
                grid.Focus();
                Application.DoEvents();
                WhenShown(f => f is ResourceSelectionDialog, f =>
                {
                    Field<ComboBox>(f, "_cboResource").SelectedIndex = 0;
                    Field<Button>(f, "_btnOK").PerformClick();
                });
                Assert.True(form.RouteCommand(new CommandInfo("ActionsInsertTopLevel", (long)Dalriza.Common.StandardCommands.ActionsInsertTopLevel), CommandHandleCode.Execute, null));
                Application.DoEvents();
                Console.WriteLine("grid rows " + grid.Rows.Count);
                Assert.True(((RecordDetailForm3)form).Save());
                Console.WriteLine("doc task resources " + model.GetDatabase().GetDataSet().Tables["TaskResources"].Rows.Count);
                form.Close();
                OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, project.ProjectId);
                Run(main, Commands.ActionsNewProjectBlock);
                Console.WriteLine("start " + task.TargetStartDate + " " + task.TargetStartDate.DayOfWeek + " end " + task.TargetEndDate + " " + task.TargetEndDate.DayOfWeek);
            }
        }
    }
}
