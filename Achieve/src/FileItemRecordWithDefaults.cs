/*
 * Concrete file-item record that adds default dates and opening details for the information form.
 * When no creation date is stored, new, copied and view-wrapped records get today's date, plus a
 * review date six months later, while records wrapped from a bare DataRow keep the dates they
 * already have. Shallow copies take the current time as their creation date.
 */
using System;

[Caption("Title")]
public class FileItemRecordWithDefaults : FileItemRecord, IInformationFormProvider
{
    /// <summary>
    /// Each constructor except the DataRow one runs InitializeDates after the base has set up the
    /// row and id.
    /// </summary>
    public FileItemRecordWithDefaults(ProjectDataSet database) : base(database)
    {
        this.InitializeDates();
    }
    public FileItemRecordWithDefaults(FileItemRecordWithDefaults copyRecord) : base(copyRecord)
    {
        this.InitializeDates();
    }
    public FileItemRecordWithDefaults(System.Data.DataRowView dataRowView, DataViewRecordList sourceComponent) : base(dataRowView, sourceComponent)
    {
        this.InitializeDates();
    }
    /// <summary>
    /// Skips InitializeDates, so a row loaded this way keeps its stored dates, including unset
    /// ones.
    /// </summary>
    public FileItemRecordWithDefaults(System.Data.DataRow dataRow) : base(dataRow)
    {
    }
    #region Non-Generated Code
    private void InitializeDates()
    {
        // ReviewDate is defaulted only inside this branch: a record that has a creation date but
        // no review date keeps its review date unset. For example, with no dates set on 10
        // January, CreationDate becomes 10 January and ReviewDate 10 July.
        if (!HasCreationDate)
        {
            CreationDate = System.DateTime.Today;

            if (!HasReviewDate)
            {
                ReviewDate = System.DateTime.Today.AddMonths(6);
            }
        }
    }

    public bool CanDisplayInMainForm
    {
        get
        {
            return false;
        }
    }

    public int FindDisplayViewContainerId
    {
        get
        {
            return (int)DocumentViewContainerId.FileOrganizer;
        }
    }

    public bool CanOpenInformationForm
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Hands back this record's id, view container 210 and DocumentInformationForm as the editor
    /// type.
    /// </summary>
    public void GetInformationFormDetails(out object recordId, out int viewContainerId, out System.Type recordEditorType)
    {
        recordId = this.RecordId;
        viewContainerId = 210;
        recordEditorType = typeof(DocumentInformationForm);
    }

    public override DataRecord CopyShallow()
    {
        // The base copy goes through the copy constructor, which can already default the dates;
        // the creation date is then overwritten with DateTime.Now, which keeps the time of day,
        // unlike the Today used in InitializeDates.
        DataRecord tmpComponent = base.CopyShallow();
        FileItemRecordWithDefaults file = tmpComponent as FileItemRecordWithDefaults;
        if (file != null)
        {
            file.CreationDate = DateTime.Now;
        }

        return tmpComponent;
    }

    /// <summary>
    /// Overrides only the getter, which returns the base value; the base setter still applies.
    /// </summary>
    public override string Categories
    {
        get
        {
            return base.Categories;
        }
    }

    public override string Keywords
    {
        get
        {
            return base.Keywords;
        }
    }
    #endregion // Non-Generated Code

    public class RecordPlaceholderExtended : FileItemRecord.RecordPlaceholder
    {
        public RecordPlaceholderExtended()
        {
        }
    }
}
