/*
 * Shows three text fields for the current goal and gives access to an image organizer for its
 * project. On the first load, the Images rows for the current record and the Goals rows for the
 * project are copied into the cloned connection and registered. Every load fills the editors from
 * the project entity and its goal record, and SaveData writes them back. The open button shows
 * DetailForm. That dialog lists the Images rows whose OwnerId is the project id, sorted by Order.
 * It adds, removes and reorders them, renumbering Order from 0 and rebuilding the list from the
 * table after each change.
 */
using System;
using System.Collections;
using System.Windows.Forms;

/// <summary>
/// Goal page with three text panels for the ideal vision, the kind of person and the changes
/// required. The vision panel also holds the open and report buttons.
/// </summary>
public class ProjectDetailForm : GoalMainForm.GoalInformation {
	private System.Windows.Forms.Panel visionPanel;
	private Infragistics.Win.Misc.UltraButton reportButton;
	private Infragistics.Win.Misc.UltraButton openButton;
	private MultilineTextEditor idealVisionEditor;
	private System.Windows.Forms.Label idealVisionLabel;
	private System.Windows.Forms.Panel kindPanel;
	private MultilineTextEditor kindOfPersonEditor;
	private System.Windows.Forms.Label kindOfPersonLabel;
	private System.Windows.Forms.Panel changesPanel;
	private MultilineTextEditor changesRequiredEditor;
	private System.Windows.Forms.Label changesRequiredLabel;
	private System.ComponentModel.Container components = null;
	private Dalriza.Common.Layout.Springer springLayout;
	public ProjectDetailForm() {
		this.InitializeComponent();
		// The springer is created after InitializeComponent because AddControl needs the panels to
		// exist already.
		this.springLayout = new Dalriza.Common.Layout.Springer(this.components);
		this.springLayout.Orientation = Dalriza.Common.Layout.SpringerOrientation.Vertical;
		this.springLayout.ContainerControl = this;
		// All three panels get weight 1, so the vertical spring layout splits the extra height
		// evenly between them.
		this.springLayout.AddControl(this.visionPanel, 1);
		this.springLayout.AddControl(this.kindPanel, 1);
		this.springLayout.AddControl(this.changesPanel, 1);
	}
	protected override void InitializeControls() {
		base.InitializeControls();
	}
	protected override void LoadData(bool initializing) {
		base.LoadData(initializing);
		// The table fetch and registration run only on the first load. Later reloads just copy
		// field values back into the editors.
		if (initializing) {
			Dalriza.Record.RecordSelectCriteria criteria = new Dalriza.Record.RecordSelectCriteria(true);
			// The filter matches the current record id, so only rows for this goal are fetched.
			criteria.AddFilter(StringDecoder.Decode("ᒸᓠᓗᓎᓛᒲᓍ"), Dalriza.Record.RecordFilterOperator.Equal, this.CurrentRecordId());
			this.ClonedDatabaseConnection().Images.LoadRecords(this.CurrentDocument().GetDatabase().Images, criteria);
			this.RegisterRecordTable(this.ClonedDatabaseConnection().Images);
			Dalriza.Record.RecordSelectCriteria goalCriteria = new Dalriza.Record.RecordSelectCriteria(true);
			// Goals are selected by the project id, not by the current record id used for the
			// images above.
			goalCriteria.AddFilter("ProjectId", Dalriza.Record.RecordFilterOperator.Equal, this.TypedInformationForm.ProjectId);
			this.ClonedDatabaseConnection().Goals.LoadRecords(this.CurrentDocument().GetDatabase().Goals, goalCriteria);
			this.RegisterRecordTable(this.ClonedDatabaseConnection().Goals);
		}
		ProjectEntity project = this.TypedInformationForm;
		// The goal record is fetched with create enabled, so the two goal fields can be read and
		// written even on a project that has none yet.
		ProjectRecord goal = project.GetOrCreateGoalRecord(true);
		// The ideal vision is a project field. The other two editors read from the goal record.
		this.idealVisionEditor.Text = project.IdealVision;
		this.kindOfPersonEditor.Text = goal.KindOfPerson;
		this.changesRequiredEditor.Text = goal.ChangesRequired;
	}
	/// <summary>
	/// This is the reverse of LoadData. The ideal vision goes to the project record, and the other
	/// two fields go to its goal record.
	/// </summary>
	protected override void SaveData() {
		base.SaveData();
		ProjectEntity project = this.TypedInformationForm;
		ProjectRecord goal = project.GetOrCreateGoalRecord(true);
		project.IdealVision = this.idealVisionEditor.Text;
		goal.KindOfPerson = this.kindOfPersonEditor.Text;
		goal.ChangesRequired = this.changesRequiredEditor.Text;
	}
	protected override bool ValidateData() {
		if (!base.ValidateData()) {
			return false;
		}
		return true;
	}
	protected override void Dispose(bool disposing) {
		if (disposing && this.components != null) {
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}
	private void InitializeComponent() {
		this.visionPanel = new System.Windows.Forms.Panel();
		this.reportButton = new Infragistics.Win.Misc.UltraButton();
		this.openButton = new Infragistics.Win.Misc.UltraButton();
		this.idealVisionEditor = new MultilineTextEditor();
		this.idealVisionLabel = new System.Windows.Forms.Label();
		this.kindPanel = new System.Windows.Forms.Panel();
		this.kindOfPersonEditor = new MultilineTextEditor();
		this.kindOfPersonLabel = new System.Windows.Forms.Label();
		this.changesPanel = new System.Windows.Forms.Panel();
		this.changesRequiredEditor = new MultilineTextEditor();
		this.changesRequiredLabel = new System.Windows.Forms.Label();
		this.visionPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.idealVisionEditor)).BeginInit();
		this.kindPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.kindOfPersonEditor)).BeginInit();
		this.changesPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.changesRequiredEditor)).BeginInit();
		this.SuspendLayout();
		this.visionPanel.Controls.Add(this.reportButton);
		this.visionPanel.Controls.Add(this.openButton);
		this.visionPanel.Controls.Add(this.idealVisionEditor);
		this.visionPanel.Controls.Add(this.idealVisionLabel);
		this.visionPanel.Location = new System.Drawing.Point(0, 8);
		this.visionPanel.Name = StringDecoder.Decode("ᓖᒿᓒᓜᓒᓘᓗᒹᓊᓗᓎᓕ");
		this.visionPanel.Size = new System.Drawing.Size(448, 112);
		StatusBarHelper.SetStatusBarText(this.visionPanel, "");
		this.visionPanel.TabIndex = 0;
		this.reportButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		this.reportButton.Location = new System.Drawing.Point(96, 80);
		this.reportButton.Name = StringDecoder.Decode("ᓖᒻᓎᓟᓒᓎᓠᒫᓞᓝᓝᓘᓗ");
		StatusBarHelper.SetStatusBarText(this.reportButton, StringDecoder.Decode("ᒻᓎᓟᓒᓎᓠᒉᓒᓖᓊᓐᓎᓜᒉᓏᓘᓛᒉᓝᓑᓒᓜᒉᓐᓘᓊᓕ"));
		this.reportButton.TabIndex = 3;
		this.reportButton.Text = StringDecoder.Decode("ᒏᒻᓎᓟᓒᓎᓠᒗᒗᒗ");
		this.reportButton.Click += new System.EventHandler(this.reportButton_Click);
		this.openButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
		this.openButton.Location = new System.Drawing.Point(8, 80);
		this.openButton.Name = StringDecoder.Decode("ᓖᒲᓖᓊᓐᓎᓜᒫᓞᓝᓝᓘᓗ");
		StatusBarHelper.SetStatusBarText(this.openButton, StringDecoder.Decode("ᒸᓛᓐᓊᓗᓒᓣᓎᒉᓒᓖᓊᓐᓎᓜᒉᓏᓘᓛᒉᓝᓑᓒᓜᒉᓐᓘᓊᓕ"));
		this.openButton.TabIndex = 2;
		this.openButton.Text = StringDecoder.Decode("ᒲᒏᓖᓊᓐᓎᓜᒗᒗᒗ");
		this.openButton.Click += new System.EventHandler(this.openButton_Click);
		this.idealVisionEditor.AcceptsReturn = true;
		idealVisionEditor.AlwaysInEditMode = true;
		this.idealVisionEditor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.idealVisionEditor.Location = new System.Drawing.Point(8, 24);
		this.idealVisionEditor.Multiline = true;
		this.idealVisionEditor.Name = StringDecoder.Decode("ᓖᒿᓒᓜᓒᓘᓗᒮᓍᓒᓝᓘᓛ");
		this.idealVisionEditor.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.idealVisionEditor.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.idealVisionEditor.Size = new System.Drawing.Size(432, 48);
		StatusBarHelper.SetStatusBarText(this.idealVisionEditor, StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓋᓎᒉᓢᓘᓞᓛᒉᓟᓒᓜᓒᓘᓗᒉᓘᓏᒉᓝᓑᓎᒉᓒᓍᓎᓊᓕᒘᓋᓎᓜᓝᒉᓙᓘᓜᓜᓒᓋᓕᓎᒉᓘᓞᓝᓌᓘᓖᓎᒉᓏᓘᓛᒉᓝᓑᓒᓜᒉᓐᓘᓊᓕ"));
		this.idealVisionEditor.TabIndex = 1;
		this.idealVisionLabel.Location = new System.Drawing.Point(8, 8);
		this.idealVisionLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒚ");
		this.idealVisionLabel.Size = new System.Drawing.Size(72, 23);
		StatusBarHelper.SetStatusBarText(this.idealVisionLabel, "");
		this.idealVisionLabel.TabIndex = 0;
		this.idealVisionLabel.Text = StringDecoder.Decode("ᒏᒿᓒᓜᓒᓘᓗᒣ");
		this.kindPanel.Controls.Add(this.kindOfPersonEditor);
		this.kindPanel.Controls.Add(this.kindOfPersonLabel);
		this.kindPanel.Location = new System.Drawing.Point(0, 136);
		this.kindPanel.Name = StringDecoder.Decode("ᓖᒹᓎᓛᓜᓘᓗᒹᓊᓗᓎᓕ");
		this.kindPanel.Size = new System.Drawing.Size(448, 64);
		StatusBarHelper.SetStatusBarText(this.kindPanel, "");
		this.kindPanel.TabIndex = 1;
		this.kindOfPersonEditor.AcceptsReturn = true;
		kindOfPersonEditor.AlwaysInEditMode = true;
		this.kindOfPersonEditor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.kindOfPersonEditor.Location = new System.Drawing.Point(8, 24);
		this.kindOfPersonEditor.Multiline = true;
		this.kindOfPersonEditor.Name = StringDecoder.Decode("ᓖᒴᓒᓗᓍᒸᓏᒹᓎᓛᓜᓘᓗᒮᓍᓒᓝᓘᓛ");
		this.kindOfPersonEditor.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.kindOfPersonEditor.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.kindOfPersonEditor.Size = new System.Drawing.Size(432, 32);
		StatusBarHelper.SetStatusBarText(this.kindOfPersonEditor, StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓋᓎᒉᓝᓑᓎᒉᓔᓒᓗᓍᒉᓘᓏᒉᓙᓎᓛᓜᓘᓗᒉᓝᓑᓊᓝᒉᓌᓊᓗᒉᓛᓎᓊᓕᓒᓣᓎᒉᓝᓑᓒᓜᒉᓟᓒᓜᓒᓘᓗ"));
		this.kindOfPersonEditor.TabIndex = 1;
		this.kindOfPersonLabel.Location = new System.Drawing.Point(8, 8);
		this.kindOfPersonLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒛ");
		this.kindOfPersonLabel.Size = new System.Drawing.Size(88, 23);
		StatusBarHelper.SetStatusBarText(this.kindOfPersonLabel, "");
		this.kindOfPersonLabel.TabIndex = 0;
		this.kindOfPersonLabel.Text = StringDecoder.Decode("ᒏᒴᓒᓗᓍᒉᓘᓏᒉᒹᓎᓛᓜᓘᓗᒣ");
		this.changesPanel.Controls.Add(this.changesRequiredEditor);
		this.changesPanel.Controls.Add(this.changesRequiredLabel);
		this.changesPanel.Location = new System.Drawing.Point(0, 208);
		this.changesPanel.Name = StringDecoder.Decode("ᓖᒬᓑᓊᓗᓐᓎᓜᒹᓊᓗᓎᓕ");
		this.changesPanel.Size = new System.Drawing.Size(448, 80);
		StatusBarHelper.SetStatusBarText(this.changesPanel, "");
		this.changesPanel.TabIndex = 2;
		this.changesRequiredEditor.AcceptsReturn = true;
		changesRequiredEditor.AlwaysInEditMode = true;
		this.changesRequiredEditor.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
		this.changesRequiredEditor.Location = new System.Drawing.Point(8, 24);
		this.changesRequiredEditor.Multiline = true;
		this.changesRequiredEditor.Name = StringDecoder.Decode("ᓖᒬᓑᓊᓗᓐᓎᓜᒮᓍᓒᓝᓘᓛ");
		this.changesRequiredEditor.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.changesRequiredEditor.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.changesRequiredEditor.Size = new System.Drawing.Size(432, 48);
		StatusBarHelper.SetStatusBarText(this.changesRequiredEditor, StringDecoder.Decode("ᒭᓎᓜᓌᓛᓒᓋᓎᒉᓙᓎᓛᓜᓘᓗᓊᓕᒉᓌᓑᓊᓗᓐᓎᓜᒉᓢᓘᓞᒉᓠᓒᓕᓕᒉᓗᓎᓎᓍᒉᓝᓘᒉᓖᓊᓔᓎᒉᓝᓘᒉᓊᓌᓑᓒᓎᓟᓎᒉᓝᓑᓒᓜᒉᓐᓘᓊᓕ"));
		this.changesRequiredEditor.TabIndex = 1;
		this.changesRequiredLabel.Location = new System.Drawing.Point(8, 8);
		this.changesRequiredLabel.Name = StringDecoder.Decode("ᓕᓊᓋᓎᓕᒜ");
		this.changesRequiredLabel.Size = new System.Drawing.Size(104, 23);
		StatusBarHelper.SetStatusBarText(this.changesRequiredLabel, "");
		this.changesRequiredLabel.TabIndex = 0;
		this.changesRequiredLabel.Text = StringDecoder.Decode("ᒏᒹᓎᓛᓜᓘᓗᓊᓕᒉᒬᓑᓊᓗᓐᓎᓜᒣ");
		this.Controls.Add(this.visionPanel);
		this.Controls.Add(this.changesPanel);
		this.Controls.Add(this.kindPanel);
		this.Name = StringDecoder.Decode("ᒰᒲᒿᓒᓜᓒᓘᓗᒬᓑᓊᓗᓐᓎᓜ");
		this.Size = new System.Drawing.Size(448, 336);
		StatusBarHelper.SetStatusBarText(this, "");
		this.visionPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.idealVisionEditor)).EndInit();
		this.kindPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.kindOfPersonEditor)).EndInit();
		this.changesPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.changesRequiredEditor)).EndInit();
		this.ResumeLayout(false);
	}
	private void openButton_Click(object sender, System.EventArgs e) {
		// The dialog works on a cloned connection, and the using block disposes it once it closes.
		using (DetailForm form = new DetailForm(this.ClonedDatabaseConnection(), this.TypedInformationForm.ProjectId)) {
			AppInfo.ShowDialog(form, null);
		}
	}
	private void reportButton_Click(object sender, System.EventArgs e) {
		// The same project id is passed as the owner, so the report covers the images that
		// DetailForm manages.
		ImportHelpers.ShowOwnerImages(this.ClonedDatabaseConnection(), this.TypedInformationForm.ProjectId);
	}
}


/// <summary>
/// Organizes the images of one goal, dream or result area (the Images rows whose OwnerId is the
/// item): add picture files, remove them and set their order. The changes go to the given data set.
/// </summary>
public class DetailForm : DialogFormBase
{
    private ProjectDataSet m_database;
    private Guid m_ownerId;
    /// <summary>
    /// Holds the owner's image records in display order. Index i here always matches item i in
    /// imageList, and the buttons depend on that.
    /// </summary>
    private ArrayList m_images = new ArrayList();

    private ListBox imageList;
    private Button addButton;
    private Button removeButton;
    private Button upButton;
    private Button downButton;
    private Button closeButton;

    public DetailForm(ProjectDataSet database, Guid ownerId)
    {
        m_database = database;
        m_ownerId = ownerId;
        InitializeComponent();
        // LoadImages fills imageList, so it must run after InitializeComponent has created the
        // list box.
        LoadImages();
    }

    /// <summary>
    /// The owner's images in their order.
    /// </summary>
    public ArrayList Images
    {
        get { return m_images; }
    }

    private void LoadImages()
    {
        m_images.Clear();
        // Every record that SelectBase returns is checked here, and only the ones whose OwnerId
        // equals this owner are kept.
        foreach (ImageEntryRecord image in m_database.Images.SelectBase(null))
        {
            if (image.OwnerId == m_ownerId)
                m_images.Add(image);
        }
        // ArrayList.Sort is not stable, so two images with the same Order may show up in either
        // order.
        m_images.Sort(new OrderComparer());
        imageList.Items.Clear();
        foreach (ImageEntryRecord image in m_images)
            imageList.Items.Add(image.Caption != null && image.Caption.Length > 0 ? image.Caption : image.StaticPath);
    }

    /// <summary>
    /// Adds one picture file at the end of the list.
    /// </summary>
    public ImageEntryRecord AddImage(string fileName)
    {
        ImageEntryRecord image = new ImageEntryRecord(m_database);
        image.BeginEdit();
        image.OwnerId = m_ownerId;
        image.StaticPath = fileName;
        image.Caption = System.IO.Path.GetFileNameWithoutExtension(fileName);
        // A new image goes last. With three images ordered 0, 1 and 2, it gets Order 3.
        image.Order = m_images.Count;
        image.EndEdit(true);
        // The list is rebuilt from the table, so the new record appears in its sorted place.
        LoadImages();
        return image;
    }

    public void RemoveImage(int index)
    {
        ((ImageEntryRecord)m_images[index]).DeleteRecord(false, true);
        // The record leaves m_images before Renumber runs, so the survivors are numbered without a
        // gap. Removing index 1 of four images leaves orders 0, 1, 2.
        m_images.RemoveAt(index);
        Renumber();
        LoadImages();
    }

    public void MoveImage(int index, int offset)
    {
        int target = index + offset;
        // A move past either end does nothing. For example, Move Up on the first item gives a
        // target of -1.
        if (target < 0 || target >= m_images.Count)
            return;
        object image = m_images[index];
        m_images.RemoveAt(index);
        // Moving index 2 by -1 removes that entry and inserts it at 1, swapping it with its
        // neighbour.
        m_images.Insert(target, image);
        Renumber();
        LoadImages();
        // LoadImages cleared the list box, so the moved item is selected again so the next move
        // can follow it.
        imageList.SelectedIndex = target;
    }

    /// <summary>
    /// Orders are rewritten as 0 to n-1 from the list positions. LoadImages sorts by Order, so the
    /// new sequence survives the reload.
    /// </summary>
    private void Renumber()
    {
        for (int i = 0; i < m_images.Count; i++)
            ((ImageEntryRecord)m_images[i]).Order = i;
    }

    private void addButton_Click(object sender, EventArgs e)
    {
        using (OpenFileDialog dialog = new OpenFileDialog())
        {
            // Several files can be picked at once. Each one is added in turn, so they get
            // consecutive orders.
            dialog.Multiselect = true;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                foreach (string fileName in dialog.FileNames)
                    AddImage(fileName);
            }
        }
    }

    private void removeButton_Click(object sender, EventArgs e)
    {
        // SelectedIndex is -1 when nothing is selected, and the button then does nothing.
        if (imageList.SelectedIndex >= 0)
            RemoveImage(imageList.SelectedIndex);
    }

    private void upButton_Click(object sender, EventArgs e)
    {
        if (imageList.SelectedIndex >= 0)
            MoveImage(imageList.SelectedIndex, -1);
    }

    private void downButton_Click(object sender, EventArgs e)
    {
        if (imageList.SelectedIndex >= 0)
            MoveImage(imageList.SelectedIndex, 1);
    }

    private class OrderComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return ((ImageEntryRecord)x).Order.CompareTo(((ImageEntryRecord)y).Order);
        }
    }

    /// <summary>
    /// The close button is both the accept and the cancel button and returns OK. Enter and Escape
    /// both close the dialog, and every change was already written when it was made.
    /// </summary>
    private void InitializeComponent()
    {
        this.imageList = new ListBox();
        this.addButton = new Button();
        this.removeButton = new Button();
        this.upButton = new Button();
        this.downButton = new Button();
        this.closeButton = new Button();
        this.SuspendLayout();
        this.imageList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.imageList.Location = new System.Drawing.Point(8, 8);
        this.imageList.Name = "imageList";
        this.imageList.Size = new System.Drawing.Size(320, 212);
        this.imageList.TabIndex = 0;
        this.addButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.addButton.Location = new System.Drawing.Point(336, 8);
        this.addButton.Name = "addButton";
        this.addButton.Size = new System.Drawing.Size(80, 23);
        this.addButton.TabIndex = 1;
        this.addButton.Text = "&Add...";
        this.addButton.Click += new EventHandler(this.addButton_Click);
        this.removeButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.removeButton.Location = new System.Drawing.Point(336, 40);
        this.removeButton.Name = "removeButton";
        this.removeButton.Size = new System.Drawing.Size(80, 23);
        this.removeButton.TabIndex = 2;
        this.removeButton.Text = "&Remove";
        this.removeButton.Click += new EventHandler(this.removeButton_Click);
        this.upButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.upButton.Location = new System.Drawing.Point(336, 80);
        this.upButton.Name = "upButton";
        this.upButton.Size = new System.Drawing.Size(80, 23);
        this.upButton.TabIndex = 3;
        this.upButton.Text = "Move &Up";
        this.upButton.Click += new EventHandler(this.upButton_Click);
        this.downButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
        this.downButton.Location = new System.Drawing.Point(336, 112);
        this.downButton.Name = "downButton";
        this.downButton.Size = new System.Drawing.Size(80, 23);
        this.downButton.TabIndex = 4;
        this.downButton.Text = "Move &Down";
        this.downButton.Click += new EventHandler(this.downButton_Click);
        this.closeButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
        this.closeButton.DialogResult = DialogResult.OK;
        this.closeButton.Location = new System.Drawing.Point(336, 197);
        this.closeButton.Name = "closeButton";
        this.closeButton.Size = new System.Drawing.Size(80, 23);
        this.closeButton.TabIndex = 5;
        this.closeButton.Text = "Close";
        this.AcceptButton = this.closeButton;
        this.CancelButton = this.closeButton;
        this.ClientSize = new System.Drawing.Size(424, 228);
        this.Controls.Add(this.imageList);
        this.Controls.Add(this.addButton);
        this.Controls.Add(this.removeButton);
        this.Controls.Add(this.upButton);
        this.Controls.Add(this.downButton);
        this.Controls.Add(this.closeButton);
        this.Name = "DetailForm";
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Images";
        this.ResumeLayout(false);
    }
}
