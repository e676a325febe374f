/*
 * Runs a two-list picker dialog in which items move between the availableItems and selectedItems
 * ArrayLists, and every change rebuilds both list boxes from those lists through RefreshLists,
 * wrapping each item in ItemWrapper for display. The selection handlers clear the other list's
 * selection, enable or disable the action buttons and show the chosen item's description, while
 * isRefreshing keeps them idle during a rebuild. editButton_Click edits selected items through an
 * EffortEstimateForm, and SaveSelection writes the selected list, in its order, into a
 * BenefitGridForm.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;

public partial class ItemSelectionForm : Form
{
    private System.Windows.Forms.Label availableLabel;
    private System.Windows.Forms.Label selectedLabel;
    private Infragistics.Win.Misc.UltraButton addButton;
    private Infragistics.Win.Misc.UltraButton removeButton;
    private Infragistics.Win.Misc.UltraButton moveUpButton;
    private Infragistics.Win.Misc.UltraButton moveDownButton;
    private Infragistics.Win.Misc.UltraButton okButton;
    private Infragistics.Win.Misc.UltraButton cancelButton;
    private System.Windows.Forms.Label descriptionLabel;
    private System.Windows.Forms.TextBox descriptionTextBox;
    private System.Windows.Forms.ListBox availableListBox;
    private System.Windows.Forms.ListBox selectedListBox;
    private Infragistics.Win.Misc.UltraButton searchButton;
    private Infragistics.Win.Misc.UltraButton editButton;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor optionCheckEditor;
    private System.ComponentModel.Container components;

    public ItemSelectionForm()
	{
	    InitializeComponent();
	}

    /// <summary>
    /// These ArrayLists are the real data; the list boxes are only rebuilt copies of them, so any
    /// change must go here and then through RefreshLists.
    /// </summary>
    private ArrayList availableItems = new ArrayList();
    private ArrayList selectedItems = new ArrayList();
    /// <summary>
    /// Read only in searchButton_Click, keyed by item2.a(); a missing key gives null from Hashtable
    /// and that item is skipped.
    /// </summary>
    private Hashtable itemLookup = new Hashtable();
    private BenefitGridForm benefitGridForm;
    /// <summary>
    /// Clearing items or setting SelectedIndex raises SelectedIndexChanged, so the handlers check
    /// this flag and return at once during a rebuild.
    /// </summary>
    private bool isRefreshing = false; //Used to avoid SelectedIndexChanged recursion

    /// <summary>
    /// Works in three passes over selectedItems: first it calls a(item) and b(true) on each match
    /// from target.a(item.a()), or calls target.b(item.a()) when there is none; then it repositions
    /// matches; finally it walks the target's own items.
    /// </summary>
    public void SaveSelection(BenefitGridForm target) // Copy the items from the selected list into the target.
    {    
        target.b(true);
        target.d(optionCheckEditor.Checked);
        target.a();
        
        {
            ProjectGoalsForm match; 
            foreach(ProjectGoalsForm item in selectedItems)
            {
                match = target.a(item.a());
                if (match != null)
                {
                    match.a(item); // copy details.
                    match.b(true);
                }
                else
                {
                    target.b(item.a());
                }
            }
            // index advances only on a match, so matched items get positions 0, 1, 2 and so on in
            // selected-list order; with selected [X, Y, Z] and no match for Y, X goes to 0 and Z
            // to 1.
            int index = 0;
            //Reorder the target list based on the selected list
            foreach(ProjectGoalsForm item in selectedItems)
            {
                match = target.a(item.a());
                if (match != null)
                {
                    match.i(true);
                    target.a(match, index);
                    index++;
                }
            }
            // The loop runs over a copy so that target.c(existing) can run inside it even if it
            // alters the collection that target.b() returns.
            ArrayList snapshot = new ArrayList(target.b());
            foreach(ProjectGoalsForm existing in snapshot)
            {
                if ((!existing.k()) && (!target.c(existing.a())))
                {
                    target.c(existing);
                }
            }

        }
    }
    
    /// <summary>
    /// Indices are stored before Clear because Clear resets SelectedIndex; the finally block resets
    /// the flag even if an add throws.
    /// </summary>
    protected void RefreshLists(bool refreshAvailable, bool refreshSelected)
    {
        isRefreshing = true;
        try
        {
            // Preserve the current indices so we can set them 
            // back after updating/clearing.
            int oldAvailableIdx = availableListBox.SelectedIndex;
            int oldSelectedIdx = selectedListBox.SelectedIndex;
			int num;
            if (refreshAvailable)
            {
                availableListBox.Items.Clear();
                foreach (ProjectGoalsForm item in availableItems)
                {
                    this.availableListBox.Items.Add(new ItemWrapper(item));
                }
				num = oldAvailableIdx;
				// The old index is restored only if it still fits: with 5 items and index 4
				// selected, adding two items leaves 3, so 4 is out of range and the selection is
				// cleared. Because availableListBox is Sorted, a restored index may point at a
				// different item.
				if (0 <= num && num < availableListBox.Items.Count)
				{
					availableListBox.SelectedIndex = oldAvailableIdx;
				} 
				else
				{
					availableListBox.ClearSelected();
				}
            }

            if (refreshSelected)
            {
				selectedListBox.Items.Clear();
				foreach (ProjectGoalsForm item2 in selectedItems)
				{
					this.selectedListBox.Items.Add(new ItemWrapper(item2));
				}
				num = oldSelectedIdx;
				if( 0 <= num && num < selectedListBox.Items.Count)
				{
					selectedListBox.SelectedIndex = oldSelectedIdx;
				} 
				else
				{
					selectedListBox.ClearSelected();
				}
            }
        }
        finally
        {
            isRefreshing = false;
        }
    }
    protected override void Dispose( bool disposing )
    {
        if( disposing && components != null )
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Returns the live list rather than a copy, so callers that change it change this dialog's
    /// state.
    /// </summary>
    public ArrayList GetSelectedItems()
	{
		return selectedItems;
	}

    /// <summary>
    /// Only swaps the reference; the list boxes show the new items only after the next
    /// RefreshLists.
    /// </summary>
    public void SetSelectedItems(ArrayList items)
	{
		selectedItems = items;
	}

    /// <summary>
    /// Both lists allow extended multi-selection, and only the available list sorts its entries.
    /// The add, remove, move and edit buttons start disabled until a selection handler enables
    /// them, and AcceptButton and CancelButton let Enter and Esc close the dialog with OK or
    /// Cancel.
    /// </summary>
    private void InitializeComponent()
    {
        this.availableLabel = new System.Windows.Forms.Label();
        this.availableListBox = new System.Windows.Forms.ListBox();
        this.selectedLabel = new System.Windows.Forms.Label();
        this.selectedListBox = new System.Windows.Forms.ListBox();
        this.addButton = new Infragistics.Win.Misc.UltraButton();
        this.removeButton = new Infragistics.Win.Misc.UltraButton();
        this.moveUpButton = new Infragistics.Win.Misc.UltraButton();
        this.moveDownButton = new Infragistics.Win.Misc.UltraButton();
        this.okButton = new Infragistics.Win.Misc.UltraButton();
        this.cancelButton = new Infragistics.Win.Misc.UltraButton();
        this.descriptionLabel = new System.Windows.Forms.Label();
        this.descriptionTextBox = new System.Windows.Forms.TextBox();
        this.searchButton = new Infragistics.Win.Misc.UltraButton();
        this.editButton = new Infragistics.Win.Misc.UltraButton();
        this.optionCheckEditor = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
        this.SuspendLayout();
        // 
        // availableLabel
        // 
        this.availableLabel.Location = new System.Drawing.Point(8, 8);
        this.availableLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
        this.availableLabel.TabIndex = 0;
        this.availableLabel.Text = StringDecoder.Decode("ᒪᒏᓟᓊᓒᓕᓊᓋᓕᓎᒉᒯᓒᓎᓕᓍᓜᒣ");
        // 
        // availableListBox
        // 
        this.availableListBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left);
        this.availableListBox.Location = new System.Drawing.Point(8, 24);
        this.availableListBox.Name = StringDecoder.Decode("ᓖᒪᓟᓊᓒᓕᓊᓋᓕᓎᒯᓒᓎᓕᓍᓜᒵᓒᓜᓝᒫᓘᓡ");
        this.availableListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
        this.availableListBox.Size = new System.Drawing.Size(184, 290);
        this.availableListBox.Sorted = true;
        this.availableListBox.TabIndex = 1;
        this.availableListBox.DoubleClick += new System.EventHandler(this.availableListBox_DoubleClick);
        this.availableListBox.SelectedIndexChanged += new System.EventHandler(this.availableListBox_SelectedIndexChanged);
        // 
        // selectedLabel
        // 
        this.selectedLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
        this.selectedLabel.Location = new System.Drawing.Point(296, 8);
        this.selectedLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
        this.selectedLabel.Size = new System.Drawing.Size(184, 23);
        this.selectedLabel.TabIndex = 5;
        this.selectedLabel.Text = StringDecoder.Decode("ᒏᒼᓑᓘᓠᒉᓝᓑᓎᓜᓎᒉᓏᓒᓎᓕᓍᓜᒉᓒᓗᒉᓝᓑᓒᓜᒉᓘᓛᓍᓎᓛᒣ");
        // 
        // selectedListBox
        // 
        this.selectedListBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right);
        this.selectedListBox.Location = new System.Drawing.Point(296, 24);
        this.selectedListBox.Name = StringDecoder.Decode("ᓖᒼᓑᓘᓠᒯᓒᓎᓕᓍᓜᒵᓒᓜᓝᒫᓘᓡ");
        this.selectedListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
        this.selectedListBox.Size = new System.Drawing.Size(184, 290);
        this.selectedListBox.TabIndex = 6;
        this.selectedListBox.DoubleClick += new System.EventHandler(this.selectedListBox_DoubleClick);
        this.selectedListBox.SelectedIndexChanged += new System.EventHandler(this.selectedListBox_SelectedIndexChanged);
        // 
        // addButton
        // 
        this.addButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.addButton.Enabled = false;
        this.addButton.Location = new System.Drawing.Point(208, 108);
        this.addButton.Name = StringDecoder.Decode("ᓖᒪᓍᓍᒫᓞᓝᓝᓘᓗ");
        this.addButton.TabIndex = 2;
        this.addButton.Text = StringDecoder.Decode("ᒏᒪᓍᓍᒉᒖᒧ");
        this.addButton.Click += new System.EventHandler(this.addButton_Click);
        // 
        // removeButton
        // 
        this.removeButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.removeButton.Enabled = false;
        this.removeButton.Location = new System.Drawing.Point(208, 140);
        this.removeButton.Name = StringDecoder.Decode("ᓖᒻᓎᓖᓘᓟᓎᒫᓞᓝᓝᓘᓗ");
        this.removeButton.TabIndex = 3;
        this.removeButton.Text = StringDecoder.Decode("ᒥᒖᒉᒏᒻᓎᓖᓘᓟᓎ");
        this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
        // 
        // moveUpButton
        // 
        this.moveUpButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.moveUpButton.Enabled = false;
        this.moveUpButton.Location = new System.Drawing.Point(296, 320);
        this.moveUpButton.Name = StringDecoder.Decode("ᓖᒾᓙᒫᓞᓝᓝᓘᓗ");
        this.moveUpButton.TabIndex = 9;
        this.moveUpButton.Text = StringDecoder.Decode("ᒶᓘᓟᓎᒉᒏᒾᓙ");
        this.moveUpButton.Click += new System.EventHandler(this.c);
        // 
        // moveDownButton
        // 
        this.moveDownButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.moveDownButton.Enabled = false;
        this.moveDownButton.Location = new System.Drawing.Point(384, 320);
        this.moveDownButton.Name = StringDecoder.Decode("ᓖᒭᓘᓠᓗᒫᓞᓝᓝᓘᓗ");
        this.moveDownButton.TabIndex = 10;
        this.moveDownButton.Text = StringDecoder.Decode("ᒶᓘᓟᓎᒉᒏᒭᓘᓠᓗ");
        this.moveDownButton.Click += new System.EventHandler(this.d);
        // 
        // okButton
        // 
        this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.okButton.Location = new System.Drawing.Point(296, 384);
        this.okButton.Name = StringDecoder.Decode("ᓖᒸᒴᒫᓞᓝᓝᓘᓗ");
        this.okButton.TabIndex = 13;
        this.okButton.Text = StringDecoder.Decode("ᒏᒸᒴ");
        // 
        // cancelButton
        // 
        this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.cancelButton.Location = new System.Drawing.Point(384, 384);
        this.cancelButton.Name = StringDecoder.Decode("ᓖᒬᓊᓗᓌᓎᓕᒫᓞᓝᓝᓘᓗ");
        this.cancelButton.TabIndex = 14;
        this.cancelButton.Text = StringDecoder.Decode("ᒬᓊᓗᓌᓎᓕ");
        // 
        // descriptionLabel
        // 
        this.descriptionLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.descriptionLabel.Location = new System.Drawing.Point(8, 352);
        this.descriptionLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
        this.descriptionLabel.TabIndex = 11;
        this.descriptionLabel.Text = StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒣ");
        // 
        // descriptionTextBox
        // 
        this.descriptionTextBox.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.descriptionTextBox.Location = new System.Drawing.Point(8, 368);
        this.descriptionTextBox.Multiline = true;
        this.descriptionTextBox.Name = StringDecoder.Decode("ᓖᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
        this.descriptionTextBox.ReadOnly = true;
        this.descriptionTextBox.Size = new System.Drawing.Size(280, 40);
        this.descriptionTextBox.TabIndex = 12;
        this.descriptionTextBox.TabStop = false;
        this.descriptionTextBox.Text = "";
        // 
        // searchButton
        // 
        this.searchButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.searchButton.Location = new System.Drawing.Point(8, 320);
        this.searchButton.Name = StringDecoder.Decode("ᓖᒻᓎᓜᓎᓝᒯᓒᓎᓕᓍᓜᒫᓞᓝᓝᓘᓗ");
        this.searchButton.Size = new System.Drawing.Size(80, 23);
        this.searchButton.TabIndex = 7;
        this.searchButton.Text = StringDecoder.Decode("ᒻᓎᒏᓜᓎᓝᒉᒯᓒᓎᓕᓍᓜ");
        this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
        // 
        // editButton
        // 
        this.editButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
        this.editButton.Enabled = false;
        this.editButton.Location = new System.Drawing.Point(208, 172);
        this.editButton.Name = StringDecoder.Decode("ᓖᒮᓍᓒᓝᒯᓒᓎᓕᓍᒫᓞᓝᓝᓘᓗ");
        this.editButton.Size = new System.Drawing.Size(75, 24);
        this.editButton.TabIndex = 4;
        this.editButton.Text = StringDecoder.Decode("ᒏᒮᓍᓒᓝᒉᒯᓒᓎᓕᓍᒗᒗᒗ");
        this.editButton.Click += new System.EventHandler(this.editButton_Click);
        // 
        // optionCheckEditor
        // 
        this.optionCheckEditor.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.optionCheckEditor.Location = new System.Drawing.Point(96, 320);
        this.optionCheckEditor.Name = StringDecoder.Decode("ᓖᒪᓕᓕᓘᓠᒬᓘᓕᓞᓖᓗᒯᓒᓕᓝᓎᓛᓒᓗᓐᒫᓘᓡ");
        this.optionCheckEditor.Size = new System.Drawing.Size(136, 20);
        this.optionCheckEditor.TabIndex = 8;
        this.optionCheckEditor.Text = StringDecoder.Decode("ᒪᓕᓕᓘᓠᒉᓌᓘᓕᓞᓖᓗᒉᓏᓒᓕᓝᓎᓛᓒᓗᓐ");
        // 
        // ItemSelectionForm
        // 
        this.AcceptButton = this.okButton;
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.CancelButton = this.cancelButton;
        this.ClientSize = new System.Drawing.Size(490, 412);
        this.Controls.Add(this.optionCheckEditor);
        this.Controls.Add(this.editButton);
        this.Controls.Add(this.searchButton);
        this.Controls.Add(this.descriptionTextBox);
        this.Controls.Add(this.descriptionLabel);
        this.Controls.Add(this.cancelButton);
        this.Controls.Add(this.okButton);
        this.Controls.Add(this.moveDownButton);
        this.Controls.Add(this.moveUpButton);
        this.Controls.Add(this.removeButton);
        this.Controls.Add(this.addButton);
        this.Controls.Add(this.selectedListBox);
        this.Controls.Add(this.selectedLabel);
        this.Controls.Add(this.availableListBox);
        this.Controls.Add(this.availableLabel);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringDecoder.Decode("ᒻᓎᓌᓘᓛᓍᒿᓒᓎᓠᒬᓞᓜᓝᓘᓖᓒᓣᓎᒯᓒᓎᓕᓍᓜᒭᓒᓊᓕᓘᓐ");
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = StringDecoder.Decode("ᒼᓑᓘᓠᒉᒯᓒᓎᓕᓍᓜ");
        this.ResumeLayout(false);
    }
    #endregion

    private void addButton_Click(object sender, System.EventArgs e) // Available -> Selected
    {
        if (availableListBox.SelectedItems.Count > 0)
        {
            // SelectedItems is not touched until RefreshLists, so changing the ArrayLists inside
            // this loop is allowed.
            foreach (ItemWrapper wrapper in availableListBox.SelectedItems)
            {
                this.availableItems.Remove(wrapper.GetItem());
                this.selectedItems.Add(wrapper.GetItem());
            }
            this.RefreshLists(true, true);
        }
    }

    private void removeButton_Click(object sender, System.EventArgs e) // Selected -> Available
    {
        if (selectedListBox.SelectedItems.Count > 0)
        {
            foreach (ItemWrapper wrapper in selectedListBox.SelectedItems)
            {
				this.availableItems.Add(wrapper.GetItem());
                this.selectedItems.Remove(wrapper.GetItem());
            }
            this.RefreshLists(true, true);
        }
    }

    private void availableListBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (isRefreshing)
        {
            return;
        }
        if (availableListBox.SelectedItems.Count > 0)
        {
            // Clearing the other list raises its SelectedIndexChanged when it had a selection, and
            // that handler then disables its own buttons.
            selectedListBox.ClearSelected();
            addButton.Enabled = true;
            // SelectedItems is in index order, so with several items selected the description
            // comes from the one lowest in the list, not the one clicked last.
            ItemWrapper wrapper = (ItemWrapper)this.availableListBox.SelectedItems[this.availableListBox.SelectedItems.Count - 1];
            if (wrapper != null)
            {
                descriptionTextBox.Text = wrapper.GetItem().c();
            }
        }
        else
        {
            addButton.Enabled = false;
        }
    }

    private void selectedListBox_SelectedIndexChanged(object sender, System.EventArgs e)
    {
        if (isRefreshing)
        {
            return;
        }
        if (selectedListBox.SelectedItems.Count > 0)
        {
            availableListBox.ClearSelected();
            removeButton.Enabled = true;
            moveUpButton.Enabled = true;
            moveDownButton.Enabled = true;
            editButton.Enabled = true;
            ItemWrapper wrapper = (ItemWrapper)this.selectedListBox.SelectedItems[this.selectedListBox.SelectedItems.Count - 1];
            if (wrapper != null)
            {
                descriptionTextBox.Text = wrapper.GetItem().c();
            }
        }
        else
        {
            removeButton.Enabled = false;
            moveUpButton.Enabled = false;
            moveDownButton.Enabled = false;
            editButton.Enabled = false;
        }
    }

    private void availableListBox_DoubleClick(object sender, System.EventArgs e)
    {
        this.addButton_Click(sender, e);
    }

    private void selectedListBox_DoubleClick(object sender, System.EventArgs e)
    {
        // A double-click on the selected list opens the editor instead of moving the item back.
        this.editButton_Click(sender, e);
    }

    private void searchButton_Click(object sender, System.EventArgs e)
    {
		// When benefitGridForm.a() is true, nothing changes and the lists are not refreshed.
		if (benefitGridForm.a())
		{
			return;
		}
		// Every selected item first goes back to available, so the selected list is rebuilt only
		// from the grid's items for which benefitGridForm.b returns true.
		foreach (ProjectGoalsForm item in selectedItems)
		{
			this.availableItems.Add(item);
		}
		this.selectedItems.Clear();
		foreach (ProjectGoalsForm item2 in this.benefitGridForm.c())
		{
			if (this.benefitGridForm.b(item2.a()))
			{
				ProjectGoalsForm item3 = (ProjectGoalsForm)this.itemLookup[item2.a()];
				if (item3 != null)
				{
					this.selectedItems.Add(item3);
					this.availableItems.Remove(item3);
				}
			}
		}
		this.RefreshLists(true, true);
    }

    private void editButton_Click(object sender, System.EventArgs e)
	{
        // One dialog is opened for each selected item in turn; cancelling one skips only that
        // item, and the using block disposes each dialog before the next opens.
        for (int i = 0; i < this.selectedListBox.SelectedItems.Count; i++)
        {
            ItemWrapper wrapper = (ItemWrapper)this.selectedListBox.SelectedItems[i];
            ProjectGoalsForm item = wrapper.GetItem();
			using (EffortEstimateForm dialog = new EffortEstimateForm())
			{
				dialog.SetTitle(item.d());
				dialog.SetDescription(item.c());
				dialog.SetMinimumEffort(item.a());
				dialog.SetMaximumEffort(item.b());
				dialog.SetLikelyEffort(item.c());
				dialog.SetCheckState(item.c() ? CheckState.Checked : CheckState.Unchecked);
				if (AppInfo.ShowDialog(dialog, null) == System.Windows.Forms.DialogResult.OK)
				{
					item.d(dialog.GetTitle());
					item.c(dialog.GetDescription());
					item.a(dialog.GetMinimumEffort());
					item.c(dialog.GetLikelyEffort());
					item.b(dialog.GetMaximumEffort());
					// An indeterminate check state calls f(false) and leaves the item's a(bool)
					// value as it was; Checked or Unchecked calls f(true) and passes the state on.
					if (dialog.GetCheckState() != System.Windows.Forms.CheckState.Indeterminate)
					{
						item.f(true);
						item.a(dialog.GetCheckState() == System.Windows.Forms.CheckState.Checked);
					}
					else
					{
						item.f(false);
					}
				}
				else
				{
					continue;
				}
			}
        }
    }

    /// <summary>
    /// The list boxes show ToString, and the available list sorts by that text, so item.h() sets
    /// both the label and the sort order.
    /// </summary>
    public class ItemWrapper
    {
        private ProjectGoalsForm item;
		public ItemWrapper(ProjectGoalsForm value)
		{
			item = value;
		}
        public override string ToString()
        {
            return item.h();
        }

        public ProjectGoalsForm GetItem()
        {
            return item;
        }

		public void SetItem(ProjectGoalsForm value)
		{
			item = value;
		}
    }
}
