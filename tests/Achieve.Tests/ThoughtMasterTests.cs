using System.Collections.Generic;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Infragistics.Win.Misc;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The Thought Master's Random button.
    /// </summary>
    public class ThoughtMasterTests
    {
        // Tools > Thought Master, the Random button picks among all the goals by their
        // weights, the last goal too.
        [Fact]
        public void ThoughtMaster_RandomReachesEveryGoal()
        {
            DocumentModel model = NewDocument();
            foreach (string name in new[] { "Get fit", "Read more" })
            {
                ProjectEntity goal = new ProjectEntity(model.GetDatabase());
                goal.Name = name;
                goal.ProjectType = ProjectGoalType.Goal;
                goal.GetOrCreateGoalRecord(true);
            }
            using (AchieveMainForm main = Show(model))
            {
                ClickMenu(main, Commands.ToolsThoughtMaster.ToString());
                ItemBrowserForm browser = Opened<ItemBrowserForm>();
                HashSet<string> shown = new HashSet<string>();
                // Each click misses a goal by chance with odds 1/2, so 60 clicks show both.
                for (int i = 0; i < 60; i++)
                {
                    Field<UltraButton>(browser, "mobjRandomButton").PerformClick();
                    shown.Add(Field<TextBox>(browser, "mobjTitleEdit").Text);
                }
                browser.Close();
                Assert.Equal(new HashSet<string> { "Get fit", "Read more" }, shown);
            }
        }
    }
}
