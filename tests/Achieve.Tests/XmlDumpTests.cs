using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Record;
using Xunit;

using static Achieve.Tests.MainWindowDriver;

namespace Achieve.Tests
{
    /// <summary>
    /// File > XML Dump and Open From XML.
    /// </summary>
    public class XmlDumpTests
    {
        // Types the file name into the file dialog and presses its Save or Open button.
        private static void AnswerFileDialog(string file)
        {
            WhenShown(open => open.Modal && !(open is AchieveMainForm), open =>
            {
                foreach (Control control in All(open))
                    if (control is ComboBox && ((ComboBox)control).DropDownStyle == ComboBoxStyle.DropDown)
                        control.Text = file;
                foreach (Control control in All(open))
                    if (control is Button && (control.Text == "Save" || control.Text == "Open"))
                    {
                        ((Button)control).PerformClick();
                        return;
                    }
            });
        }

        // File > XML Dump of a new, never saved document and File > Open From XML give a new
        // window with the same records; the dump is read as the current format, not upgraded as an
        // old file (which folded the own category away and stopped on a duplicate category).
        [Fact]
        public void XmlDumpOfANewDocument_OpensFromXmlWithItsOwnCategory()
        {
            new AchieveApplication();
            typeof(ModelApplication).GetField("formManager", BindingFlags.Instance | BindingFlags.NonPublic)
                .SetValue(ModelApplication.Instance, new ModelFormManager(null, typeof(DocumentModel), typeof(AchieveMainForm)));
            DocumentModel model = new DocumentModel();
            ResourceCategoryRecord hobbies = new ResourceCategoryRecord(model.GetDatabase());
            hobbies.CategoryId = Guid.NewGuid();
            hobbies.Name = "Hobbies";
            ResultArea music = new ResultArea(model.GetDatabase());
            music.Name = "Music";
            music.CategoryId = hobbies.CategoryId;
            string xml = Path.Combine(Path.GetTempPath(), "xmldump-" + Guid.NewGuid().ToString("N") + ".xml");
            try
            {
                using (AchieveMainForm main = Show(model))
                {
                    AnswerFileDialog(xml);
                    Run(main, Commands.FileXMLDump);
                    AnswerFileDialog(xml);
                    Run(main, Commands.FileOpenFromXML);
                    AchieveMainForm opened = null;
                    foreach (Form form in Application.OpenForms)
                        if (form is AchieveMainForm && form != main && !form.IsDisposed)
                            opened = (AchieveMainForm)form;
                    ProjectDataSet db = ((DocumentModel)opened.GetModel()).GetDatabase();
                    opened.Close(true);
                    ResultArea area = (ResultArea)db.ResultAreas.SelectBase((RecordSelectCriteria)null)[0];
                    Assert.Equal("Music", area.Name);
                    Assert.Equal(hobbies.CategoryId, area.CategoryId);
                    Assert.Equal(3, db.ResourceCategories.SelectBase((RecordSelectCriteria)null).Count);
                }
            }
            finally
            {
                File.Delete(xml);
            }
        }

        // A file written by an older version (no version mark) with an own category opens,
        // its category folded into a default one that stays single.
        [Fact]
        public void OldFileWithAnOwnCategory_OpensWithItFoldedIntoADefaultCategory()
        {
            new AchieveApplication();
            DocumentModel model = new DocumentModel();
            ResourceCategoryRecord hobbies = new ResourceCategoryRecord(model.GetDatabase());
            hobbies.CategoryId = Guid.NewGuid();
            hobbies.Name = "Hobbies";
            ResultArea music = new ResultArea(model.GetDatabase());
            music.Name = "Music";
            music.CategoryId = hobbies.CategoryId;
            System.Data.DataSet old = model.GetDatabase().GetDataSet().Copy();
            old.ExtendedProperties.Remove("FileVersionMajor");
            old.ExtendedProperties.Remove("FileVersionMinor");
            ProjectDataSet db = new DocumentModel().GetDatabase();
            db.LoadDataSet(old);
            Assert.Equal(2, db.ResourceCategories.SelectBase((RecordSelectCriteria)null).Count);
            ResultArea area = (ResultArea)db.ResultAreas.SelectBase((RecordSelectCriteria)null)[0];
            Assert.Contains(area.CategoryId, new[] { ProjectDataSet.WorkCategoryId, ProjectDataSet.NonWorkCategoryId });
        }
    }
}
