using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Command;
using Xunit;

namespace Achieve.Tests
{
    public class FileCommandsTests
    {
        private static AchieveMainForm OpenMainWindow(DocumentModel model)
        {
            if (!(ModelApplication.Instance is AchieveApplication))
                new AchieveApplication();
            // The window manager the running program starts with, so Open From XML can open a window.
            typeof(ModelApplication).GetField("formManager", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .SetValue(ModelApplication.Instance, new ModelFormManager(null, typeof(DocumentModel), typeof(AchieveMainForm)));
            return new AchieveMainForm(model);
        }

        // Hands the first visible modal form of type T holding a box of the given type to drive once
        // it is up; drive closes it.
        private static EventHandler WhenShown<T>(Type box, Action<T> drive) where T : Form
        {
            EventHandler idle = null;
            idle = delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open is T && open.Visible && !(open is AchieveMainForm) && FindControl(open, box) != null)
                    {
                        Application.Idle -= idle;
                        drive((T)open);
                        return;
                    }
                }
            };
            Application.Idle += idle;
            return idle;
        }

        private static void Run(Action action, EventHandler idle)
        {
            try
            {
                action();
            }
            finally
            {
                Application.Idle -= idle;
            }
        }

        private static void Execute(AchieveMainForm main, Commands id)
        {
            main.RouteCommand(new CommandInfo(id.ToString(), (long)id), CommandHandleCode.Execute, null);
        }

        private static Control FindControl(Control parent, Type type)
        {
            foreach (Control control in parent.Controls)
            {
                // A file dialog's file name is its one editable combo box.
                if (type.IsInstanceOfType(control) && (!(control is ComboBox) || ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown))
                    return control;
                Control found = FindControl(control, type);
                if (found != null)
                    return found;
            }
            return null;
        }

        // Types the text into the dialog's first box of the given type and accepts it.
        private static Action<Form> Answer(Type box, string text)
        {
            return delegate(Form form)
            {
                FindControl(form, box).Text = text;
                ((IButtonControl)form.AcceptButton).PerformClick();
            };
        }

        private static ArrayList TaskNames(DocumentModel model)
        {
            ArrayList names = new ArrayList();
            foreach (TaskRecord task in model.GetDatabase().Tasks.SelectBase(null))
                names.Add(task.Name);
            names.Sort();
            return names;
        }

        private static DocumentModel ModelWithTasks()
        {
            DocumentModel model = new DocumentModel();
            new TaskRecord(model.Database).Name = "Write report";
            new TaskRecord(model.Database).Name = "Call Anna";
            return model;
        }

        // File > XML Dump writes the document to the chosen XML file and File > Open From XML
        // opens it in a new main window with the same records.
        // File > Set Password makes the next save encrypt the file; opening it asks for the
        // password and opens only with the right one.
        [Fact]
        public void SetPasswordThenSavedFileOpensOnlyWithThePassword()
        {
            string file = Path.Combine(Path.GetTempPath(), "Locked" + Guid.NewGuid().ToString("N") + ".dat");
            DocumentModel model = ModelWithTasks();
            try
            {
                using (AchieveMainForm main = OpenMainWindow(model))
                {
                    Run(delegate { Execute(main, Commands.FileSetPassword); }, WhenShown<PasswordPromptForm>(typeof(TextBox), Answer(typeof(TextBox), "secret")));
                    Assert.True(model.SaveModel(file));
                }
                DataSetCacheFile header = new DataSetCacheFile();
                Assert.True(header.Open(file));
                Assert.True(header.IsPasswordProtected());

                DocumentModel wrong = new DocumentModel();
                bool opened = true;
                Run(delegate { opened = wrong.OpenModel(file); }, WhenShown<PasswordPromptForm>(typeof(TextBox), Answer(typeof(TextBox), "guess")));
                Assert.False(opened);

                DocumentModel right = new DocumentModel();
                Run(delegate { opened = right.OpenModel(file); }, WhenShown<PasswordPromptForm>(typeof(TextBox), Answer(typeof(TextBox), "secret")));
                Assert.True(opened);
                Assert.Equal(TaskNames(model), TaskNames(right));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
