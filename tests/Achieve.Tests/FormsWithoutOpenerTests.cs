/*
 * Opens forms that have no opener of their own by running the main-window command that shows them,
 * then reaches their private controls through reflection to check what they list or save. Each
 * test builds a DocumentModel holding records, opens an AchieveMainForm on it, routes a command
 * with Execute, finds the new form among the application's open forms, and closes both forms at
 * the end. Reading private fields walks the whole type hierarchy, so controls declared in base
 * form classes are found as well.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Command;
using Xunit;

namespace Achieve.Tests
{
    /// <summary>
    /// Forms with no opener, each opened through the opener its code implies, on a document holding
    /// records.
    /// </summary>
    public class FormsWithoutOpenerTests
    {
        private static AchieveMainForm OpenMain(DocumentModel model)
        {
            // Constructs an AchieveApplication only when ModelApplication.Instance is not already
            // one; the new object is not stored, so only its construction matters.
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            AchieveMainForm main = new AchieveMainForm(model);
            main.Show();
            return main;
        }

        private static T OpenedForm<T>() where T : Form
        {
            // Returns the first open form of type T in Application.OpenForms order, or null when
            // none of that type is open.
            foreach (Form form in Application.OpenForms)
                if (form is T) return (T)form;
            return null;
        }

        private static T Field<T>(object owner, string name)
        {
            // GetField with NonPublic does not return private fields declared on base types, so
            // each level is asked with DeclaredOnly, from the runtime type upward to object.
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (field != null) return (T)field.GetValue(owner);
            }
            // Reached only when no level declares the name; the exception names the runtime type,
            // not the level where the search ended.
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        // The weekly planner's time chart page is the editor page, whose picker lists the
        // document's time charts.
        [Fact]
        public void WeeklyPlanner_TimeChartPageListsTheTimeCharts()
        {
            DocumentModel model = new DocumentModel();
            // The chart is built on the model's database before the main window opens, so the
            // planner sees it from the start.
            TimeChart chart = new TimeChart(model.GetDatabase());
            chart.Name = "Work week";
            AchieveMainForm main = OpenMain(model);
            // RouteCommand with Execute returns true only when the command was handled.
            Assert.True(main.RouteCommand(new CommandInfo("ToolsWeeklyPlanningWizard", (long)Commands.ToolsWeeklyPlanningWizard), CommandHandleCode.Execute, null));
            WeekPlannerForm wizard = OpenedForm<WeekPlannerForm>();
            Control page = Field<Control>(wizard, "_timeChartPage");
            wizard.SetActiveTab(page);
            // Lets the messages queued by the tab switch run before the page is inspected.
            Application.DoEvents();
            Assert.IsType<TimeChartPlannerEditor>(page);
            AutoCompleteCombo picker = Field<AutoCompleteCombo>(page, "_ctcTimeChartPicker");
            // ItemTexts joins every item with ";", so Contains finds the chart name as a substring
            // of that joined text.
            Assert.Contains("Work week", ItemTexts(picker));
            wizard.Close();
            main.Close();
        }

        // Tools > Quick Task Entry: the entry form adds one task per entered line to the chosen project.
        [Fact]
        public void QuickTaskEntry_AddsEachLineAsATaskOfTheProject()
        {
            DocumentModel model = new DocumentModel();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Build shed";
            AchieveMainForm main = OpenMain(model);
            Assert.True(main.RouteCommand(new CommandInfo("ToolsQuickTaskEntry", (long)Commands.ToolsQuickTaskEntry), CommandHandleCode.Execute, null));
            EntryEditorForm entry = OpenedForm<EntryEditorForm>();
            // Looked up on EntryEditorForm itself, so the field must be declared on that type;
            // setting it stands in for choosing the project in the form.
            typeof(EntryEditorForm).GetField("selectedProjectId", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(entry, project.ProjectId);
            // The empty middle line must not become a task: the test expects exactly two names.
            Field<TextBox>(entry, "detailsTextBox").Text = "Buy wood\r\n\r\nCut boards";
            Field<Infragistics.Win.Misc.UltraButton>(entry, "okButton").PerformClick();
            System.Collections.Generic.List<string> names = new System.Collections.Generic.List<string>();
            // The null criteria is cast so the call binds to the RecordSelectCriteria overload;
            // every task is then filtered to the chosen project.
            foreach (TaskRecord task in model.GetDatabase().Tasks.SelectBase((Dalriza.Record.RecordSelectCriteria)null))
                if (task.ProjectId == project.ProjectId) names.Add(task.Name);
            // Sorting makes the comparison independent of the order in which the tasks come back.
            names.Sort();
            Assert.Equal("Buy wood;Cut boards", string.Join(";", names));
            entry.Close();
            main.Close();
        }

        private static string ItemTexts(AutoCompleteCombo combo)
        {
            // Each display text is followed by ";", so two items give "A;B;" and an empty combo
            // gives "".
            string texts = "";
            foreach (Infragistics.Win.ValueListItem item in combo.Items)
                texts += item.DisplayText + ";";
            return texts;
        }
    }
}
