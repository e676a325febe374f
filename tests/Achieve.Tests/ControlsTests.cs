using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinTree;
using Xunit;

namespace Achieve.Tests
{
    public class ControlsTests
    {
        private readonly TreeFolder calendar = new TreeFolder(Guid.NewGuid(), "Calendar");
        private readonly OptionsPageNode display = new OptionsPageNode(Guid.NewGuid(), "Display", null, null);
        private readonly OptionsPageNode reminders = new OptionsPageNode(Guid.NewGuid(), "Reminders", null, null);
        private readonly OptionsPageNode general = new OptionsPageNode(Guid.NewGuid(), "General", null, null);
        private readonly TreeFolder sync = new TreeFolder(Guid.NewGuid(), "Sync");
        private readonly OptionsPageNode outlook = new OptionsPageNode(Guid.NewGuid(), "Outlook", null, null);

        private OptionTree MakeOptions()
        {
            OptionTree options = new OptionTree();
            calendar.AddElement(display);
            calendar.AddElement(reminders);
            sync.AddElement(outlook);
            options.AddElement(calendar);
            options.AddElement(general);
            options.AddElement(sync);
            return options;
        }

        private static UltraTreeNode NodeOf(OptionTreeControl tree, OptionElement element)
        {
            return tree.GetNodeByKey(element.GetGuid().ToString());
        }

        // The options dialog's tree shows its folders and pages as nodes, titled and nested
        // as the option tree holds them, with only the first root opened.
        [Fact]
        public void OptionTreeShowsFoldersAndPages()
        {
            using (OptionTreeControl tree = new OptionTreeControl())
            {
                tree.SetOptionTree(MakeOptions());

                Assert.Equal(3, tree.Nodes.Count);
                Assert.Equal("Calendar", tree.Nodes[0].Text);
                Assert.Equal("General", tree.Nodes[1].Text);
                Assert.Equal("Sync", tree.Nodes[2].Text);
                Assert.Equal(2, tree.Nodes[0].Nodes.Count);
                Assert.Equal("Display", tree.Nodes[0].Nodes[0].Text);
                Assert.Same(reminders, tree.Nodes[0].Nodes[1].Tag);
                Assert.Same(outlook, tree.Nodes[2].Nodes[0].Tag);
                Assert.True(tree.Nodes[0].Expanded);
                Assert.False(tree.Nodes[2].Expanded);
            }
        }

        // Activating a page node makes it the page the dialog shows; activating a folder
        // shows the page last opened in that folder.
        [Fact]
        public void ActivatedNodeGivesThePageToShow()
        {
            using (OptionTreeControl tree = new OptionTreeControl())
            {
                tree.SetOptionTree(MakeOptions());

                tree.ActiveNode = NodeOf(tree, reminders);
                Assert.Same(reminders, tree.SelectedOption);

                tree.ActiveNode = NodeOf(tree, general);
                Assert.Same(general, tree.SelectedOption);

                tree.ActiveNode = NodeOf(tree, calendar);
                Assert.Same(reminders, tree.SelectedOption);
            }
        }

        // The dialog saves which branches were open and opens them again after the tree is
        // rebuilt.
        [Fact]
        public void ExpansionStateSurvivesAReload()
        {
            OptionTree options = MakeOptions();
            using (OptionTreeControl tree = new OptionTreeControl())
            {
                tree.SetOptionTree(options);
                tree.Nodes[0].Expanded = false;
                tree.Nodes[2].Expanded = true;
                object state = tree.SaveNodeExpansionState();

                tree.SetOptionTree(options);
                Assert.True(tree.Nodes[0].Expanded);
                tree.RestoreNodeExpansionState(state);

                Assert.False(tree.Nodes[0].Expanded);
                Assert.True(tree.Nodes[2].Expanded);
            }
        }

        // Record selection: items checked by id come back as the checked elements; with cascading on,
        // checking a folder checks everything below it.
        [Fact]
        public void CheckedItemsAreReadBack()
        {
            using (OptionTreeControl tree = new OptionTreeControl())
            {
                tree.SetOptionTree(MakeOptions());
                tree.SetShowCheckboxes(true);
                tree.CascadeCheckState = true;

                tree.SetNodeCheckState(new ArrayList { calendar.GetGuid() }, CheckState.Checked);

                ArrayList checkedElements = tree.GetCheckedElements(CheckState.Checked);
                Assert.Equal(new object[] { calendar, display, reminders }, checkedElements.ToArray());
                Assert.Equal(CheckState.Unchecked, NodeOf(tree, outlook).CheckedState);
            }
        }

        // Metric reminder: the time box lists the day's times in quarter hours, shows the stored
        // time and reads back the time the user typed.
        [Fact]
        public void TimeOfDayBoxReadsTheTypedTime()
        {
            using (Form form = new Form())
            {
                TimeOfDayComboBox box = new TimeOfDayComboBox();
                form.Controls.Add(box);
                form.Show();

                box.RefreshListValues();
                Assert.Equal(96, box.Items.Count);
                Assert.Equal(new DateTime(2000, 1, 1, 0, 0, 0), box.Items[0].DataValue);
                Assert.Equal(new DateTime(2000, 1, 1, 23, 45, 0), box.Items[95].DataValue);
                Assert.Equal(DateUtil.FormatShortTime(new DateTime(2000, 1, 1, 9, 15, 0)), box.Items[37].DisplayText);

                box.SetTime(new DateTime(2024, 5, 6, 7, 45, 0));
                Assert.Equal(new TimeSpan(7, 45, 0), box.ReactivateValueListOwner().TimeOfDay);

                box.EnterEditMode(false);
                box.EditorWithCombo.SetText(DateUtil.FormatShortTime(new DateTime(2000, 1, 1, 18, 20, 0)));
                Assert.True(box.ExitEditModeIfActive());
                Assert.Equal(new TimeSpan(18, 20, 0), box.ReactivateValueListOwner().TimeOfDay);
            }
        }

        // Metric reminder: text that is no time is refused rather than read as midnight.
        [Fact]
        public void TimeOfDayBoxRefusesTextThatIsNoTime()
        {
            using (Form form = new Form())
            {
                TimeOfDayComboBox box = new TimeOfDayComboBox();
                form.Controls.Add(box);
                form.Show();

                box.RefreshListValues();
                box.EnterEditMode(false);
                box.EditorWithCombo.SetText("lunch");
                Assert.False(box.ExitEditModeIfActive());
            }
        }

        // Date boxes: "d+3" is read as three days from today.
        [Fact]
        public void DateTextCountsDaysFromToday()
        {
            bool success = true;
            Assert.Equal(DateTime.Today.AddDays(3), DateTimeInputEditor.ParseDate("d+3", ref success));
            Assert.True(success);
        }

        private class LeavableDateEditor : DateEditor
        {
            public bool CanLeave()
            {
                CancelEventArgs e = new CancelEventArgs();
                OnValidating(e);
                return !e.Cancel;
            }

            public void Type(char key)
            {
                OnEditorKeyPress(new KeyPressEventArgs(key));
            }
        }

        // Date fields: a date written to the editor is read back (a date past the last allowed one
        // is taken as that one); an invalid date empties it, and an editor that must hold a date
        // cannot be left empty.
        [Fact]
        public void DateEditorReadsAndWritesTheDate()
        {
            using (LeavableDateEditor editor = new LeavableDateEditor())
            {
                DateTime fallback = new DateTime(2001, 2, 3);
                editor.MaxDate = new DateTime(2030, 12, 31);

                editor.SetDate(new DateTime(2024, 3, 15), true);
                Assert.Equal(new DateTime(2024, 3, 15), editor.GetDate(fallback));

                editor.SetDate(new DateTime(2040, 1, 1), true);
                Assert.Equal(new DateTime(2030, 12, 31), editor.GetDate(fallback));

                editor.SetDate(DateTime.MinValue, false);
                Assert.Equal(fallback, editor.GetDate(fallback));
                Assert.True(editor.CanLeave());

                editor.SetAllowNull(false);
                Assert.False(editor.CanLeave());
                editor.SetDate(new DateTime(2024, 3, 15), true);
                Assert.True(editor.CanLeave());
            }
        }

        // Date fields: typing T enters today's date.
        [Fact]
        public void TypingTEntersToday()
        {
            using (LeavableDateEditor editor = new LeavableDateEditor())
            {
                editor.SetDate(new DateTime(2020, 1, 1), true);
                editor.Type('t');
                Assert.Equal(DateTime.Today, editor.GetDate(DateTime.MinValue));
            }
        }

        private class TypingCombo : AutoCompleteCombo
        {
            public void Type(string keys)
            {
                foreach (char key in keys)
                    OnKeyPress(new KeyPressEventArgs(key));
            }
        }

        // Pick lists: in a list-only combo, typed letters select the first item starting with them.
        [Fact]
        public void TypedLettersSelectTheMatchingItem()
        {
            using (TypingCombo combo = new TypingCombo())
            {
                combo.DropDownStyle = DropDownStyle.DropDownList;
                combo.Items.Add("Career");
                combo.Items.Add("Family");
                combo.Items.Add("Fitness");
                combo.Items.Add("Finance");

                combo.Type("fin");

                Assert.Equal(3, combo.SelectedIndex);
                Assert.Equal("Finance", combo.Value);
            }
        }

        // Notes fields: the editor shows its text over several lines, a line for each line typed
        // and long lines wrapped at the editor's width.
        [Fact]
        public void MultilineEditorShowsTextOverSeveralLines()
        {
            using (Form form = new Form())
            {
                MultilineTextEditor editor = new MultilineTextEditor();
                editor.SetBounds(0, 0, 120, 80);
                form.Controls.Add(editor);
                form.Show();

                editor.Text = "Plan\r\nCall the bank about the new savings account";

                TextBox box = ((EditorWithText)editor.Editor).TextBox;
                int call = box.GetLineFromCharIndex(box.Text.IndexOf("Call"));
                Assert.True(call > box.GetLineFromCharIndex(0));
                Assert.True(box.GetLineFromCharIndex(box.Text.Length - 1) > call);
                Assert.Equal("Plan\r\nCall the bank about the new savings account", editor.Text);
            }
        }

        // A drag's tooltip is as wide as its widest line: a shorter line added below does
        // not narrow it.
        [Fact]
        public void TooltipKeepsTheWidthOfItsWidestLine()
        {
            using (MultiLineTooltip tip = new MultiLineTooltip(null))
            {
                tip.AddLine("Call the bank");
                int width = tip.Width;
                tip.AddLine("Go");
                Assert.Equal(width, tip.Width);
            }
        }

        // A tooltip made without a parent is placed at the point given.
        [Fact]
        public void TooltipWithoutParentIsPlacedAtThePoint()
        {
            using (MultiLineTooltip tip = new MultiLineTooltip(null))
            {
                tip.AddLine("Call the bank");
                tip.PositionAt(new System.Drawing.Point(40, 30));
                Assert.Equal(new System.Drawing.Point(40, 30), tip.Location);
            }
        }
    }
}
