using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

/// <summary>
/// Summary description for RecordEditorForm2.
/// </summary>
public partial class RecordEditorForm2 : System.Windows.Forms.Form
{
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.ListBox m_lstResultAreas;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox m_tbAreaName;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor m_chkWorkRelated;
    private Infragistics.Win.Misc.UltraButton m_btnAdd;
    private Infragistics.Win.Misc.UltraButton m_btnDelete;
    private Infragistics.Win.Misc.UltraButton m_btnDone;
	/// <summary>
	/// Required designer variable.
	/// </summary>
    private System.ComponentModel.Container components = null;
    private DocumentModel m_resultAreaList;
    private bool m_dataChanged;
    /// <summary>
    /// Holds -1 while no category is selected.
    /// </summary>
    private int m_selectedResultArea = -1;

    public RecordEditorForm2(DocumentModel ral)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
        m_resultAreaList = ral;
        this.ReloadRecords();
	}

    /// <summary>
    /// The edits shown for the previous selection are written back before the fields are refilled
    /// from the new selection.
    /// </summary>
    protected void SaveAndRefresh()
    {
        this.UpdateSelected();
        this.LoadSelectedRecord();
    }

    /// <summary>
    /// m_dataChanged stays true while the fields are filled, so the TextChanged and CheckedChanged
    /// handlers do not write these programmatic values back into the record.
    /// </summary>
    protected void LoadSelectedRecord()
    {
        m_dataChanged = true;
        try
        {
            m_tbAreaName.Text = string.Empty;
            m_chkWorkRelated.Checked = false;
            // Name and flag are cleared first, so an empty selection leaves blank fields rather
            // than the previous category's values.
            m_selectedResultArea = m_lstResultAreas.SelectedIndex;
            if (m_selectedResultArea >= 0)
            {
                RecordItem o = m_lstResultAreas.SelectedItem as RecordItem;
                if (o != null)
                {
                    m_tbAreaName.Text = o.ResultArea.Name;
                    m_chkWorkRelated.Checked = o.ResultArea.WorkRelated;
                    // The work-related flag is locked for categories marked as referenced, and can
                    // be changed only on categories that are not.
                    if (o.GetIsFlagged())
                    {
                        m_chkWorkRelated.Enabled = false;
                    }
                    else
                    {
                        m_chkWorkRelated.Enabled = true;
                    }
                }
            }
        }
        finally
        {
            m_dataChanged = false;
        }
    }

    /// <summary>
    /// Rebuilds the category list from the data source and marks each item as referenced or not,
    /// which guards the delete step.
    /// </summary>
    protected void ReloadRecords()
    {
        // Suppresses SelectedIndexChanged while the list is refilled, so no half-built selection
        // is saved; the first item is loaded only after the guard is lifted.
        m_dataChanged = true;
        m_selectedResultArea = -1;
        m_lstResultAreas.BeginUpdate();
        try
        {
            m_lstResultAreas.Items.Clear();
            ArrayList values = ((DatabaseContext)m_resultAreaList.GetDatabase()).DataAccessors.ResultAreaDataAccessors.GetRecords((Dalriza.Record.RecordSelectCriteria)null);
            RecordItem o;
            foreach(ResourceCategoryRecord r in values)
            {
                o = new RecordItem(r);
                if(m_resultAreaList.GetDatabase().IsReferenced(r))
                {
                    o.SetIsFlagged(true);
                }
                else
                {
                    o.SetIsFlagged(false);
                }
                m_lstResultAreas.Items.Add(o);
            }

            if(m_lstResultAreas.Items.Count > 0)
            {
                m_lstResultAreas.SelectedIndex = 0;
            }
        }
        finally
        {
            m_lstResultAreas.EndUpdate();
            m_dataChanged = false;
        }
        this.LoadSelectedRecord();
    }

    protected override void OnClosed(EventArgs e)
    {
        base.OnClosed (e);
        // Resources are synced and then reset once the dialog has closed, in that order.
        ResourceCategoryRecord.SyncResources(m_resultAreaList);
        ResourceCategoryRecord.ResetResources(m_resultAreaList);
    }

    protected override void Dispose( bool disposing )
    {
        if( disposing )
        {
            if(components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose( disposing );
    }

    #region Control Events
    private void m_lstResultAreas_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        // Ignored while the form itself fills the list or fields, so only user changes trigger a
        // save.
        if (!m_dataChanged)
        {
            SaveAndRefresh();
        }
    }

    private void m_chkWorkRelated_CheckedChanged(object sender, EventArgs e)
    {
        if (!m_dataChanged)
        {
            UpdateSelected();
        }
    }

    private void m_btnAdd_Click(object sender, System.EventArgs e)
    {
        // Pending edits are saved before the reload, otherwise rebuilding the list would discard
        // them.
        UpdateSelected();
        ResourceCategoryRecord area = new ResourceCategoryRecord(m_resultAreaList.GetDatabase());
        area.Name = StringDecoder.Decode("ᒷᓎᓠᒉᒬᓊᓝᓎᓐᓘᓛᓢ");
        area.WorkRelated = false;
        ReloadRecords();
        foreach (RecordItem o in m_lstResultAreas.Items)
        {
            // The new record is found by reference, because ReloadRecords creates new wrapper
            // items.
            if (o.ResultArea == area)
            {
                m_lstResultAreas.SelectedItem = o;
                break;
            }
        }
        m_tbAreaName.Focus();
    }

    private void m_btnDelete_Click(object sender, System.EventArgs e)
    {
        if (m_lstResultAreas.SelectedItem != null)
        {
            RecordItem dlgProxy = m_lstResultAreas.SelectedItem as RecordItem;
            // A referenced category cannot be deleted; the user gets a message and the list is
            // left unchanged.
            if (dlgProxy.GetIsFlagged())
            {
                AppInfo.ShowMessage(StringDecoder.Decode("ᒬᓊᓗᒐᓝᒉᓍᓎᓕᓎᓝᓎᒉᓍᓎᓏᓊᓞᓕᓝᒉᓛᓎᓜᓞᓕᓝᒉᓊᓛᓎᓊᒉᓌᓊᓝᓎᓐᓘᓛᓒᓎᓜ"), StringDecoder.Decode("ᒭᓎᓕᓎᓝᓎᒉᒬᓊᓝᓎᓐᓘᓛᓢ"));
                return;
            }
            else
            {
                DialogResult dres = DialogResult.Yes;
                // When the category still has result areas, the No button becomes the default, so
                // pressing Enter does not confirm a delete that cannot be undone.
                if(dlgProxy.ResultArea.ResultAreas.Count > 0)
                {
                    dres = AppInfo.ShowMessage(
                            // Message
                            StringDecoder.Decode("ᒽᓑᓎᓛᓎᒉᓊᓛᓎᒉᓊᓌᓝᓒᓟᓎᒉᓛᓎᓜᓞᓕᓝᒉᓊᓛᓎᓊᓜᒉᓒᓗᒉᓝᓑᓒᓜᒉᓌᓊᓝᓎᓐᓘᓛᓢᒗᒉᒪᓛᓎᒉᓢᓘᓞᒉᓜᓞᓛᓎᒉᓢᓘᓞᒉᓠᓊᓗᓝᒉᓝᓘᒉᓍᓎᓕᓎᓝᓎᒉᓒᓝᒉᒑᓌᓊᓗᓗᓘᓝᒉᓋᓎᒉᓞᓗᓍᓘᓗᓎᒒᒨ"),
                            // Title
                            StringDecoder.Decode("ᒭᓎᓕᓎᓝᓎᒉᒻᓎᓜᓞᓕᓝᒉᒪᓛᓎᓊᒉᒬᓊᓝᓎᓐᓘᓛᓢ"),
                            System.Windows.Forms.MessageBoxButtons.YesNo,
                            System.Windows.Forms.MessageBoxIcon.Question,
                            // Default button
                            System.Windows.Forms.MessageBoxDefaultButton.Button2);
                }
                else
                {
                    dres = AppInfo.ShowMessage(
                            // Message
                            StringDecoder.Decode("ᒪᓛᓎᒉᓢᓘᓞᒉᓜᓞᓛᓎᒉᓢᓘᓞᒉᓠᓊᓗᓝᒉᓝᓘᒉᓍᓎᓕᓎᓝᓎᒉᓝᓑᓎᒉᒻᓎᓜᓞᓕᓝᒉᒪᓛᓎᓊᒉᒬᓊᓝᓎᓐᓘᓛᓢᒉᒑᓌᓊᓗᓗᓘᓝᒉᓋᓎᒉᓞᓗᓍᓘᓗᓎᒒᒨ"),
                            // Title
                            StringDecoder.Decode("ᒭᓎᓕᓎᓝᓎᒉᒻᓎᓜᓞᓕᓝᒉᒪᓛᓎᓊᒉᒬᓊᓝᓎᓐᓘᓛᓢ"),
                            System.Windows.Forms.MessageBoxButtons.YesNo,
                            System.Windows.Forms.MessageBoxIcon.Question,
                            // Default button
                            System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
                if (dres == DialogResult.Yes)
                {
                    // The category links are cleared before the record itself is deleted.
                    ResourceCategoryRecord.ClearResultAreaCategories(dlgProxy.ResultArea);
                    dlgProxy.ResultArea.DeleteRecord(false, true);
                    ReloadRecords();
                }
            }
        }
    }

    private void m_btnDone_Click(object sender, System.EventArgs e)
    {
        // Saves the last edit before closing; OnClosed then syncs the resources.
        UpdateSelected();
        this.Close();
    }

    private void m_tbAreaName_TextChanged(object sender, System.EventArgs e)
    {
        if (!m_dataChanged)
        {
            UpdateSelected();
        }
    }
    #endregion

    private partial class RecordItem
    {
        /// <summary>
        /// Set from IsReferenced during the reload; a referenced item shows a prefix in the list
        /// and cannot be deleted.
        /// </summary>
        private bool m_referenced;

        public RecordItem(ResourceCategoryRecord resultArea)
        {
            m_resultArea = resultArea;
        }

        public override string ToString()
        {
            if (m_referenced)
                return StringDecoder.Decode("ᒓᒉ") + m_resultArea.Name;
            else
                return m_resultArea.Name;
        }

        public ResourceCategoryRecord ResultArea
        {
            get
            {
                return m_resultArea;
            }
            set
            {
                m_resultArea = value;
            }
        }

        public bool GetIsFlagged()
        {
            return m_referenced;
        }

        public void SetIsFlagged(bool value)
        {
            m_referenced = value;
        }
    }
}
