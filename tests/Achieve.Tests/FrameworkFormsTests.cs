/*
 * Exercises shared framework parts outside any document: report templates filled from report
 * objects and records, the template renderer, the recurrence dialog, and the Edit menu's undo and
 * redo state. Small private subclasses adapt protected members for the tests: GoalReport and
 * GoalRecord feed records to a report processor, RuleDialog makes the dialog's save step callable,
 * and RenameAction gives the undo manager an action whose state can be read back. Each test builds
 * its inputs, runs one framework call or a short sequence of calls, and checks the text, rule or
 * menu state that comes out.
 */
using System;
using System.Collections;
using Dalriza.Common;
using Dalriza.Common.Recurrence;
using Xunit;

namespace Achieve.Tests
{
    public class FrameworkFormsTests
    {
        /// <summary>
        /// Plain object used as a report object; the Due label on DueText is what the template's
        /// tags refer to, not the property name.
        /// </summary>
        private class Goal
        {
            public string Title { get; set; }

            [PropertyLabel("Due")]
            public string DueText { get; set; }
        }

        private class GoalReport : ReportProcessor
        {
            /// <summary>
            /// Adds one sub-report per record to the parent using the "Row" template, with "Goal"
            /// as the prefix of the tags each record fills, as in [!!Goal_Title].
            /// </summary>
            public int AddGoals(IReport parent, ArrayList goals)
            {
                return AddRecordSubReports(parent, goals, "Goal", "Row", 0);
            }

            /// <summary>
            /// Puts every record sub-report at the same outline level, 0, whatever the record.
            /// </summary>
            protected override int GetRecordSubreportOutlineLevel(DataRecord record)
            {
                return 0;
            }
        }

        /// <summary>
        /// Wraps a Goal as a DataRecord with the same property names and label, so the Row
        /// template's Goal_Title and Goal_Due tags resolve to the goal's values.
        /// </summary>
        private class GoalRecord : DataRecord
        {
            private readonly Goal goal;
            public GoalRecord(Goal goal) { this.goal = goal; }
            public string Title { get { return goal.Title; } }
            [PropertyLabel("Due")]
            public string DueText { get { return goal.DueText; } }
        }

        // A report template is rendered from records: the main template's fields take the
        // report objects' values, and one row sub-report per record follows it.
        [Fact]
        public void ReportTemplateIsRenderedFromRecords()
        {
            GoalReport processor = new GoalReport();
            // SetTemplate supplies the template text directly, keyed by name; the name set as
            // current selects "Main" for ProcessReport.
            processor.SetUseStringTemplate(true);
            processor.SetTemplateName("Main");
            processor.SetTemplate("Main", "Goals of [!!Owner_Title]\n");
            processor.SetTemplate("Row", "- [!!Goal_Title] (due [!!Goal_Due])\n");

            using (TextControlReport report = new TextControlReport())
            {
                // The "Owner" report object fills tags that begin Owner_, so [!!Owner_Title]
                // becomes "Career".
                report.SetReportObject("Owner", new Goal { Title = "Career" });
                // The main template is rendered first; the rows added afterwards follow its text.
                processor.ProcessReport(report, ReportProcessOptions.Default);
                ArrayList goals = new ArrayList();
                goals.Add(new GoalRecord(new Goal { Title = "Learn Spanish", DueText = "May" }));
                goals.Add(new GoalRecord(new Goal { Title = "Run a marathon", DueText = "June" }));
                processor.AddGoals(report, goals);

                // Carriage returns are removed so the checks can use the "\n" line ends written in
                // the templates.
                string text = report.TextControl.Text.Replace("\r", "");
                Assert.Contains("Goals of Career", text);
                Assert.Contains("- Learn Spanish (due May)", text);
                Assert.Contains("- Run a marathon (due June)", text);
                // The rows keep the order of the list: the first goal's text comes before the
                // second's.
                Assert.True(text.IndexOf("Learn Spanish") < text.IndexOf("Run a marathon"));
                // Two records added give two sub-reports, reported as the string "2".
                Assert.Equal("2", processor.SubReportCountString);
            }
        }

        // A template value given as text is written in place of its tag.
        [Fact]
        public void ReportTemplateWritesTextValue()
        {
            TemplateRenderer renderer = new TemplateRenderer();
            // Defining Owner as text makes the bare tag [!!Owner] resolve to that text, without a
            // property part.
            renderer.DefineValue("Owner", "Career");
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            renderer.RenderText("Goals of [!!Owner]", result);
            Assert.Equal("Goals of Career", result.ToString());
        }

        private class RuleDialog : RecurrenceDialog
        {
            /// <summary>
            /// The base constructor loads the controls from the given rule.
            /// </summary>
            public RuleDialog(RecurrenceRule rule) : base(rule) { }
            /// <summary>
            /// Exposes the protected TrySaveRecurrence, which writes what the dialog shows into the
            /// given rule and returns false when it refuses.
            /// </summary>
            public bool Apply(RecurrenceRule rule) { return TrySaveRecurrence(rule, false); }
        }

        // The recurrence dialog shows a rule and applies what it shows to the task's rule.
        [Fact]
        public void RecurrenceDialogAppliesItsRule()
        {
            RecurrenceRule shown = new RecurrenceRule(new DateTime(2024, 1, 1));
            // Weekly every two weeks, with two of the weekday flags set.
            shown.SetWeekly(new DateTime(2024, 1, 1), 2, false, true, false, false, true, false, false);
            shown.SetEndAfterOccurrences(6);

            // A fresh rule, so every asserted value must come from the dialog and not from the
            // rule it was built on.
            RecurrenceRule applied = new RecurrenceRule(new DateTime(2024, 1, 1));
            using (RuleDialog dialog = new RuleDialog(shown))
            {
                Assert.True(dialog.Apply(applied));
            }

            Assert.Equal(RecurrencePattern.Weekly, applied.Pattern);
            Assert.Equal(2, applied.Interval);
            Assert.True(applied.EndsAfterOccurrences);
            Assert.Equal(6, applied.Occurrences);
            DateTime occurrence = DateTime.MinValue;
            // The test expects occurrence number 2 to fall fourteen days after the start, which
            // matches the two-week interval.
            Assert.True(applied.TryGetNthOccurrence(2, ref occurrence));
            Assert.Equal(new DateTime(2024, 1, 15), occurrence.Date);
        }

        // A monthly weekday choice whose week box is emptied is refused, not a crash.
        [Fact]
        public void RecurrenceDialogRefusesAnEmptyWeekChoice()
        {
            RecurrenceRule shown = new RecurrenceRule(new DateTime(2024, 1, 1));
            shown.SetMonthlyFloating(new DateTime(2024, 1, 1), 1, RecurrenceWeek.First, RecurrenceWeekday.Monday);

            using (RuleDialog dialog = new RuleDialog(shown))
            {
                // The dialog is never shown; the combo already holds the rule's week choice from
                // the constructor, and clearing its text is what Apply must refuse.
                MainWindowDriver.Field<AutoCompleteCombo>(dialog, "MonthlyWeekCombo").Text = "";
                Assert.False(dialog.Apply(new RecurrenceRule(new DateTime(2024, 1, 1))));
            }
        }

        // Leaving a regenerating weekly pattern for the daily one makes "end by date"
        // available again.
        [Fact]
        public void RecurrenceDialogEndsByDateAgainAfterLeavingRegeneration()
        {
            RecurrenceRule shown = new RecurrenceRule(new DateTime(2024, 1, 1));
            shown.SetDaily(new DateTime(2024, 1, 1), 1);

            using (RuleDialog dialog = new RuleDialog(shown))
            {
                // The form is shown because PerformClick only raises Click on a radio button that
                // can be selected, which requires it to be visible.
                dialog.Show();
                MainWindowDriver.Field<System.Windows.Forms.RadioButton>(dialog, "WeeklyRadioButton").PerformClick();
                MainWindowDriver.Field<System.Windows.Forms.RadioButton>(dialog, "RegenerateWeeklyRadioButton").PerformClick();
                // With the regenerating weekly pattern chosen, the "end by" choice is disabled.
                Assert.False(MainWindowDriver.Field<System.Windows.Forms.RadioButton>(dialog, "ByRadioButton").Enabled);
                MainWindowDriver.Field<System.Windows.Forms.RadioButton>(dialog, "DailyRadioButton").PerformClick();
                Assert.True(MainWindowDriver.Field<System.Windows.Forms.RadioButton>(dialog, "ByRadioButton").Enabled);
            }
        }

        private class RenameAction : UndoAction
        {
            /// <summary>
            /// Undo and Redo flip this flag, and CanUndo and CanRedo read it, so the action allows
            /// exactly one of the two at a time.
            /// </summary>
            public bool Undone;
            public RenameAction() : base("Rename") { }
            public override bool CanUndo() { return !Undone; }
            public override bool CanRedo() { return Undone; }
            public override bool Undo() { Undone = true; return false; }
            public override bool Redo() { Undone = false; return false; }
        }

        // The Edit menu's Undo and Redo items follow the undo manager: enabled with the
        // action's name while there is something to undo or redo.
        [Fact]
        public void UndoAndRedoItemsFollowTheUndoManager()
        {
            CommandInfo undo = new CommandInfo("EditUndo", (long)StandardCommands.EditUndo);
            CommandInfo redo = new CommandInfo("EditRedo", (long)StandardCommands.EditRedo);
            UndoManager manager = new UndoManager();
            CommandUiState undoItem = new CommandUiState();
            CommandUiState redoItem = new CommandUiState();

            // The state objects are reused for every call, so each assert reads what the most
            // recent update wrote.
            EditMenuStateUpdater.UpdateEditItemState(undo, undoItem, manager, null);
            // An empty undo manager leaves Undo disabled.
            Assert.False(undoItem.IsEnabled);

            RenameAction action = new RenameAction();
            manager.RecordAction(action);
            EditMenuStateUpdater.UpdateEditItemState(undo, undoItem, manager, null);
            EditMenuStateUpdater.UpdateEditItemState(redo, redoItem, manager, null);
            Assert.True(undoItem.IsEnabled);
            // The item's text ends with the action name passed to the UndoAction constructor.
            Assert.EndsWith("Rename", undoItem.Text);
            Assert.False(redoItem.IsEnabled);

            manager.Undo();
            Assert.True(action.Undone);
            EditMenuStateUpdater.UpdateEditItemState(undo, undoItem, manager, null);
            EditMenuStateUpdater.UpdateEditItemState(redo, redoItem, manager, null);
            // After the undo, CanUndo returns false because Undone is set, so Undo is disabled and
            // Redo is enabled.
            Assert.False(undoItem.IsEnabled);
            Assert.True(redoItem.IsEnabled);
            Assert.EndsWith("Rename", redoItem.Text);
        }
    }
}
