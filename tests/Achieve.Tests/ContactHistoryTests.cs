using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;
using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Contact history: an entry edited in its form from the contact form's history page.
    /// </summary>
    public class ContactHistoryTests
    {
        /// <summary>Selects the form's tabs in turn until the page holding the named grid shows.</summary>
        private static RecordGrid ShowGrid(Form form, string name)
        {
            foreach (ActiproSoftware.UIStudio.TabStrip.TabStrip strip in All(form).OfType<ActiproSoftware.UIStudio.TabStrip.TabStrip>().ToList())
                for (int i = 0; i < strip.Pages.Count; i++)
                {
                    strip.SelectedIndex = i;
                    Application.DoEvents();
                    RecordGrid grid = All(strip.Pages[i]).OfType<RecordGrid>().FirstOrDefault(g => g.Name == name);
                    if (grid != null)
                        return grid;
                }
            return null;
        }

        // A contact history entry opened from the contact form's history page keeps the
        // subject and duration edited in its form after File > Save and Close in both forms.
        [Fact]
        public void ContactHistoryForm_SaveAndCloseKeepsTheEdits()
        {
            DocumentModel model = NewDocument();
            Contact contact = new Contact(model.GetDatabase());
            contact.LastName = "Ross";
            ContactHistoryEntry entry = new ContactHistoryEntry(model.GetDatabase());
            entry.ContactId = contact.ContactId;
            entry.Subject = "First call";
            using (AchieveMainForm main = Show(model))
            {
                Run(main, Commands.ViewGotoContacts);
                Form form = (Form)((ViewContainerForm)main.ActiveMdiChild).ChildView.OpenRecordForm(contact, false);
                Application.DoEvents();
                RecordGrid grid = ShowGrid(form, "mHistoryGrid");
                List<Form> before = Application.OpenForms.Cast<Form>().ToList();
                grid.ActiveRow = grid.Rows[0];
                grid.OpenSelectedRows();
                Application.DoEvents();
                Form history = Application.OpenForms.Cast<Form>().First(open => !before.Contains(open));
                Control page = Field<Control>(history, "Panel");
                Field<TextBox>(page, "subjectEdit").Text = "Follow-up call";
                Field<DurationComboEditor>(page, "durationEditor").Text = "2 hours";
                ClickMenu(history, "IFCommitAndClose");
                Assert.True(history.IsDisposed);
                ClickMenu(form, "IFCommitAndClose");
                Assert.True(form.IsDisposed);
                System.Data.DataRow row = model.GetDatabase().GetDataSet().Tables["ContactHistories"].Rows[0];
                Assert.Equal("Follow-up call", row["Subject"]);
                Assert.Equal(System.TimeSpan.FromHours(2), row["Duration"]);
            }
        }
    }
}
