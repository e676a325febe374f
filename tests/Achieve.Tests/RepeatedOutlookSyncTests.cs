using System;
using System.IO;
using System.Windows.Forms;
using Dalriza.Achieve;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>Repeated Outlook syncs.</summary>
    public class RepeatedOutlookSyncTests
    {
        private static void OutlookSync(AchieveMainForm main)
        {
            WhenShown(open => open is OutlookSyncForm, open =>
            {
                foreach (Control control in open.Controls)
                    if (control is CheckBox && control.TabIndex == 8)
                        ((CheckBox)control).Checked = true;
                ((IButtonControl)((Form)open).AcceptButton).PerformClick();
                ((IButtonControl)((Form)open).CancelButton).PerformClick();
            });
            Run(main, Commands.ToolsOutlookSynchronization);
        }

        // An appointment of yesterday sent to Outlook by Tools > Outlook Synchronization
        // stays one item there through the runs that follow (its link was dropped when the run,
        // which reads only from the last sync on, did not meet it, and it was sent again).
        [Fact]
        public void OutlookSync_AnOlderAppointmentIsNotSentAgain()
        {
            string store = Path.Combine(Path.GetTempPath(), "Outlook" + Guid.NewGuid().ToString("N") + ".xml");
            Outlook.Application.StoreFile = store;
            DocumentModel model = NewDocument();
            model.Settings.OutlookIntroductionShown = true;
            AppointmentRecord appointment = new AppointmentRecord(model.Database);
            appointment.Subject = "Dentist";
            appointment.StartDateTime = DateTime.Today.AddDays(-1).AddHours(9);
            appointment.EndDateTime = DateTime.Today.AddDays(-1).AddHours(10);
            Outlook.MAPIFolder calendar = new Outlook.Application().Session.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderCalendar);
            try
            {
                using (AchieveMainForm main = MainWindowDriver.Show(model))
                {
                    OutlookSync(main);
                    OutlookSync(main);
                    OutlookSync(main);
                }
                Assert.Equal(1, calendar.Items.Count);
            }
            finally
            {
                Outlook.Application.StoreFile = null;
                File.Delete(store);
            }
        }
    }
}
