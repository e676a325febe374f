/*
 * Drives Edit > Advanced Find through the main window and checks which record each match row
 * points to. Each test builds a fresh document, adds records straight to its database, shows the
 * main window, and calls Search, which opens the find window, types the text and starts the
 * search. The found rows are read from the matches list, whose item tags carry the match info.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;
using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// Edit > Advanced Find over the record kinds its options name.
    /// </summary>
    public class AdvancedFindTests
    {
        // With the options as the find window opens (past items left out), a coming appointment is found.
        [Fact]
        public void AdvancedFind_FindsAComingAppointment()
        {
            DocumentModel model = NewDocument();
            AppointmentRecord appointment = new AppointmentRecord(model.GetDatabase());
            appointment.Subject = "Quokka review";
            // Two days ahead at 9:00 to 10:00, so the appointment is still found while past items
            // are left out.
            appointment.StartDateTime = DateTime.Today.AddDays(2).AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddDays(2).AddHours(10);
            using (AchieveMainForm main = Show(model))
            {
                FindForm find = Search(main, "Quokka");
                ListView matches = Field<ListView>(find, "lvMatches");
                Assert.Single(matches.Items);
                Assert.Same(appointment, ((PatternMatchInfo)matches.Items[0].Tag).Data);
                find.Close();
            }
        }

        // With Subrecords checked (as it opens), a contact's phone number is found and opens the contact.
        [Fact]
        public void AdvancedFind_FindsAContactsPhoneNumber()
        {
            DocumentModel model = NewDocument();
            Contact contact = new Contact(model.GetDatabase());
            contact.LastName = "Smith";
            PhoneNumber phone = new PhoneNumber(model.GetDatabase());
            // The phone points at its contact through the contact's RecordId. The match then
            // reports the phone text as Input and the contact, not the phone, as Data.
            phone.ContactId = (Guid)contact.RecordId;
            phone.Text = "555 0199";
            using (AchieveMainForm main = Show(model))
            {
                FindForm find = Search(main, "0199");
                ListView matches = Field<ListView>(find, "lvMatches");
                Assert.Single(matches.Items);
                Assert.Equal("555 0199", ((PatternMatchInfo)matches.Items[0].Tag).Input);
                Assert.Same(contact, ((PatternMatchInfo)matches.Items[0].Tag).Data);
                find.Close();
            }
        }

        private static FindForm Search(AchieveMainForm main, string text)
        {
            Run(main, Commands.EditAdvancedFind);
            FindForm find = Opened<FindForm>();
            Field<Control>(find, "txtSearchText").Text = text;
            // StartSearch is non-public, so it is found and invoked by reflection. The tests read
            // the results as soon as the call returns.
            find.GetType().GetMethod("StartSearch", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(find, null);
            return find;
        }
    }
}
