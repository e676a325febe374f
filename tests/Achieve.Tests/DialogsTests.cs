/*
 * Exercises dialogs reached from other windows. File > View Report opens report windows from the
 * goals and result areas views. The label editor's Add goes through the input dialog, the settings
 * dialog opens the resource category editor, and the progress chart opens the reward list and date
 * range dialogs. Modal dialogs are handled by callbacks passed to Answer, which read what the
 * dialog shows and then confirm or close it. The button handlers that open them are invoked by
 * reflection, and each test then checks what was saved.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Command;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Dialogs opened from other dialogs and forms, opened through their openers on a document
    /// holding records: what they show and what they save.
    /// </summary>
    public class DialogsTests
    {
        /// <summary>
        /// Routes the command as a menu click on the main form would; the assert fails if no
        /// handler takes it, and DoEvents lets any window it opens finish loading.
        /// </summary>
        private static void Run(AchieveMainForm main, Commands command)
        {
            Assert.True(main.RouteCommand(new CommandInfo(command.ToString(), (long)command), CommandHandleCode.Execute, null));
            Application.DoEvents();
        }

        private static void Call(object owner, string method)
        {
            // Invokes a private event handler as if its control had raised it, with the owner as
            // sender; a wrong method name makes GetMethod return null and the call throw.
            owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, new object[] { owner, EventArgs.Empty });
        }

        private static T OpenForm<T>() where T : Form
        {
            // Gives the first open form of type T, or null when none is open.
            foreach (Form form in Application.OpenForms)
                if (form is T)
                    return (T)form;
            return null;
        }

        private static void Select(ChildViewBase view, object recordId)
        {
            // Fails when the view holds no record with that id.
            Assert.True(view.SelectById(recordId));
            view.ActivateView();
        }

        // File > View Report on a selected goal opens the goal report (ReportForm) and on a
        // selected result area the result area report (AppointmentReportView), each in a report
        // window titled by its record.
        [Fact]
        public void ViewReport_ShowsTheGoalAndResultAreaReports()
        {
            DocumentModel model = NewDocument();
            ProjectDataSet db = model.GetDatabase();
            ProjectEntity goal = new ProjectEntity(db);
            goal.Name = "Get fit";
            goal.ProjectType = Dalriza.Achieve.PTA.ProjectGoalType.Goal;
            string title = goal.GetOrCreateGoalRecord(true).Title;
            ResultArea area = new ResultArea(db);
            area.Name = "Health";
            using (AchieveMainForm main = Show(model))
            {
                Run(main, Commands.ViewGotoGoals);
                Select(((ViewContainerForm)main.ActiveMdiChild).ChildView, goal.ProjectId);
                Run(main, Commands.FileViewReport);
                ReportEditorForm report = OpenForm<ReportEditorForm>();
                Assert.NotNull(report);
                Assert.Equal(title, report.Text);
                // Disposing the first report matters: OpenForm returns the first match, so a goal
                // report left open would be found again instead of the result area report.
                report.Dispose();
                Run(main, Commands.ViewGotoResultAreas);
                Select(((ViewContainerForm)main.ActiveMdiChild).ChildView, area.ResultAreaId);
                Run(main, Commands.FileViewReport);
                report = OpenForm<ReportEditorForm>();
                Assert.NotNull(report);
                Assert.Equal(area.RecordDisplayName, report.Text);
                report.Dispose();
            }
        }

        // The label editor's Add asks the name in the input dialog and adds the label.
        [Fact]
        public void LabelEditor_AddAsksTheNameInTheInputDialog()
        {
            DocumentModel model = NewDocument();
            using (LabelEditorDialog editor = new LabelEditorDialog(model))
            {
                editor.Show();
                string shown = null;
                Answer<InputDialog>(dialog =>
                {
                    shown = dialog.GetInputText();
                    // The padded text expects the editor to store the name trimmed, since the
                    // check below looks for Errands without spaces.
                    dialog.SetInputText("  Errands ");
                    dialog.DialogResult = DialogResult.OK;
                });
                Call(editor, "AddButton_Click");
                Assert.Equal(string.Empty, shown);
            }
            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
            foreach (ColoredLabelRecord label in model.GetDatabase().Labels.SelectBase(null))
                names.Add(label.Name);
            Assert.Contains("Errands", names);
        }

        // Options > resource categories: the category editor lists the document's categories, and
        // Add, a new name and Done keep the renamed category.
        [Fact]
        public void Options_CategoryEditorAddsAndRenamesACategory()
        {
            DocumentModel model = NewDocument();
            int before = model.GetDatabase().ResourceCategories.SelectBase((Dalriza.Record.RecordSelectCriteria)null).Count;
            using (SettingsDialog settings = new SettingsDialog())
            {
                settings.LoadSettings(model);
                // Starts at -1 so the final assertion fails if the editor never opens, because a
                // real count is never negative.
                int listed = -1;
                Answer<ResourceCategoriesForm>(editor =>
                {
                    listed = Field<ListBox>(editor, "m_lstResultAreas").Items.Count;
                    Call(editor, "m_btnAdd_Click");
                    Field<TextBox>(editor, "m_tbAreaName").Text = "Helpers";
                    Call(editor, "m_btnDone_Click");
                });
                // This handler opens the category editor, whose callback above counts the listed
                // categories, adds one, names it Helpers and closes with Done.
                Call(settings, "textNoLongerUsedButton_Click");
                Assert.Equal(before, listed);
            }
            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
            foreach (ResourceCategoryRecord category in model.GetDatabase().ResourceCategories.SelectBase((Dalriza.Record.RecordSelectCriteria)null))
                names.Add(category.Name);
            // Exactly one more category than before, carrying the typed name, shows that Add
            // created one record and Done kept its new name.
            Assert.Equal(before + 1, names.Count);
            Assert.Contains("Helpers", names);
        }

        // In the progress chart, Export lists the goals in the reward list, and the name filter opens
        // the date range dialog on the last seven days.
        [Fact]
        public void ProgressChart_RewardListAndDateRangeDialogs()
        {
            DocumentModel model = NewDocument();
            ProjectEntity goal = new ProjectEntity(model.GetDatabase());
            goal.Name = "Get fit";
            goal.ProjectType = Dalriza.Achieve.PTA.ProjectGoalType.Goal;
            MetricTrackingGroup reward = new MetricTrackingGroup(model.GetDatabase());
            reward.GoalId = goal.GetOrCreateGoalRecord(true).GoalId;
            reward.Title = "New bike";
            reward.Awarded = false;
            using (ProgressChartForm form = new ProgressChartForm(model))
            {
                form.Show();
                string rewards = null;
                Answer<RewardListForm>(list =>
                {
                    rewards = Describe(list);
                    list.Close();
                });
                // Export opens the reward list, whose collected text must include the goal's name
                // and the title of its unawarded reward.
                Call(form, "ExportProjects_Click");
                Assert.Contains("Get fit", rewards);
                Assert.Contains("New bike", rewards);
                string range = null;
                Answer<DateRangeDialog>(dialog =>
                {
                    range = Describe(dialog);
                    dialog.Close();
                });
                Call(form, "ProjectNameFilter_Clicked");
                // Only today's short date is checked among the date range dialog's texts.
                Assert.Contains(DateTime.Today.ToShortDateString(), range);
                form.Close();
            }
        }

        /// <summary>The texts the form's controls show, for checking what a dialog lists.</summary>
        private static string Describe(Control parent)
        {
            // Walks the control tree depth first. For each child it appends the child's text, then
            // the items of a list view or list box, then the texts beneath it, all separated by
            // '|'. The parent's own text is left out. A label showing Goals followed by a list box
            // holding Get fit gives Goals|Get fit|...
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            foreach (Control child in parent.Controls)
            {
                text.Append(child.Text).Append('|');
                Infragistics.Win.UltraWinListView.UltraListView list = child as Infragistics.Win.UltraWinListView.UltraListView;
                if (list != null)
                    foreach (Infragistics.Win.UltraWinListView.UltraListViewItem item in list.Items)
                        text.Append(item.Text).Append('|');
                ListBox box = child as ListBox;
                if (box != null)
                    foreach (object item in box.Items)
                        text.Append(item).Append('|');
                text.Append(Describe(child));
            }
            return text.ToString();
        }
    }
}
