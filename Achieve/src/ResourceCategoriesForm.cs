/*
 * A dialog that lists resource category records from the document's database and edits the
 * selected record in place through a name box and a work-related check box. ReloadRecords wraps
 * each record in a RecordItem and flags the ones the database reports as default categories.
 * LoadSelectedRecord copies the selected record into the fields, and UpdateSelected writes the
 * fields back. While code is filling the controls, m_dataChanged is held true so that their change
 * handlers do not write half-loaded values. After the form closes, SyncResources and then
 * ResetResources run on the document model.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;

/// <summary>
/// Summary description for ResourceCategoriesForm.
/// </summary>
public partial class ResourceCategoriesForm : System.Windows.Forms.Form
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
    /// <summary>
    /// Gives access to the database and is passed to the sync and reset calls when the form closes.
    /// </summary>
    private DocumentModel m_resultAreaList;
    /// <summary>
    /// Guard flag that is true while code is loading controls; every change handler checks it
    /// before writing.
    /// </summary>
    private bool m_dataChanged;
    /// <summary>
    /// Index of the record the fields currently belong to. It still holds the old index when
    /// SelectedIndexChanged fires, which is why UpdateSelected uses it rather than SelectedIndex.
    /// </summary>
    private int m_selectedResultArea = -1;

    public ResourceCategoriesForm(DocumentModel ral)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
        m_resultAreaList = ral;
        this.ReloadRecords();
	}

    /// <summary>
    /// Order matters. UpdateSelected writes the fields to the previously selected record, and only
    /// then does LoadSelectedRecord load the new one. Reversing the two calls would write the new
    /// record's values back onto itself.
    /// </summary>
    protected void SaveAndRefresh()
    {
        this.UpdateSelected();
        this.LoadSelectedRecord();
    }

    /// <summary>
    /// Writes the name and work-related flag shown in the fields back into the selected category.
    /// </summary>
    protected void UpdateSelected()
    {
        // The range check skips -1 and any index left past the end after the list shrinks.
        if (m_selectedResultArea >= 0 && m_selectedResultArea < m_lstResultAreas.Items.Count)
        {
            RecordItem o = m_lstResultAreas.Items[m_selectedResultArea] as RecordItem;
            if (o != null)
            {
                o.ResultArea.Name = m_tbAreaName.Text;
                o.ResultArea.WorkRelated = m_chkWorkRelated.Checked;
            }
        }
    }

    protected void LoadSelectedRecord()
    {
        // The guard stops the assignments below from triggering UpdateSelected while the fields
        // hold partial values.
        m_dataChanged = true;
        try
        {
            // The fields are cleared first, so when nothing is selected the name is empty and the
            // box is unchecked. The box's Enabled state is then left as it was.
            m_tbAreaName.Text = string.Empty;
            m_chkWorkRelated.Checked = false;
            m_selectedResultArea = m_lstResultAreas.SelectedIndex;
            if (m_selectedResultArea >= 0)
            {
                RecordItem o = m_lstResultAreas.SelectedItem as RecordItem;
                if (o != null)
                {
                    m_tbAreaName.Text = o.ResultArea.Name;
                    m_chkWorkRelated.Checked = o.ResultArea.WorkRelated;
                    // Default categories keep their work-related flag fixed, because the check box
                    // is disabled for them.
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
            // The guard is lowered in a finally block, so an exception cannot leave the handlers
            // silenced.
            m_dataChanged = false;
        }
    }

    protected void ReloadRecords()
    {
        m_dataChanged = true;
        // Resetting to -1 makes any UpdateSelected call during the reload write nothing.
        m_selectedResultArea = -1;
        m_lstResultAreas.BeginUpdate();
        try
        {
            m_lstResultAreas.Items.Clear();
            ArrayList values = m_resultAreaList.GetDatabase().ResourceCategories.SelectBase(null);
            RecordItem o;
            foreach(ResourceCategoryRecord r in values)
            {
                o = new RecordItem(r);
                // The flag adds a prefix in ToString, blocks deletion and disables the check box.
                if(m_resultAreaList.GetDatabase().IsDefaultCategory(r))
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
                // This raises SelectedIndexChanged, but the guard is still true, so the fields are
                // loaded explicitly after the finally block instead.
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
        // Selection changes made by code during a load are ignored.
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
        // Pending field values are written to the current record before the reload rebuilds the
        // list.
        UpdateSelected();
        ResourceCategoryRecord area = new ResourceCategoryRecord(m_resultAreaList.GetDatabase());
        area.Name = StringDecoder.Decode("ᒷᓎᓠᒉᒬᓊᓝᓎᓐᓘᓛᓢ");
        area.WorkRelated = false;
        ReloadRecords();
        foreach (RecordItem o in m_lstResultAreas.Items)
        {
            // Records are matched by reference. If the new record is not among the reloaded items,
            // the first item stays selected.
            if (o.ResultArea == area)
            {
                // This raises SelectedIndexChanged with the guard down. SaveAndRefresh then writes
                // the fields back into item 0, which hold that item's own values, and then loads
                // the new record.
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
            if (dlgProxy.GetIsFlagged())
            {
                AppInfo.ShowMessage(StringDecoder.Decode("ᒬᓊᓗᒐᓝᒉᓍᓎᓕᓎᓝᓎᒉᓍᓎᓏᓊᓞᓕᓝᒉᓛᓎᓜᓞᓕᓝᒉᓊᓛᓎᓊᒉᓌᓊᓝᓎᓐᓘᓛᓒᓎᓜ"), StringDecoder.Decode("ᒭᓎᓕᓎᓝᓎᒉᒬᓊᓝᓎᓐᓘᓛᓢ"));
                return;
            }
            else
            {
                DialogResult dres = DialogResult.Yes;
                // When result areas are attached to this category, the confirmation defaults to No
                // (Button2); otherwise it defaults to Yes.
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
                    // The category is removed from its result areas before the record itself is
                    // deleted, and then the list is rebuilt.
                    ResourceCategoryRecord.ClearResultAreaCategories(dlgProxy.ResultArea);
                    dlgProxy.ResultArea.DeleteRecord(false, true);
                    ReloadRecords();
                }
            }
        }
    }

    private void m_btnDone_Click(object sender, System.EventArgs e)
    {
        // Field values are written before closing; after that, OnClosed syncs and resets the
        // resources.
        UpdateSelected();
        this.Close();
    }

    private void m_tbAreaName_TextChanged(object sender, System.EventArgs e)
    {
        if (!m_dataChanged)
        {
            // Every keystroke is written into the selected record immediately.
            UpdateSelected();
        }
    }
    #endregion

    private partial class RecordItem
    {
        /// <summary>
        /// Set from the database's default-category check; it drives the display prefix, the delete
        /// refusal and the disabled check box.
        /// </summary>
        private bool m_referenced;

        public RecordItem(ResourceCategoryRecord resultArea)
        {
            m_resultArea = resultArea;
        }

        /// <summary>
        /// The ListBox shows this text, so flagged records appear with a prefix before their name.
        /// </summary>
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

partial class ResourceCategoriesForm
{
    /// <summary>
    /// Lays out the list on the left, the name box and check box to its right, and the buttons
    /// below. Done is the AcceptButton, so pressing Enter triggers it.
    /// </summary>
    private void InitializeComponent()
    {
        this.label1 = new System.Windows.Forms.Label();
        this.m_lstResultAreas = new System.Windows.Forms.ListBox();
        this.label2 = new System.Windows.Forms.Label();
        this.m_tbAreaName = new System.Windows.Forms.TextBox();
        this.m_chkWorkRelated = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.m_btnAdd = new Infragistics.Win.Misc.UltraButton();
        this.m_btnDelete = new Infragistics.Win.Misc.UltraButton();
        this.m_btnDone = new Infragistics.Win.Misc.UltraButton();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(8, 8);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(200, 16);
        this.label1.TabIndex = 0;
        this.label1.Text = "Categories:";
        // 
        // m_lstResultAreas
        // 
        this.m_lstResultAreas.Location = new System.Drawing.Point(8, 24);
        this.m_lstResultAreas.Name = "m_lstResultAreas";
        this.m_lstResultAreas.Size = new System.Drawing.Size(200, 160);
        this.m_lstResultAreas.TabIndex = 1;
        this.m_lstResultAreas.SelectedIndexChanged += new System.EventHandler(this.m_lstResultAreas_SelectedIndexChanged);
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point(216, 24);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(168, 16);
        this.label2.TabIndex = 2;
        this.label2.Text = "Name:";
        // 
        // m_tbAreaName
        // 
        this.m_tbAreaName.Location = new System.Drawing.Point(216, 40);
        this.m_tbAreaName.Name = "m_tbAreaName";
        this.m_tbAreaName.Size = new System.Drawing.Size(168, 20);
        this.m_tbAreaName.TabIndex = 3;
        this.m_tbAreaName.TextChanged += new System.EventHandler(this.m_tbAreaName_TextChanged);
        // 
        // m_chkWorkRelated
        // 
        this.m_chkWorkRelated.Location = new System.Drawing.Point(216, 68);
        this.m_chkWorkRelated.Name = "m_chkWorkRelated";
        this.m_chkWorkRelated.Size = new System.Drawing.Size(168, 20);
        this.m_chkWorkRelated.TabIndex = 4;
        this.m_chkWorkRelated.Text = "Work related";
        this.m_chkWorkRelated.CheckedChanged += new System.EventHandler(this.m_chkWorkRelated_CheckedChanged);
        // 
        // m_btnAdd
        // 
        this.m_btnAdd.Location = new System.Drawing.Point(8, 192);
        this.m_btnAdd.Name = "m_btnAdd";
        this.m_btnAdd.Size = new System.Drawing.Size(75, 23);
        this.m_btnAdd.TabIndex = 5;
        this.m_btnAdd.Text = "&Add";
        this.m_btnAdd.Click += new System.EventHandler(this.m_btnAdd_Click);
        // 
        // m_btnDelete
        // 
        this.m_btnDelete.Location = new System.Drawing.Point(91, 192);
        this.m_btnDelete.Name = "m_btnDelete";
        this.m_btnDelete.Size = new System.Drawing.Size(75, 23);
        this.m_btnDelete.TabIndex = 6;
        this.m_btnDelete.Text = "&Delete";
        this.m_btnDelete.Click += new System.EventHandler(this.m_btnDelete_Click);
        // 
        // m_btnDone
        // 
        this.m_btnDone.Location = new System.Drawing.Point(309, 192);
        this.m_btnDone.Name = "m_btnDone";
        this.m_btnDone.Size = new System.Drawing.Size(75, 23);
        this.m_btnDone.TabIndex = 7;
        this.m_btnDone.Text = "Done";
        this.m_btnDone.Click += new System.EventHandler(this.m_btnDone_Click);
        // 
        // ResourceCategoriesForm
        // 
        this.AcceptButton = this.m_btnDone;
        this.ClientSize = new System.Drawing.Size(392, 223);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.m_lstResultAreas);
        this.Controls.Add(this.label2);
        this.Controls.Add(this.m_tbAreaName);
        this.Controls.Add(this.m_chkWorkRelated);
        this.Controls.Add(this.m_btnAdd);
        this.Controls.Add(this.m_btnDelete);
        this.Controls.Add(this.m_btnDone);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "ResourceCategoriesForm";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Categories";
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    private partial class RecordItem
    {
        /// <summary>
        /// Declared in this part of the partial class and shared with the constructor and the
        /// ResultArea property.
        /// </summary>
        private ResourceCategoryRecord m_resultArea;
    }
}
