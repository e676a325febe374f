using Dalriza.Achieve.Model;
using System;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

public partial class Record2 : ChildViewBase
{
	public Record2(DocumentModel document) : base(document)
	{
		InitializeComponent();

		currentFilter = new SearchCriteria();
		gax = new GoalRecordCollection(document.GetDatabase(), null);
		SetRecordList(gax);
	}

    private static AttributeCommandRouter formRegistry;
    private SearchCriteria currentFilter;
    private GoalRecordCollection gax;

    static Record2()
    {
        formRegistry = new AttributeCommandRouter(typeof(Record2), null, ChildViewBase.DefaultRoute);
    }

    public override bool RouteCommand(CommandInfo hndlr, Dalriza.Command.CommandHandleCode code, Object parameter)
    {
        return formRegistry.Handle(this, hndlr, code, parameter);
    }
    public override long GetCommandContextId()
    {
        return 9;
    }
    public override void NewItem()
    {
        //The first selected row is used as a template for the new item
        ArrayList rows = GetSelectedRecords();
        FileItemRecordWithDefaults templateFile = null;
        // With no selection the new record keeps its own defaults for Location and Folder.
        if (rows.Count > 0)
        {
            templateFile = ((FileItemRecordWithDefaults)rows[0]);
        }

        FileItemRecordWithDefaults newFile = new FileItemRecordWithDefaults(this.GetModel().GetDatabase());
        CreateItemCommand newItem = new CreateItemCommand(StringDecoder.Decode("ᒷᓎᓠᒉᒯᓒᓕᓎᒉᒲᓝᓎᓖ"), newFile);
        // Location and Folder are copied after the create command is built but before it is
        // submitted.
        if (templateFile != null)
        {
            newFile.Location = templateFile.Location;
            newFile.Folder = templateFile.Folder;
        }

        base.ExecuteCommand(newItem);
        this.RefreshView();
        this.OpenRecordForm(newFile, true);
    }

    protected override void UpdateDocumentViews(IView doc, DocumentChangeLevel level)
    {
        base.UpdateDocumentViews(doc, level);
        if (this.GetModel() != null)
            this.GetModel().UpdateDocumentViews(doc, level);
    }

    /// <summary>
    /// This method will propogate the current grid view setting to any other related fields.
    /// </summary>
    protected override void ChangeGridView()
    {
        base.ChangeGridView();

        // Update the FilterCriteria that is being used based on the current filter.
        if (currentFilter.IsFiltered())
        {
            // The old filter criteria are removed before the current ones are added, so repeated
            // view changes never stack filter criteria on top of each other.
            gax.BaseSelectCriteria.RemoveCriteria(StringDecoder.Decode("ᒯᓒᓕᓎᒲᓝᓎᓖᒯᓒᓕᓝᓎᓛᒼᓎᓕᓎᓌᓝᒬᓛᓒᓝᓎᓛᓒᓊ"));
            gax.BaseSelectCriteria.AddCriteria(currentFilter.CreateSelectCriteria());
            gax.Refresh();
        }

        // The check box is synchronised from the grid after a view change; setting Checked raises
        // CheckedChanged, which writes the same value back to the grid.
        if (this.grid.DisplayLayout.GroupByBox.Hidden)
            groupByCheck.Checked = false;
        else
            groupByCheck.Checked = true;
    }

    protected override int InformationFormId
    {
        get
        {
            return 210;
        }
    }

    protected override DocumentInformationForm CreateInformationForm(object item, DataRecord parent, bool createNew)
    {
        return new InformationForm(this.GetModel(), item, createNew);
    }

    protected override void LoadLayoutData(Dalriza.Model.Preferences windowLayout)
    {
        base.LoadLayoutData(windowLayout);

        if (windowLayout.HasProperty(StringDecoder.Decode("ᒯᓒᓕᓎᒲᓝᓎᓖᒯᓒᓕᓝᓎᓛ")))
        {
            currentFilter = (SearchCriteria)windowLayout.GetProperty(StringDecoder.Decode("ᒯᓒᓕᓎᒲᓝᓎᓖᒯᓒᓕᓝᓎᓛ"));
            // The filter is reapplied straight away so the restored layout shows the same rows as
            // when it was saved.
            UpdateFileItemFilter();
        }
    }

    protected override void RowCellAppearanceHandler(object sender, RecordGrid.RecordInsertEventArgs e)
    {
        base.RowCellAppearanceHandler(sender, e);
        FileItemRecordWithDefaults file = e.Position as FileItemRecordWithDefaults;
        if (file != null)
        {
            // Clearing the appearance first stops a colour from a previous record carrying over
            // when the row is reused for a file that no longer needs purging or review.
            e.Row.Appearance = null;
            if (AllowColorInRowCellAppearance)
            {
                // Purging takes precedence over an overdue review date, so a file meeting both
                // conditions shows red rather than blue.
                if (file.NeedsPurging)
                {
                    e.Row.Appearance.ForeColor = Color.Red;
                }
                else if (file.HasReviewDate && DateTime.Now > file.ReviewDate)
                {
                    e.Row.Appearance.ForeColor = Color.Blue;
                }
            }
        }
    }

    protected override void GetPrintPageHeader(StringBuilder sb)
    {
        base.GetPrintPageHeader(sb);
        if (currentFilter.IsFiltered())
        {
            sb.Append(StringDecoder.Decode("ᑲᒯᓒᓕᓝᓎᓛᒣᒉᒯᓒᓕᓝᓎᓛᒉᒪᓙᓙᓕᓒᓎᓍ"));
        }
        else
        {
            sb.Append(StringDecoder.Decode("ᑲᒯᓒᓕᓝᓎᓛᒣᒉᒷᓘᒉᒯᓒᓕᓝᓎᓛ"));
        }
    }

    protected override void UpdateVisualStyles()
    {
        base.UpdateVisualStyles();
        GetModel().GetSettings().ApplyPanelStyle(headerPanel);
    }

    /// <summary>
    /// Puts the current filter on the file list: the criteria of the last filter are replaced by
    /// those of the current one (none when it is cleared) and the list is read again.
    /// </summary>
    private void UpdateFileItemFilter()
    {
        gax.BaseSelectCriteria.RemoveCriteria(StringDecoder.Decode("ᒯᓒᓕᓎᒲᓝᓎᓖᒯᓒᓕᓝᓎᓛᒼᓎᓕᓎᓌᓝᒬᓛᓒᓝᓎᓛᓒᓊ"));
        if (currentFilter.IsFiltered())
            gax.BaseSelectCriteria.AddCriteria(currentFilter.CreateSelectCriteria());
        gax.Refresh();
        ShowGridHelpTips();
    }

    private void groupByCheck_CheckedChanged(object sender, EventArgs e)
    {
        if (groupByCheck.Checked)
            this.grid.DisplayLayout.GroupByBox.Hidden = false;
        else
            this.grid.DisplayLayout.GroupByBox.Hidden = true;
    }

    private void filterButton_Click(object sender, EventArgs e)
    {
        using (SettingsForm settingsForm = new SettingsForm())
        {
            settingsForm.LoadSettings(currentFilter);
            // The filter is only changed when the dialog is confirmed with OK; cancelling leaves
            // the current filter untouched.
            if (settingsForm.ShowDialog() == DialogResult.OK)
            {
                settingsForm.SaveSettings(currentFilter);
                UpdateFileItemFilter();
            }
        }
    }

    private void clearButton_Click(object sender, EventArgs e)
    {
        currentFilter.ClearFilters();
        UpdateFileItemFilter();
    }

    private void applyButton_Click(object sender, EventArgs e)
    {
        // The quick search is applied before the typed text is added to the combo's history, so a
        // failing apply leaves the history unchanged; duplicates are skipped so each entry appears
        // once.
        currentFilter.SetQuickSearch(operatorCombo.Text);
        UpdateFileItemFilter();
        if (!operatorCombo.Items.Contains(operatorCombo.Text))
            operatorCombo.Items.Add(operatorCombo.Text);
        // Focus is only moved back to the grid if it already contains focus.
        if (grid.ContainsFocus)
            grid.Focus();
    }
}
