/*
 * A dialog that shows the strings enumerated from an ItemListModel in a single-selection list, and
 * lets the user reorder, delete, add, edit and restore them through that model. Each button
 * handler calls the model first and then calls ReloadItems, which rebuilds the list from the model
 * and reselects a row by its index. A pending entry is committed with CommitTempQuote on Add, Save
 * and Done, and again when the form closes. A true result from that call sets IsModified.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Dalriza.Library;
using System.ComponentModel;
using Infragistics.Win.UltraWinListView;
using Infragistics.Win.Misc;
using Infragistics.Win;

/// <summary>
/// Summary description for ItemListForm.
/// </summary>
public partial class ItemListForm : System.Windows.Forms.Form
{
	private System.Windows.Forms.Label label1;
	private Infragistics.Win.Misc.UltraButton m_btnDown;
    private UltraButton m_btnUp;
    private UltraButton m_btnDelete;
    private DocumentToolbarForm m_tmpQuote;
    private UltraButton m_btnAdd;
    private Infragistics.Win.UltraWinListView.UltraListView m_lstQuote;
    private UltraButton m_btnSave;
    private UltraButton m_btnCancel;
    private UltraButton m_btnRevert;
    private UltraButton m_btnEdit;
    private UltraButton m_btnRestore;
    private UltraButton m_btnDone;
	/// <summary>
	/// Required designer variable.
	/// </summary>
    private System.ComponentModel.Container components = null;
    /// <summary>
    /// The model owns the items; the list view only mirrors it and is rebuilt after every change.
    /// </summary>
    private ItemListModel m_quoteMgr;
    private bool m_dataChanged;

	public ItemListForm(ItemListModel rq)
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
        m_quoteMgr = rq;

        // Passing -1 keeps the current selection, and on a freshly built form nothing is selected
        // yet.
        ReloadItems(-1);
	}

    protected void ReloadItems(int iSelectedItem)
    {
        // The selected index is read before Items.Clear, because clearing the list removes the
        // selection.
        if (iSelectedItem < 0 && m_lstQuote.SelectedItems.Count > 0)
        {
            iSelectedItem = m_lstQuote.SelectedItems[0].Index;
        }

        m_lstQuote.BeginUpdate();
        try
        {
            m_lstQuote.Items.Clear();
            foreach (string q in m_quoteMgr)
            {
                // Each row gets a new GUID key on every reload, so a row is identified only by its
                // position, not by its key.
                m_lstQuote.Items.Add(Guid.NewGuid().ToString(), q);
            }
        }
        finally
        {
            m_lstQuote.EndUpdate(true);
            m_lstQuote.Refresh();
        }

        // An index past the end selects nothing. For example, deleting index 3 of four items
        // leaves three rows, and 3 is not less than 3.
        if (iSelectedItem >= 0 && m_lstQuote.Items.Count > iSelectedItem)
        {
            m_lstQuote.Items[iSelectedItem].Activate();
            m_lstQuote.Items[iSelectedItem].BringIntoView();
            m_lstQuote.SelectedItems.Add(m_lstQuote.Items[iSelectedItem]);
        }
    }

    protected override void OnClosing(CancelEventArgs e)
    {
        base.OnClosing (e);

        // The commit runs whether or not a Closing handler set e.Cancel. When Save sets
        // DialogResult on a modal form, the form closes and this commit runs a second time.
        if(m_quoteMgr.CommitTempQuote(true))
        {
            this.IsModified = true;
        }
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

    public bool  IsModified
    {
        get{return m_dataChanged;}
        set {m_dataChanged = value;}
    }

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ItemListForm));
        this.label1 = new System.Windows.Forms.Label();
        this.m_lstQuote = new Infragistics.Win.UltraWinListView.UltraListView();
        this.m_btnUp = new Infragistics.Win.Misc.UltraButton();
        this.m_btnDelete = new Infragistics.Win.Misc.UltraButton();
        this.m_btnDown = new Infragistics.Win.Misc.UltraButton();
        this.m_btnSave = new Infragistics.Win.Misc.UltraButton();
        this.m_tmpQuote = new DocumentToolbarForm();
        this.m_btnCancel = new Infragistics.Win.Misc.UltraButton();
        this.m_btnAdd = new Infragistics.Win.Misc.UltraButton();
        this.m_btnEdit = new Infragistics.Win.Misc.UltraButton();
        this.m_btnRevert = new Infragistics.Win.Misc.UltraButton();
        this.m_btnRestore = new Infragistics.Win.Misc.UltraButton();
        this.m_btnDone = new Infragistics.Win.Misc.UltraButton();
        ((System.ComponentModel.ISupportInitialize)(this.m_lstQuote)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_tmpQuote)).BeginInit();
        this.SuspendLayout();
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(8, 8);
        this.label1.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
        this.label1.Size = new System.Drawing.Size(72, 23);
        this.label1.TabIndex = 2;
        this.label1.Text = StringDecoder.Decode("ᒏᒼᓎᓗᓝᓎᓗᓌᓎᓜᒣ");
        // 
        // m_lstQuote
        // 
        this.m_lstQuote.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.m_lstQuote.ItemSettings.AllowEdit = Infragistics.Win.DefaultableBoolean.False;
        this.m_lstQuote.ItemSettings.DefaultImage = ((System.Drawing.Image)(resources.GetObject(StringDecoder.Decode("ᓖᒼᓝᓊᓝᓎᓖᓎᓗᓝᒵᓒᓜᓝᒿᓒᓎᓠᒗᒲᓝᓎᓖᒼᓎᓝᓝᓒᓗᓐᓜᒗᒭᓎᓏᓊᓞᓕᓝᒲᓖᓊᓐᓎ"))));
        this.m_lstQuote.ItemSettings.HideSelection = false;
        this.m_lstQuote.ItemSettings.SelectionType = Infragistics.Win.UltraWinListView.SelectionType.Single;
        this.m_lstQuote.Location = new System.Drawing.Point(8, 24);
        this.m_lstQuote.Name = StringDecoder.Decode("ᓖᒼᓝᓊᓝᓎᓖᓎᓗᓝᒵᓒᓜᓝᒿᓒᓎᓠ");
        this.m_lstQuote.Size = new System.Drawing.Size(712, 408);
        this.m_lstQuote.TabIndex = 3;
        this.m_lstQuote.View = Infragistics.Win.UltraWinListView.UltraListViewStyle.List;
        this.m_lstQuote.ViewSettingsList.MultiColumn = false;
        // 
        // m_btnUp
        // 
        this.m_btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.m_btnUp.Location = new System.Drawing.Point(728, 24);
        this.m_btnUp.Name = StringDecoder.Decode("ᓖᒶᓘᓟᓎᒾᓙᒫᓞᓝᓝᓘᓗ");
        this.m_btnUp.TabIndex = 4;
        this.m_btnUp.Text = StringDecoder.Decode("ᒶᓘᓟᓎᒉᒏᒾᓙ");
        this.m_btnUp.Click += new System.EventHandler(this.m_btnUp_Click);
        // 
        // m_btnDelete
        // 
        this.m_btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.m_btnDelete.Location = new System.Drawing.Point(728, 56);
        this.m_btnDelete.Name = StringDecoder.Decode("ᓖᒻᓎᓖᓘᓟᓎᒫᓞᓝᓝᓘᓗ");
        this.m_btnDelete.TabIndex = 5;
        this.m_btnDelete.Text = StringDecoder.Decode("ᒏᒭᓎᓕᓎᓝᓎ");
        this.m_btnDelete.Click += new System.EventHandler(this.m_btnDelete_Click);
        // 
        // m_btnDown
        // 
        this.m_btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.m_btnDown.Location = new System.Drawing.Point(728, 88);
        this.m_btnDown.Name = StringDecoder.Decode("ᓖᒶᓘᓟᓎᒭᓘᓠᓗᒫᓞᓝᓝᓘᓗ");
        this.m_btnDown.TabIndex = 6;
        this.m_btnDown.Text = StringDecoder.Decode("ᒶᓘᓟᓎᒉᒏᒭᓘᓠᓗ");
        this.m_btnDown.Click += new System.EventHandler(this.m_btnDown_Click);
        // 
        // m_btnSave
        // 
        this.m_btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.m_btnSave.Location = new System.Drawing.Point(728, 496);
        this.m_btnSave.Name = StringDecoder.Decode("ᓖᒮᓡᓒᓝᒫᓞᓝᓝᓘᓗ");
        this.m_btnSave.TabIndex = 12;
        this.m_btnSave.Text = StringDecoder.Decode("ᒮᒏᓡᓒᓝ");
        this.m_btnSave.Click += new System.EventHandler(this.m_btnSave_Click);
        // 
        // m_tmpQuote
        // 
        this.m_tmpQuote.AcceptsReturn = true;
        this.m_tmpQuote.AlwaysInEditMode = true;
        this.m_tmpQuote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
        this.m_tmpQuote.Location = new System.Drawing.Point(8, 440);
        this.m_tmpQuote.Multiline = true;
        this.m_tmpQuote.Name = StringDecoder.Decode("ᓖᒷᓎᓠᒮᓍᓒᓝᓘᓛ");
        this.m_tmpQuote.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
        this.m_tmpQuote.ScrollbarPolicy = System.Windows.Forms.ScrollBars.Vertical;
        this.m_tmpQuote.Size = new System.Drawing.Size(712, 80);
        this.m_tmpQuote.TabIndex = 0;
        // 
        // m_btnCancel
        // 
        this.m_btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.m_btnCancel.Location = new System.Drawing.Point(728, 440);
        this.m_btnCancel.Name = StringDecoder.Decode("ᓖᒪᓍᓍᒫᓞᓝᓝᓘᓗ");
        this.m_btnCancel.TabIndex = 1;
        this.m_btnCancel.Text = StringDecoder.Decode("ᒏᒪᓍᓍ");
        this.m_btnCancel.Click += new System.EventHandler(this.m_btnCancel_Click);
        // 
        // m_btnAdd
        // 
        this.m_btnAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.m_btnAdd.Location = new System.Drawing.Point(728, 168);
        this.m_btnAdd.Name = StringDecoder.Decode("ᓖᒵᓘᓊᓍᒫᓞᓝᓝᓘᓗ");
        this.m_btnAdd.TabIndex = 8;
        this.m_btnAdd.Text = StringDecoder.Decode("ᒏᒵᓘᓊᓍ");
        this.m_btnAdd.Click += new System.EventHandler(this.m_btnAdd_Click);
        // 
        // m_btnEdit
        // 
        this.m_btnEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.m_btnEdit.Location = new System.Drawing.Point(728, 232);
        this.m_btnEdit.Name = StringDecoder.Decode("ᓖᒼᓊᓟᓎᒪᓜᒫᓞᓝᓝᓘᓗ");
        this.m_btnEdit.TabIndex = 10;
        this.m_btnEdit.Text = StringDecoder.Decode("ᒼᓊᓟᓎᒉᒏᒪᓜᒗᒗᒗ");
        this.m_btnEdit.Click += new System.EventHandler(this.m_btnEdit_Click);
        // 
        // m_btnRevert
        // 
        this.m_btnRevert.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.m_btnRevert.Location = new System.Drawing.Point(728, 200);
        this.m_btnRevert.Name = StringDecoder.Decode("ᓖᒼᓊᓟᓎᒫᓞᓝᓝᓘᓗ");
        this.m_btnRevert.TabIndex = 9;
        this.m_btnRevert.Text = StringDecoder.Decode("ᒏᒼᓊᓟᓎ");
        this.m_btnRevert.Click += new System.EventHandler(this.m_btnRevert_Click);
        // 
        // m_btnRestore
        // 
        this.m_btnRestore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.m_btnRestore.Location = new System.Drawing.Point(728, 136);
        this.m_btnRestore.Name = StringDecoder.Decode("ᓖᒷᓎᓠᒫᓞᓝᓝᓘᓗ");
        this.m_btnRestore.TabIndex = 7;
        this.m_btnRestore.Text = StringDecoder.Decode("ᒏᒷᓎᓠᒗᒗᒗ");
        this.m_btnRestore.Click += new System.EventHandler(this.m_btnRestore_Click);
        // 
        // m_btnDone
        // 
        this.m_btnDone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.m_btnDone.Location = new System.Drawing.Point(728, 264);
        this.m_btnDone.Name = StringDecoder.Decode("ᓖᒮᓍᓒᓝᒫᓞᓝᓝᓘᓗ");
        this.m_btnDone.TabIndex = 11;
        this.m_btnDone.Text = StringDecoder.Decode("ᒏᒮᓍᓒᓝᒗᒗᒗ");
        this.m_btnDone.Click += new System.EventHandler(this.m_btnDone_Click);
        // 
        // ItemListForm
        // 
        this.AcceptButton = this.m_btnCancel;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(816, 531);
        this.Controls.Add(this.m_btnDone);
        this.Controls.Add(this.m_tmpQuote);
        this.Controls.Add(this.m_btnDown);
        this.Controls.Add(this.m_btnDelete);
        this.Controls.Add(this.m_btnUp);
        this.Controls.Add(this.m_lstQuote);
        this.Controls.Add(this.label1);
        this.Controls.Add(this.m_btnSave);
        this.Controls.Add(this.m_btnCancel);
        this.Controls.Add(this.m_btnAdd);
        this.Controls.Add(this.m_btnEdit);
        this.Controls.Add(this.m_btnRevert);
        this.Controls.Add(this.m_btnRestore);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringDecoder.Decode("ᒍᓝᓑᓒᓜᒗᒲᓌᓘᓗ"))));
        this.MinimizeBox = false;
        this.Name = StringDecoder.Decode("ᒽᒶᒸᓛᓐᓊᓗᓒᓣᓎᓛᒯᓘᓛᓖ");
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringDecoder.Decode("ᒽᓑᓘᓞᓐᓑᓝᒉᒶᓊᓜᓝᓎᓛᒉᒸᓛᓐᓊᓗᓒᓣᓎᓛ");
        ((System.ComponentModel.ISupportInitialize)(this.m_lstQuote)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.m_tmpQuote)).EndInit();
        this.ResumeLayout(false);

	}
	#endregion

    #region UI Events

    private void m_btnUp_Click(object sender, System.EventArgs e)
    {
        if (m_lstQuote.SelectedItems.Count > 0)
        {
            int selectedItem = m_lstQuote.SelectedItems[0].Index;
            m_quoteMgr.MoveUp(selectedItem);
            // The selection follows the item up one row; at index 0 it stays at 0.
            selectedItem = Math.Max(0, (selectedItem - 1));
            ReloadItems(selectedItem);
        }
    }

    private void m_btnDown_Click(object sender, System.EventArgs e)
    {
        if (m_lstQuote.SelectedItems.Count > 0)
        {
            int selectedItem = m_lstQuote.SelectedItems[0].Index;
            m_quoteMgr.MoveDown(selectedItem);
            // The bound uses the row count from before the reload. For example, moving the last of
            // five items keeps index 4.
            selectedItem = Math.Min(m_lstQuote.Items.Count - 1, (selectedItem + 1));
            ReloadItems(selectedItem);
        }
    }

    private void m_btnDelete_Click(object sender, System.EventArgs e)
    {
        if (m_lstQuote.SelectedItems.Count > 0)
        {
            int selectedItem = m_lstQuote.SelectedItems[0].Index;
            m_quoteMgr.Delete(selectedItem);
            // The same index reselects the item that took the deleted item's place.
            ReloadItems(selectedItem);
        }
    }

    private void m_btnAdd_Click(object sender, System.EventArgs e)
    {
        // The list is reloaded and the pending entry cleared only when the commit reports success.
        if (m_quoteMgr.CommitTempQuote(true))
        {
            m_quoteMgr.TempQuote = null;
            ReloadItems(-1);
        }
    }

    private void m_btnEdit_Click(object sender, System.EventArgs e)
    {
        m_quoteMgr.EditSelected();
    }

    private void m_btnSave_Click(object sender, System.EventArgs e)
    {
        if (m_quoteMgr.CommitTempQuote(true))
        {
            IsModified = true;
            this.DialogResult = DialogResult.OK;
        }
        else
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }

    private void m_btnRevert_Click(object sender, EventArgs e)
    {
        // The pending entry is committed with false, and the list is not reloaded afterwards.
        m_quoteMgr.CommitTempQuote(false);
    }

    private void m_btnRestore_Click(object sender, System.EventArgs e)
    {
        m_quoteMgr.Restore();
        ReloadItems(-1);	
    }

    private void m_btnDone_Click(object sender, System.EventArgs e)
    {
        if (m_quoteMgr.CommitTempQuote(true))
        {
            // The Modified flag is cleared, the model is reset to its saved items, and then the
            // view is rebuilt.
            m_quoteMgr.Modified = false;
            DialogHelper.Show(StringDecoder.Decode("ᒬᓕᓒᓌᓔᒉᒸᒴᒉᓘᓗᓌᓎᒉᓢᓘᓞᒐᓟᓎᒉᓏᓒᓗᓒᓜᓑᓎᓍᒉᓎᓍᓒᓝᓒᓗᓐᒉᓝᓑᓎᒉᓏᓒᓕᓎᒉᓊᓗᓍᒉᓜᓊᓟᓎᓍᒉᓊᓕᓕᒉᓝᓑᓎᒉᓌᓑᓊᓗᓐᓎᓜ"), StringDecoder.Decode("ᓀᓊᓒᓝᓒᓗᓐᒉᓏᓘᓛᒉᒮᓍᓒᓝᒉᒬᓑᓊᓗᓐᓎᓜ"));
            m_quoteMgr.Reset(m_quoteMgr.GetSavedItems());
            ReloadItems(-1);
        }
    }
    #endregion
}
