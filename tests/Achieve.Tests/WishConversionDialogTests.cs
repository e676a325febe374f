/*
 * Checks that converting a wish from the wish list goes through the conversion dialog. A handler
 * set up before the menu click reads the title the dialog shows, types a new one and presses OK.
 * The test then finds exactly one project in the database, named with the new title and typed as a
 * goal.
 */
using System;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The wish conversion dialog.
    /// </summary>
    public class WishConversionDialogTests
    {
        // The wish list's Actions > Convert to Goal... shows the wish in the conversion dialog
        // (WishConversionDialog); the title rephrased there and OK make the goal.
        [Fact]
        public void ConvertToGoal_ShowsTheWishConversionDialogAndTakesItsTitle()
        {
            DocumentModel model = NewDocument();
            MotivationWish wish = new MotivationWish(model.GetDatabase());
            wish.Title = "Not be overweight";
            // Filled in by the dialog handler; it stays null if the dialog never appears, which
            // fails the comparison below.
            string shown = null;
            using (AchieveMainForm main = MainWindowDriver.Show(model))
            {
                OpenOn(main, Commands.ViewGotoWishList, DocumentViewContainerId.WishList, wish.WishId);
                // Set up before the menu click that shows the dialog, so it runs while that
                // command runs.
                WhenShown(open => open is WishConversionDialog, open =>
                {
                    TextBox title = Field<TextBox>(open, "nameTextBox");
                    shown = title.Text;
                    title.Text = "Reach a healthy weight";
                    Field<Button>(open, "okButton").PerformClick();
                });
                ClickMenu(main.FindViewContainer((int)DocumentViewContainerId.WishList), Commands.WishActionsConvertToGoal.ToString());
                Assert.Equal("Not be overweight", shown);
                ProjectEntity goal = (ProjectEntity)Assert.Single(model.GetDatabase().Projects.GetAllRecords());
                Assert.Equal("Reach a healthy weight", goal.Name);
                Assert.Equal(ProjectGoalType.Goal, goal.ProjectType);
            }
        }
    }
}
