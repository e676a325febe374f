/*
 * Opens the contact, project and goal record forms directly on a DocumentModel filled in code.
 * Each test reads the pages' private controls by field name, edits one field, saves the form and
 * checks the database after the form is disposed. Every test builds its own model, so records made
 * in one test never reach another.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// The contact form's details page, the project form's issues page and the goal form's details
    /// page, each opened on a document holding records.
    /// </summary>
    public class DetailsPagesTests
    {
        [Fact]
        public void ContactForm_DetailsPageShowsTheContactAndSavesItsFields()
        {
            DocumentModel model = new DocumentModel();
            Contact contact = new Contact(model.GetDatabase());
            contact.FirstName = "Mairi";
            contact.LastName = "Ross";
            contact.CustomerId = "C-17";
            contact.Profession = "Engineer";
            // A dated record linked to the contact through ContactId; it is expected to be the
            // only row of the page's history grid.
            ContactRecordClone birthday = new ContactRecordClone(model.GetDatabase());
            birthday.ContactId = contact.ContactId;
            birthday.Name = "Birthday";
            using (ContactForm form = new ContactForm(model, contact.ContactId, false))
            {
                form.Show();
                ContactDetailForm page = Field<ContactDetailForm>(form, "m_detailPage");
                Assert.Equal("C-17", Field<TextBox>(page, "m_customerIdTextBox").Text);
                Assert.Equal("Engineer", Field<TextBox>(page, "m_professionTextBox").Text);
                RecordGrid dates = Field<RecordGrid>(page, "m_historyGrid");
                Assert.Equal(1, dates.Rows.Count);
                Assert.Equal("Birthday", ((ContactRecordClone)dates.GetRecord(dates.Rows[0])).Name);
                // Changing one text box and saving must write that value while leaving the other
                // loaded fields, such as CustomerId, unchanged.
                Field<TextBox>(page, "m_languageTextBox").Text = "Gaelic";
                Assert.True(form.Save());
            }
            // Read after the using block has disposed the form, so the values come from the
            // database rather than from the controls.
            Contact saved = (Contact)model.GetDatabase().Contacts.FindById(contact.ContactId);
            Assert.Equal("Gaelic", saved.Language);
            Assert.Equal("C-17", saved.CustomerId);
        }

        [Fact]
        public void ProjectForm_IssuesPageListsTheProjectsIssues()
        {
            DocumentModel model = new DocumentModel();
            ProjectEntity project = new ProjectEntity(model.GetDatabase());
            project.Name = "Kitchen";
            IssueRecord issue = new IssueRecord(model.GetDatabase());
            issue.ProjectId = project.ProjectId;
            issue.Summary = "Tiles late";
            // A second project with its own issue, which the grid must leave out.
            ProjectEntity other = new ProjectEntity(model.GetDatabase());
            IssueRecord otherIssue = new IssueRecord(model.GetDatabase());
            otherIssue.ProjectId = other.ProjectId;
            otherIssue.Summary = "Not this one";
            using (ProjectRecordForm form = new ProjectRecordForm(model, project.ProjectId, false))
            {
                form.Show();
                ProjectItemsPage page = Field<ProjectItemsPage>(form, "__fprojectItems");
                RecordGrid grid = Field<RecordGrid>(page, "projectItemsGrid");
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal("Tiles late", ((IssueRecord)grid.GetRecord(grid.Rows[0])).Summary);
                Assert.True(form.Save());
            }
            // Both issues remain after saving: the page filters by project without deleting the
            // other project's issue.
            Assert.Equal(2, model.GetDatabase().ProjectIssues.Count);
        }

        [Fact]
        public void GoalForm_DetailsPageShowsTheGoalAndSavesItsName()
        {
            DocumentModel model = new DocumentModel();
            ProjectEntity goal = new ProjectEntity(model.GetDatabase());
            goal.Name = "Learn Gaelic";
            using (GoalMainForm form = new GoalMainForm(model, goal.ProjectId, false))
            {
                form.Show();
                ProjectDetailsForm page = Field<ProjectDetailsForm>(form, "projectDetailsForm1");
                // The goal's name is shown in this text box of the details page and saved from it.
                TextBox name = Field<TextBox>(page, "valueBox");
                Assert.Equal("Learn Gaelic", name.Text);
                name.Text = "Speak Gaelic";
                Assert.True(form.Save());
            }
            Assert.Equal("Speak Gaelic", model.GetDatabase().Projects.FindById(goal.ProjectId).Name);
        }
    }
}
