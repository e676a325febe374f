using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Command;
using Dalriza.Common;
using Infragistics.Win.UltraWinGrid;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The contact form's e-mail grid: one primary address.
    /// </summary>
    public class ContactEmailTests
    {
        // In the contact form's e-mail grid the user ticks Primary on the second address;
        // after Save and Close it is the contact's one primary address (the grid wrote the row
        // past EmailAddressRecord.IsPrimary, and the form's copy of the data held no contact to ask).
        [Fact]
        public void ContactForm_PrimaryEmailTickedInTheGrid_ClearsTheOtherPrimary()
        {
            DocumentModel model = NewDocument();
            Contact contact = new Contact(model.GetDatabase());
            contact.LastName = "Ross";
            EmailAddressRecord home = new EmailAddressRecord(model.GetDatabase());
            home.ContactId = contact.ContactId;
            home.Address = "home@example.org";
            home.IsPrimary = true;
            EmailAddressRecord work = new EmailAddressRecord(model.GetDatabase());
            work.ContactId = contact.ContactId;
            work.Address = "work@example.org";
            using (AchieveMainForm main = Show(model))
            {
                ChildViewBase view = OpenOn(main, Commands.ViewGotoContacts, DocumentViewContainerId.Contacts, contact.ContactId);
                BaseDocumentForm form = (BaseDocumentForm)view.OpenRecordForm(contact, false);
                Application.DoEvents();
                RecordGrid mails = null;
                foreach (Control control in All(form))
                    if (control is RecordGrid && control.Name == "MeetingGrid")
                        mails = (RecordGrid)control;
                foreach (UltraGridRow row in mails.Rows)
                    if (row.Cells["Address"].Text == "work@example.org")
                        row.Cells["IsPrimary"].Value = true;
                Assert.True(form.RouteCommand(new CommandInfo("IFCommitAndClose", (long)StandardCommands.IFCommitAndClose), CommandHandleCode.Execute, null));
                Application.DoEvents();
                Assert.True(work.IsPrimary);
                Assert.False(home.IsPrimary);
            }
        }
    }
}
