/*
 * Drive single controls inside the main window's views and tools: a link label's click, a browser
 * form's buttons, a resource grid, a note editor and a project tree's completed filter. Each test
 * fills a new document with a few records, shows the main form through OpenMain, acts on a control
 * reached by reflection and closes every open form at the end. Two tests also save to a temporary
 * file and open it in a new document to check that the change was written.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The home overview's quick entry link, the Thought Master's buttons, the resources list, the
    /// notes editor on save and the project explorer's completed filter, each driven from the main
    /// window on a document of several records.
    /// </summary>
    public class ViewControlActionsTests
    {
        private static AchieveMainForm OpenMain(DocumentModel model)
        {
            // An AchieveApplication is constructed only when ModelApplication.Instance is not
            // already one. Otherwise the existing instance is left as it is.
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            return Show(model);
        }

        /// <summary>
        /// Returns the first open form of type T in OpenForms order, or null when none is open, so
        /// callers can assert on the result.
        /// </summary>
        private static T OpenedForm<T>() where T : Form
        {
            foreach (Form form in Application.OpenForms)
                if (form is T) return (T)form;
            return null;
        }

        private static void CloseOpenedForms(AchieveMainForm main)
        {
            // OpenForms is copied first because closing a form removes it from that collection
            // during the loop. The main form is closed last, after all the others.
            foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
                if (form != main) form.Close();
            main.Close();
        }

        // The home overview's Quick Task Entry link opens the quick entry form.
        [Fact]
        public void HomeOverview_QuickTaskEntryLinkOpensTheQuickEntryForm()
        {
            DocumentModel model = new DocumentModel();
            new ProjectEntity(model.GetDatabase()).Name = "Build shed";
            new ProjectEntity(model.GetDatabase()).Name = "Paint house";
            AchieveMainForm main = OpenMain(model);
            ModelEditorView overview = (ModelEditorView)main.DisplayViewContainer((int)DocumentViewContainerId.HomeOverview);
            LinkLabel link = Field<LinkLabel>(overview, "primaryLinkLabel");
            // OnLinkClicked is protected, so it is invoked by reflection with the label's first
            // link, or with a null link when the label has none.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links.Count > 0 ? link.Links[0] : null) });
            Assert.NotNull(OpenedForm<EntryEditorForm>());
            CloseOpenedForms(main);
        }

        // Tools > Thought Master steps through the goals by Next and Previous, shows the goal
        // a goal flows to, and Details opens the shown goal's form.
        [Fact]
        public void ThoughtMaster_ButtonsStepThroughTheGoalsAndOpenTheGoal()
        {
            DocumentModel model = new DocumentModel();
            ProjectDataSet db = model.GetDatabase();
            ProjectRecord[] goals = new ProjectRecord[3];
            string[] names = { "Get fit", "Run a marathon", "Write a book" };
            for (int i = 0; i < 3; i++)
            {
                ProjectEntity goal = new ProjectEntity(db);
                goal.ProjectType = ProjectGoalType.Goal;
                goal.Name = names[i];
                // Priorities 3, 2 and 1 run in reverse of name order. Each goal's record is kept
                // for its ids and for the parent link set below.
                goal.Priority = 3 - i;
                goals[i] = goal.GetOrCreateGoalRecord(true);
            }
            // Run a marathon's parent is Get fit, which is the link that Flows To follows.
            goals[1].ParentGoalId = goals[0].GoalId;
            AchieveMainForm main = OpenMain(model);
            Run(main, Commands.ToolsThoughtMaster);
            ItemBrowserForm browser = OpenedForm<ItemBrowserForm>();
            TextBox title = Field<TextBox>(browser, "mobjTitleEdit");
            Infragistics.Win.Misc.UltraButton previous = Field<Infragistics.Win.Misc.UltraButton>(browser, "mobjPreviousButton");
            Infragistics.Win.Misc.UltraButton next = Field<Infragistics.Win.Misc.UltraButton>(browser, "mobjNextButton");
            // Three Previous clicks come before any title is read. The three titles read between
            // Next clicks must all differ, which shows that each step lands on another goal.
            for (int i = 0; i < 3; i++) previous.PerformClick();
            string first = title.Text;
            next.PerformClick();
            string second = title.Text;
            next.PerformClick();
            string third = title.Text;
            Assert.Equal(3, new System.Collections.Generic.HashSet<string>(new[] { first, second, third }).Count);
            Assert.Contains(first, names);
            // Run a marathon flows to Get fit.
            while (title.Text != "Run a marathon") previous.PerformClick();
            // Flows To shows the parent goal and keeps the browser open.
            Field<Infragistics.Win.Misc.UltraButton>(browser, "mobjFlowsToButton").PerformClick();
            Assert.Equal("Get fit", title.Text);
            Assert.True(browser.Visible);
            Field<Infragistics.Win.Misc.UltraButton>(browser, "mobjDetailsButton").PerformClick();
            // After Details, the document's information form for Get fit's project must be a
            // GoalMainForm.
            Assert.IsType<GoalMainForm>(model.GetInformationForm(80, goals[0].ProjectId));
            CloseOpenedForms(main);
        }

        // View > Go To Resources shows the document's resources by name in the view's grid.
        [Fact]
        public void Resources_GridShowsTheResources()
        {
            DocumentModel model = new DocumentModel();
            new Resource(model.GetDatabase()).ResourceName = "Ann";
            new Resource(model.GetDatabase()).ResourceName = "Bob";
            AchieveMainForm main = OpenMain(model);
            Run(main, Commands.ViewGotoResources);
            ViewContainerForm container = (ViewContainerForm)main.FindViewContainer((int)DocumentViewContainerId.Resources);
            // The names are sorted before comparing, so the grid's row order does not matter. The
            // ResourceName column must also be visible.
            RecordGrid grid = Field<RecordGrid>(container.ChildView, "detailGrid");
            Assert.Equal(2, grid.Rows.Count);
            Assert.False(grid.DisplayLayout.Bands[0].Columns["ResourceName"].Hidden);
            string[] shown = { grid.Rows[0].Cells["ResourceName"].Text, grid.Rows[1].Cells["ResourceName"].Text };
            Array.Sort(shown);
            Assert.Equal("Ann;Bob", string.Join(";", shown));
            CloseOpenedForms(main);
        }

        // Text typed into the notes view's editor is in the file File > Save writes.
        [Fact]
        public void Notes_EditorTextIsSavedWithTheFile()
        {
            DocumentModel model = new DocumentModel();
            Note ideas = new Note(model.GetDatabase());
            ideas.Title = "Ideas";
            new Note(model.GetDatabase()).Title = "Books";
            string file = System.IO.Path.GetTempFileName();
            try
            {
                AchieveMainForm main = OpenMain(model);
                ChildViewBase view = OpenOn(main, Commands.ViewGotoNotes, DocumentViewContainerId.Notes, ideas.RecordId);
                // Typing is done by setting Text on the private rtbNote editor of the note view
                // opened on Ideas.
                Field<RichNotesEditor>(view, "rtbNote").Text = "Plant a garden";
                // File > Save ends in the document's SaveModel (ModelApplication.RouteCommand).
                Assert.True(((IDocumentFile)model).SaveModel(file));
                // Forms are closed before the file is read into a new document, which must hold
                // the typed text in the Ideas note.
                CloseOpenedForms(main);
                DocumentModel reopened = new DocumentModel();
                Assert.True(reopened.OpenModel(file));
                NoteItem saved = reopened.GetDatabase().Notes.FindById(ideas.RecordId);
                Assert.Contains("Plant a garden", saved.NoteText);
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }

        // A project completed from the project list leaves the week schedule's project
        // explorer while Show Completed Projects is off, and comes back when it is ticked.
        [Fact]
        public void ProjectExplorer_HidesCompletedProjectsUnlessShown()
        {
            DocumentModel model = new DocumentModel();
            ProjectEntity shed = new ProjectEntity(model.GetDatabase());
            shed.Name = "Build shed";
            new ProjectEntity(model.GetDatabase()).Name = "Paint house";
            AchieveMainForm main = OpenMain(model);
            OpenOn(main, Commands.ViewGotoProjects, DocumentViewContainerId.Projects, shed.ProjectId);
            // With Build shed selected in the project list, Complete Project completes it through
            // the main form's command.
            Run(main, Commands.ProjectActionsCompleteProject);
            Run(main, Commands.ViewGotoWeeklySchedule);
            ProjectTreePanel panel = Find<ProjectTreePanel>(main.FindViewContainer((int)DocumentViewContainerId.WeekSchedule));
            Infragistics.Win.UltraWinTree.UltraTree tree = Find<Infragistics.Win.UltraWinTree.UltraTree>(panel);
            CheckBox showCompleted = Field<CheckBox>(panel, "chkShowCompleted");
            // The filter starts off, so completed projects must be missing from the tree.
            Assert.False(showCompleted.Checked);
            // The pointer entering the tree brings it up to date at once.
            typeof(Control).GetMethod("OnMouseEnter", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { EventArgs.Empty });
            // NodeTexts flattens the whole tree, so the Contains checks match names at any depth.
            string shown = NodeTexts(tree.Nodes);
            Assert.Contains("Paint house", shown);
            Assert.DoesNotContain("Build shed", shown);
            showCompleted.Checked = true;
            Assert.Contains("Build shed", NodeTexts(tree.Nodes));
            showCompleted.Checked = false;
            CloseOpenedForms(main);

            // The completion is in the file: the reopened document's explorer leaves the project out.
            string file = System.IO.Path.GetTempFileName();
            try
            {
                // The file is saved after the first main form is closed. A second main form is
                // then opened on the reopened document, and its tree is checked without the
                // mouse-enter step.
                Assert.True(model.SaveModel(file));
                DocumentModel reopened = new DocumentModel();
                Assert.True(reopened.OpenModel(file));
                main = OpenMain(reopened);
                tree = Find<Infragistics.Win.UltraWinTree.UltraTree>(Find<ProjectTreePanel>(main.FindViewContainer((int)DocumentViewContainerId.WeekSchedule)));
                Assert.Contains("Paint house", NodeTexts(tree.Nodes));
                Assert.DoesNotContain("Build shed", NodeTexts(tree.Nodes));
                CloseOpenedForms(main);
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }

        /// <summary>
        /// Writes each node's text followed by "|" and then its children's texts, depth-first. For
        /// example, A with child B, followed by C, gives "A|B|C|". An empty collection gives "".
        /// </summary>
        private static string NodeTexts(Infragistics.Win.UltraWinTree.TreeNodesCollection nodes)
        {
            string texts = "";
            foreach (Infragistics.Win.UltraWinTree.UltraTreeNode node in nodes)
                texts += node.Text + "|" + NodeTexts(node.Nodes);
            return texts;
        }
    }
}
