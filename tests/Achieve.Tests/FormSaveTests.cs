/*
 * Checks that edits typed into the project and task forms are stored when the save shortcut or the
 * close command is used, and that closing with unsaved edits asks first. Each test builds a fresh
 * document, shows a main window on it, opens the form with ViewFactory.OpenInformationForm and
 * sets the form's text boxes directly. AnswerNextMessage must be armed before the command that
 * shows the question, because the question runs a modal loop and only the timer's ticks answer it.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Command;
using Dalriza.Common;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The information forms' Save and Close commands, as their tools and keys route them, store
    /// what the user typed; closing a form with unsaved edits asks first.
    /// </summary>
    public class FormSaveTests
    {
        [Fact]
        public void SaveKeyInTheProjectForm_StoresTheTypedName()
        {
            AchieveApplication.InitializeEngine();
            DocumentModel model = NewDocument();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Kitchen";
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                ProjectRecordForm form = (ProjectRecordForm)ViewFactory.OpenInformationForm(model, 20, project.ProjectId, typeof(ProjectRecordForm), false);
                TextBox name = Field<TextBox>(Field<ProjectGeneralPage>(form, "__fclassDisplay"), "nameBox");
                Activate(form);
                name.Focus();
                name.SelectAll();
                name.Text = "New kitchen";
                // ^s is SendKeys notation for Ctrl+S; it goes to the focused name box of the
                // active form.
                MainWindowDriver.SendShortcut("^s");
                Application.DoEvents();

                // The form no longer dirty, the entity's name and a fresh lookup by id together
                // show the edit was stored in the database.
                Assert.False(form.IsDirty);
                Assert.Equal("New kitchen", project.Name);
                Assert.Equal("New kitchen", model.GetDatabase().Projects.FindById(project.ProjectId).Name);
                form.Close();
            }
        }

        // Close on a form with unsaved edits asks: Cancel keeps the form open with the edits, Yes
        // saves them and closes it.
        [Fact]
        public void CloseCommandOnAnEditedTaskForm_AsksToSaveTheEdits()
        {
            DocumentModel model = NewDocument();
            TaskRecord task = new TaskRecord(model.GetDatabase());
            task.Name = "Call the builder";
            using (AchieveMainForm main = new AchieveMainForm(model))
            {
                main.Show();
                TaskRecordForm form = (TaskRecordForm)ViewFactory.OpenInformationForm(model, 120, task.TaskId, typeof(TaskRecordForm), false);
                Field<TextBox>(Field<TaskGeneralPage>(form, "taskBasicsTemplate"), "txtName").Text = "Call the plumber";

                AnswerNextMessage(DialogResult.Cancel);
                // RouteCommand returns true even when the close is cancelled, since the command
                // was handled; the form stays, still dirty, and the task keeps its old name.
                Assert.True(form.RouteCommand(Command(StandardCommands.IFClose), CommandHandleCode.Execute, null));
                Assert.False(form.IsDisposed);
                Assert.True(form.IsDirty);
                Assert.Equal("Call the builder", task.Name);

                AnswerNextMessage(DialogResult.Yes);
                // With Yes the same command stores the edit and disposes the form.
                Assert.True(form.RouteCommand(Command(StandardCommands.IFClose), CommandHandleCode.Execute, null));
                Assert.True(form.IsDisposed);
                Assert.Equal("Call the plumber", model.GetDatabase().Tasks.FindById(task.TaskId).Name);
            }
        }

        private static void AnswerNextMessage(DialogResult answer)
        {
            // A WinForms timer ticks every 100 ms on the UI thread, so it also runs inside the
            // modal loop of the question. The first tick that finds a visible modal form stops and
            // disposes the timer and sets that form's DialogResult, which closes a modal form;
            // only one form is answered per call.
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    if (open.Visible && open.Modal)
                    {
                        timer.Stop();
                        timer.Dispose();
                        open.DialogResult = answer;
                        return;
                    }
                }
            };
            timer.Start();
        }

        private static CommandInfo Command(StandardCommands id)
        {
            // Pairs the enum's name with its numeric value.
            return new CommandInfo(id.ToString(), (long)id);
        }
    }
}
