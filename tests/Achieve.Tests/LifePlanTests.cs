using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Infragistics.Win.UltraWinGrid;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The wish wizard's Insert after a change of area, the goal Convert to Goal makes, and the goal
    /// review opened from the planning wizards.
    /// </summary>
    public class LifePlanTests
    {
        private static Control Page(Form wizard)
        {
            return (Control)typeof(BaseDocumentForm).GetProperty("ActiveFormPage", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(wizard);
        }

        /// <summary>Clicks the tool in the form's menu (File or Wizard) as the user does.</summary>
        private static void Click(Form wizard, string menuKey, string toolKey)
        {
            ToolStripDropDownItem menu = (ToolStripDropDownItem)FindTool(wizard, menuKey);
            menu.ShowDropDown();
            ToolStripItem item = FindItem(menu.DropDownItems, toolKey);
            menu.HideDropDown();
            Assert.True(item != null, toolKey + " is not in " + menuKey + " of " + wizard.GetType().Name);
            item.PerformClick();
            Application.DoEvents();
        }

        /// <summary>Presses Insert in the grid and types the text, if any, into the new row's Title.</summary>
        private static void InsertRow(Form form, RecordGrid grid, string text)
        {
            Activate(form);
            grid.Focus();
            // Mono's SendKeys types "{INS}" as a minus sign, so the key is handed to the grid as X11 hands it on.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { new KeyEventArgs(Keys.Insert) });
            Application.DoEvents();
            if (text == null) return;
            grid.ActiveCell = grid.ActiveRow.Cells["Title"];
            grid.PerformAction(UltraGridAction.EnterEditMode);
            SendKeys.SendWait(text);
            Application.DoEvents();
        }

        // On the Want page, after Insert in Health's grid and a pick of Career in the area combo,
        // Insert adds the row to Career's grid, and the wish typed there is stored under Career.
        [Fact]
        public void WishBrainstorming_InsertAfterAChangeOfAreaAddsTheRowToTheAreaShown()
        {
            DocumentModel model = NewDocument();
            ResultArea health = new ResultArea(model.GetDatabase());
            health.Name = "Health";
            ResultArea career = new ResultArea(model.GetDatabase());
            career.Name = "Career";
            MotivationWish wish = new MotivationWish(model.GetDatabase());
            wish.Title = "Run a marathon";
            wish.ResultAreaId = health.ResultAreaId;
            wish.Type = Dalriza.Achieve.DGP.MotivationType.WantAndDontHave;
            using (AchieveMainForm main = Show(model))
            {
                ClickMenu(main, Commands.ToolsWishBrainstormingWizard.ToString());
                ResultAreaForm wizard = Opened<ResultAreaForm>();
                Click(wizard, "WizardMenu", Commands.WizardInformationNextPage.ToString());
                AutoCompleteCombo combo = Field<AutoCompleteCombo>(Page(wizard), "wResultAreaCombo");
                RecordGrid grid = Field<RecordGrid>(Page(wizard), "wishesGrid");
                combo.SelectMatchingItem(health.ResultAreaId, 0);
                grid.ActiveCell = grid.Rows[0].Cells["Title"];
                InsertRow(wizard, grid, null);
                combo.SelectMatchingItem(career.ResultAreaId, 0);
                InsertRow(wizard, grid, "Get promoted");
                UltraGridRow shown = Assert.Single(grid.Rows.Cast<UltraGridRow>().Where(row => !row.Hidden));
                Assert.Equal("Get promoted", shown.Cells["Title"].Text);
                Click(wizard, "IFFileMenu", "IFCommit");
                Assert.Equal(3, model.GetDatabase().Wishes.Count);
                foreach (MotivationWish stored in model.GetDatabase().Wishes.SelectBase((Dalriza.Record.RecordSelectCriteria)null))
                    Assert.Equal(stored.Title == "Get promoted" ? career.ResultAreaId : health.ResultAreaId, stored.ResultAreaId);
                wizard.Close();
            }
        }

        // The wish list's Actions > Convert to Goal makes a goal that Tools > Thought Master
        // shows.
        [Fact]
        public void WishList_ConvertToGoalMakesAGoalThoughtMasterShows()
        {
            DocumentModel model = NewDocument();
            MotivationWish wish = new MotivationWish(model.GetDatabase());
            wish.Title = "Run a marathon";
            using (AchieveMainForm main = Show(model))
            {
                OpenOn(main, Commands.ViewGotoWishList, DocumentViewContainerId.WishList, wish.WishId);
                MainWindowDriver.WhenShown(open => open is WishConversionDialog, open => open.DialogResult = DialogResult.OK);
                ClickMenu(main.FindViewContainer((int)DocumentViewContainerId.WishList), Commands.WishActionsConvertToGoal.ToString());
                ClickMenu(main, Commands.ToolsThoughtMaster.ToString());
                ItemBrowserForm browser = Opened<ItemBrowserForm>();
                Assert.Equal("Run a marathon", Field<TextBox>(browser, "mobjTitleEdit").Text);
                browser.Close();
            }
        }

        // The weekly and the daily planning wizard's Wizard > Goal Progress opens the review of
        // the goals due, on the goal with a daily review.
        [Fact]
        public void PlanningWizards_GoalProgressReviewsTheGoalsDue()
        {
            DocumentModel model = NewDocument();
            ProjectEntity goal = new ProjectEntity(model.GetDatabase());
            goal.Name = "Get fit";
            goal.ProjectType = ProjectGoalType.Goal;
            goal.Priority = 10;
            goal.Status = ProjectStatus.NotStarted;
            goal.GetOrCreateGoalRecord(true).ProgressReviewSchedule = Dalriza.Achieve.DGP.GoalReviewSchedule.Daily;
            using (AchieveMainForm main = Show(model))
            {
                foreach (Commands wizardCommand in new[] { Commands.ToolsWeeklyPlanningWizard, Commands.ToolsDailyPlanningWizard })
                {
                    ClickMenu(main, wizardCommand.ToString());
                    WizardForm wizard = Opened<WizardForm>();
                    string reviewed = null;
                    Answer<ReviewScheduleDialog>(dialog => { reviewed = Field<Control>(dialog, "projectText").Text; dialog.Close(); });
                    Click(wizard, "WizardMenu", Commands.ToolsGoalProgress.ToString());
                    Assert.Contains("Get fit", reviewed);
                    wizard.Close();
                }
            }
        }
    }
}
