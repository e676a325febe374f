using System;
using System.Collections;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.PTA;
using Dalriza.Command;
using Xunit;

namespace Achieve.Tests
{
    /// <summary>
    /// Drives the main window as the user does: shows it on a document, routes a command, opens a view on a record.
    /// </summary>
    internal static class MainWindowDriver
    {
        internal static MainForm2 Show(DocumentModel model)
        {
            MainForm2 main = new MainForm2(model);
            main.Show();
            return main;
        }

        internal static void Run(MainForm2 main, Commands command, object param = null)
        {
            Assert.True(main.RouteCommand(new CommandInfo(command.ToString(), (long)command), CommandHandleCode.Execute, param));
            Application.DoEvents();
        }

        /// <summary>Opens the view and makes the row of the record its active, selected row.</summary>
        internal static ChildViewBase OpenOn(MainForm2 main, Commands gotoCommand, DocumentViewContainerId id, object recordId)
        {
            Run(main, gotoCommand);
            ViewContainerForm container = main.FindViewContainer((int)id) as ViewContainerForm;
            Assert.NotNull(container);
            ChildViewBase view = container.ChildView;
            if (recordId != null)
            {
                Assert.True(view.SelectById(recordId));
                RecordGrid grid = Find<RecordGrid>(view);
                grid.ActiveRow.Selected = true;
            }
            view.ActivateView();
            return view;
        }

        internal static T Find<T>(Control parent) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                T found = child as T ?? Find<T>(child);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
