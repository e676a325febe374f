using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Common;
using Infragistics.Win.UltraWinGrid;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Edit and Help commands of the information forms: Pick Up Record and Drop on the project
    /// form's risks, and the contact form's Help > About and Edit > Clear.
    /// </summary>
    public class FormEditCommandsTests
    {
        private static void SelectRow(RecordGrid grid, Guid id)
        {
            UltraGridRow row = grid.FindRowById(id, grid.Rows, true);
            grid.Selected.Rows.Clear();
            grid.ActiveRow = row;
            row.Selected = true;
            Application.DoEvents();
        }

        // In the project form Edit > Pickup Record on a risk, then Drop As Child on another
        // risk moves it under that one (Edit > Undo takes it back), and Drop Copy at Same Level
        // puts a copy beside the active risk.
        [Fact]
        public void ProjectForm_PickupRecordAndDrop_MovesOrCopiesTheRiskWhereItIsDropped()
        {
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Kitchen";
            RiskRecord late = new RiskRecord(model.GetDatabase());
            late.ProjectId = project.ProjectId;
            late.Title = "Late delivery";
            RiskRecord rain = new RiskRecord(model.GetDatabase());
            rain.ProjectId = project.ProjectId;
            rain.Title = "Rain";
            using (AchieveMainForm main = Show(model))
            {
                RecordGrid grid;
                BaseDocumentForm form = OpenRisks(main, project, out grid);
                SelectRow(grid, rain.RiskId);
                ClickMenu(form, StandardCommands.ActionsRecordPickup.ToString());
                SelectRow(grid, late.RiskId);
                ClickMenu(form, StandardCommands.ActionsRecordDropAsChild.ToString());
                RiskRecord moved = (RiskRecord)grid.GetRecord(grid.FindRowById(rain.RiskId, grid.Rows, true));
                Assert.Equal(late.RiskId, moved.ParentRiskId);
                ClickMenu(form, StandardCommands.EditUndo.ToString());
                Assert.Equal(Guid.Empty, moved.ParentRiskId);

                SelectRow(grid, late.RiskId);
                ClickMenu(form, StandardCommands.ActionsRecordDropCopyAtSameLevel.ToString());
                List<string> titles = new List<string>();
                foreach (UltraGridRow row in grid.Rows)
                    titles.Add(row.Cells["Title"].Text);
                titles.Sort();
                Assert.Equal(new[] { "Late delivery", "Rain", "Rain" }, titles);
                form.Dispose();
            }
        }

        // Help > About of an information form (here the contact form) opens the about
        // box, as the main window's Help > About does.
        [Fact]
        public void ContactForm_HelpAbout_OpensTheAboutBox()
        {
            DocumentModel model = NewDocument();
            ModelApplication application = ModelApplication.Instance;
            if (application.Settings == null)
            {
                // The registration the program's start sets up, which the about box shows.
                application.SetRegistration(new PreferenceSet(LicenseToken.LoadFromDisk(PreferenceSet.StorageId)));
                typeof(AchieveApplication).GetMethod("OnFirstUseStartUp", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(application, null);
            }
            Contact contact = new Contact(model.GetDatabase());
            contact.LastName = "Ross";
            using (AchieveMainForm main = Show(model))
            {
                Run(main, Commands.ViewGotoContacts);
                BaseDocumentForm form = (BaseDocumentForm)((ViewContainerForm)main.ActiveMdiChild).ChildView.OpenRecordForm(contact, false);
                Application.DoEvents();
                Activate(form);
                ClickMenu(form, StandardCommands.HelpAbout.ToString());
                AboutBox about = Opened<AboutBox>();
                Assert.NotNull(about);
                about.Close();
                form.Dispose();
            }
        }

        // In an information form Edit > Clear takes the selected text out of the focused
        // text box (here the contact form's last name).
        [Fact]
        public void ContactForm_EditClear_RemovesTheSelectedText()
        {
            DocumentModel model = NewDocument();
            Contact contact = new Contact(model.GetDatabase());
            contact.LastName = "Ross Smith";
            using (AchieveMainForm main = Show(model))
            {
                Run(main, Commands.ViewGotoContacts);
                BaseDocumentForm form = (BaseDocumentForm)((ViewContainerForm)main.ActiveMdiChild).ChildView.OpenRecordForm(contact, false);
                Application.DoEvents();
                Activate(form);
                TextBox lastName = Field<TextBox>(Field<Control>(form, "m_mainPage"), "LastNameText");
                lastName.Focus();
                lastName.Select(4, 6);
                Application.DoEvents();
                ClickMenu(form, StandardCommands.EditClear.ToString());
                Assert.Equal("Ross", lastName.Text);
                form.Dispose();
            }
        }
    }
}
