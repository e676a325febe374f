/*
 * Edits one obstacle record in a dialog. ShowItem fills the type combo from the obstacle-type enum
 * and copies the record's title, priority text, completion flag, description, strategy, people
 * text and type into the controls. ApplyItem writes them back, changing the type only when the
 * combo has a selection. The constructor hands the three multi-line panels to a vertical split
 * manager so they share the main panel's height. OK and Cancel close the dialog through their
 * DialogResult values.
 */
using System;
using System.Windows.Forms;

#region GoalEditDialog Class
/// <summary>
/// Dialog for editing a goal obstacle.
/// </summary>
public class GoalEditDialog : DialogFormBase
{
	private System.Windows.Forms.Label titleLabel;
	private System.Windows.Forms.Label priorityLabel;
	private System.Windows.Forms.TextBox titleTextBox;
	private System.Windows.Forms.Panel m_mainPanel;		
    private System.Windows.Forms.Label descriptionLabel;
    private MultilineTextEditor descriptionTextBox;
	private System.Windows.Forms.Panel descriptionPanel;
	private System.Windows.Forms.Label strategyLabel;
    private Infragistics.Win.Misc.UltraButton okButton;
    private Infragistics.Win.Misc.UltraButton cancelButton;
	/// <summary>
	/// Free text: its value goes to PriorityText with no checks here.
	/// </summary>
	private System.Windows.Forms.TextBox priorityTextBox;
	private MultilineTextEditor strategyTextBox;
	private System.Windows.Forms.CheckBox isCompletedCheckBox;
    private System.Windows.Forms.Label typeLabel;
    private AutoCompleteCombo typeComboBox;
	/// <summary>
	/// Holds the strategy label and editor.
	/// </summary>
	private System.Windows.Forms.Panel obstaclePanel;
    /// <summary>
    /// Shown under the label Resources and copied to and from the record's People property.
    /// </summary>
    private MultilineTextEditor peopleTextBox;
	private System.Windows.Forms.Panel peoplePanel;
    private System.Windows.Forms.Label peopleLabel;
	private System.ComponentModel.Container m_components;
	/// <summary>
	/// Arranges the description, strategy and people panels inside m_mainPanel; it is created in
	/// the constructor once those panels exist.
	/// </summary>
	private Dalriza.Common.Layout.Springer m_splitManager;

	#region Constructor
	/// <summary>
	/// Initializes a new instance of GoalEditDialog
	/// </summary>
	public GoalEditDialog()
	{				
		// InitializeComponent must run first, because the split manager below needs the main panel
		// and the three panels that it creates.
		InitializeComponent();
		// The split manager is created on the designer container, so it is disposed along with the
		// form's components.
		m_splitManager = new Dalriza.Common.Layout.Springer(m_components);
		m_splitManager.Orientation = Dalriza.Common.Layout.SpringerOrientation.Vertical;
		m_splitManager.ContainerControl = m_mainPanel;
		// All three panels share an equal weight of 1 in the vertical split inside the main panel.
		m_splitManager.AddControl(descriptionPanel,1);
		// Panels are added in top-to-bottom order: description, then strategy, then people.
		m_splitManager.AddControl(obstaclePanel,1);
		m_splitManager.AddControl(peoplePanel,1);
	}
	#endregion

	#region FormLayoutPrefPath property
	/// <summary>
	/// Gets Path of the form's layout settings in state manager
	/// </summary>
	protected override string FormLayoutPrefPath { get { return @"Software\Dalriza\Achieve2\PropertyDlgs\GoogleCalendar_ImportFoldersDlg"; } }
	#endregion

	#region ShowItem method
	/// <summary>
	/// Loads data to form controls
	/// </summary>
	/// <param name="aGoalObstaclde">data source</param>
	public void ShowItem(ObstacleRollup aGoalObstaclde)
	{
		// The combo is bound to the enum values before the stored type is selected in it.
		ComboLoader.FillEnum(typeComboBox, typeof(Dalriza.Achieve.DGP.GoalObstacleType) );

		// ShowItem and ApplyItem copy the same seven values, so a field added to one must be added
		// to the other.
		titleTextBox.Text = aGoalObstaclde.Title;
		priorityTextBox.Text = aGoalObstaclde.PriorityText;

		isCompletedCheckBox.Checked = aGoalObstaclde.IsCompleted;

		descriptionTextBox.Text = aGoalObstaclde.Description;
		strategyTextBox.Text = aGoalObstaclde.Strategy;
		peopleTextBox.Text = aGoalObstaclde.People;

		// The second argument, 0, is passed to SelectMatchingItem along with the stored type.
		typeComboBox.SelectMatchingItem( aGoalObstaclde.Type, 0 );

	}
	#endregion

	#region ApplyItem method
	/// <summary>
	/// Stores Data from Form
	/// </summary>
	/// <param name="aGoalObstaclde">data source</param>
	public void ApplyItem(ObstacleRollup aGoalObstaclde)
	{
		// The text fields and the check box are copied unconditionally, so an emptied box replaces
		// the record's value; only the type is guarded.
		aGoalObstaclde.Title = titleTextBox.Text;
		aGoalObstaclde.PriorityText = priorityTextBox.Text;
		aGoalObstaclde.IsCompleted = isCompletedCheckBox.Checked;
		aGoalObstaclde.Description = descriptionTextBox.Text;
		aGoalObstaclde.Strategy = strategyTextBox.Text;
		aGoalObstaclde.People = peopleTextBox.Text;
		// The type is written back only when this check on the combo passes, so otherwise the
		// existing type is left unchanged.
		if (typeComboBox.HasSelectedItem())
			aGoalObstaclde.Type = (Dalriza.Achieve.DGP.GoalObstacleType) typeComboBox.GetSelectedValue();
	}
	#endregion

	#region Dispose method
	/// <summary>
	/// Cleans up all resources this object and its member objects hold.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing )
		{
			if( m_components != null )
			{
				m_components.Dispose();
			}
		}
		base.Dispose( disposing );
	}
	#endregion

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.titleLabel = new System.Windows.Forms.Label();
		this.titleTextBox = new System.Windows.Forms.TextBox();
		this.priorityLabel = new System.Windows.Forms.Label();
		this.priorityTextBox = new System.Windows.Forms.TextBox();
		this.m_mainPanel = new System.Windows.Forms.Panel();
		this.peoplePanel = new System.Windows.Forms.Panel();
		this.peopleTextBox = new MultilineTextEditor();
		this.peopleLabel = new System.Windows.Forms.Label();
		this.descriptionPanel = new System.Windows.Forms.Panel();
		this.strategyTextBox = new MultilineTextEditor();
		this.strategyLabel = new System.Windows.Forms.Label();
		this.descriptionLabel = new System.Windows.Forms.Label();
		this.descriptionTextBox = new MultilineTextEditor();
		this.okButton = new Infragistics.Win.Misc.UltraButton();
		this.cancelButton = new Infragistics.Win.Misc.UltraButton();
		this.isCompletedCheckBox = new System.Windows.Forms.CheckBox();
		this.typeLabel = new System.Windows.Forms.Label();
		this.typeComboBox = new AutoCompleteCombo();
		this.obstaclePanel = new System.Windows.Forms.Panel();
		this.m_mainPanel.SuspendLayout();
		this.peoplePanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.peopleTextBox)).BeginInit();
		this.descriptionPanel.SuspendLayout();
		((System.ComponentModel.ISupportInitialize)(this.strategyTextBox)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox)).BeginInit();
		((System.ComponentModel.ISupportInitialize)(this.typeComboBox)).BeginInit();
		this.obstaclePanel.SuspendLayout();
		this.SuspendLayout();
		// 
		// titleLabel
		// 
		this.titleLabel.Location = new System.Drawing.Point(8, 8);
		this.titleLabel.Name = "titleLabel";
		this.titleLabel.Size = new System.Drawing.Size(32, 23);
		this.titleLabel.TabIndex = 0;
		this.titleLabel.Text = "Title:";
		this.titleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// titleTextBox
		// 
		this.titleTextBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
		this.titleTextBox.Location = new System.Drawing.Point(48, 8);
		this.titleTextBox.Name = "titleTextBox";
		this.titleTextBox.Size = new System.Drawing.Size(240, 20);
		this.titleTextBox.TabIndex = 1;
		this.titleTextBox.Text = "";
		// 
		// priorityLabel
		// 
		this.priorityLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
		this.priorityLabel.Location = new System.Drawing.Point(296, 8);
		this.priorityLabel.Name = "priorityLabel";
		this.priorityLabel.Size = new System.Drawing.Size(48, 23);
		this.priorityLabel.TabIndex = 2;
		this.priorityLabel.Text = "Priority:";
		this.priorityLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// priorityTextBox
		// 
		this.priorityTextBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
		this.priorityTextBox.Location = new System.Drawing.Point(336, 8);
		this.priorityTextBox.Name = "priorityTextBox";
		this.priorityTextBox.Size = new System.Drawing.Size(72, 20);
		this.priorityTextBox.TabIndex = 3;
		this.priorityTextBox.Text = "";
		// 
		// m_mainPanel
		// 
		this.m_mainPanel.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
		this.m_mainPanel.Controls.Add(this.peoplePanel);
		this.m_mainPanel.Controls.Add(this.obstaclePanel);
		this.m_mainPanel.Controls.Add(this.descriptionPanel);
		this.m_mainPanel.Location = new System.Drawing.Point(0, 72);
		this.m_mainPanel.Name = "m_mainPanel";
		this.m_mainPanel.Size = new System.Drawing.Size(504, 288);
		this.m_mainPanel.TabIndex = 7;
		// 
		// peoplePanel
		// 
		this.peoplePanel.Controls.Add(this.peopleTextBox);
		this.peoplePanel.Controls.Add(this.peopleLabel);
		this.peoplePanel.Location = new System.Drawing.Point(0, 176);
		this.peoplePanel.Name = "peoplePanel";
		this.peoplePanel.Size = new System.Drawing.Size(504, 88);
		this.peoplePanel.TabIndex = 2;
		// 
		// peopleTextBox
		// 
		this.peopleTextBox.AcceptsReturn = true;
		this.peopleTextBox.AlwaysInEditMode = true;
		this.peopleTextBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
		this.peopleTextBox.Location = new System.Drawing.Point(8, 24);
		this.peopleTextBox.Multiline = true;
		this.peopleTextBox.Name = "peopleTextBox";
		this.peopleTextBox.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.peopleTextBox.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.peopleTextBox.Size = new System.Drawing.Size(488, 56);
		this.peopleTextBox.TabIndex = 1;
		// 
		// peopleLabel
		// 
		this.peopleLabel.Location = new System.Drawing.Point(8, 8);
		this.peopleLabel.Name = "peopleLabel";
		this.peopleLabel.TabIndex = 0;
		this.peopleLabel.Text = "Resources:";
		// 
		// descriptionPanel
		// 
		this.descriptionPanel.Controls.Add(this.descriptionTextBox);
		this.descriptionPanel.Controls.Add(this.descriptionLabel);
		this.descriptionPanel.Location = new System.Drawing.Point(0, 16);
		this.descriptionPanel.Name = "descriptionPanel";
		this.descriptionPanel.Size = new System.Drawing.Size(504, 80);
		this.descriptionPanel.TabIndex = 0;
		// 
		// strategyTextBox
		// 
		this.strategyTextBox.AcceptsReturn = true;
		this.strategyTextBox.AlwaysInEditMode = true;
		this.strategyTextBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
		this.strategyTextBox.Location = new System.Drawing.Point(8, 24);
		this.strategyTextBox.Multiline = true;
		this.strategyTextBox.Name = "strategyTextBox";
		this.strategyTextBox.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.strategyTextBox.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.strategyTextBox.Size = new System.Drawing.Size(488, 32);
		this.strategyTextBox.TabIndex = 1;
		// 
		// strategyLabel
		// 
		this.strategyLabel.Location = new System.Drawing.Point(8, 8);
		this.strategyLabel.Name = "strategyLabel";
		this.strategyLabel.Size = new System.Drawing.Size(64, 23);
		this.strategyLabel.TabIndex = 0;
		this.strategyLabel.Text = "Strategy:";
		// 
		// descriptionLabel
		// 
		this.descriptionLabel.Location = new System.Drawing.Point(8, 8);
		this.descriptionLabel.Name = "descriptionLabel";
		this.descriptionLabel.TabIndex = 0;
		this.descriptionLabel.Text = "Description:";
		// 
		// descriptionTextBox
		// 
		this.descriptionTextBox.AcceptsReturn = true;
		this.descriptionTextBox.AlwaysInEditMode = true;
		this.descriptionTextBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
        | System.Windows.Forms.AnchorStyles.Left)
        | System.Windows.Forms.AnchorStyles.Right);
		this.descriptionTextBox.Location = new System.Drawing.Point(8, 24);
		this.descriptionTextBox.Multiline = true;
		this.descriptionTextBox.Name = "descriptionTextBox";
		this.descriptionTextBox.Scrollbars = System.Windows.Forms.ScrollBars.Vertical;
		this.descriptionTextBox.ScrollBarVisibility = System.Windows.Forms.ScrollBars.Vertical;
		this.descriptionTextBox.Size = new System.Drawing.Size(488, 48);
		this.descriptionTextBox.TabIndex = 1;
		// 
		// okButton
		// 
		this.okButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
		this.okButton.Location = new System.Drawing.Point(164, 368);
		this.okButton.Name = "okButton";
		this.okButton.TabIndex = 8;
		this.okButton.Text = "OK";
		// 
		// cancelButton
		// 
		this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
		this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
		this.cancelButton.Location = new System.Drawing.Point(268, 368);
		this.cancelButton.Name = "cancelButton";
		this.cancelButton.TabIndex = 9;
		this.cancelButton.Text = "Cancel";
		// 
		// isCompletedCheckBox
		// 
		this.isCompletedCheckBox.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
		this.isCompletedCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
		this.isCompletedCheckBox.Location = new System.Drawing.Point(416, 8);
		this.isCompletedCheckBox.Name = "isCompletedCheckBox";
		this.isCompletedCheckBox.Size = new System.Drawing.Size(80, 24);
		this.isCompletedCheckBox.TabIndex = 4;
		this.isCompletedCheckBox.Text = "Completed";
		// 
		// typeLabel
		// 
		this.typeLabel.Location = new System.Drawing.Point(8, 40);
		this.typeLabel.Name = "typeLabel";
		this.typeLabel.Size = new System.Drawing.Size(32, 23);
		this.typeLabel.TabIndex = 5;
		this.typeLabel.Text = "Type:";
		this.typeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
		// 
		// typeComboBox
		// 
		this.typeComboBox.AutoSize = true;
		this.typeComboBox.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
		this.typeComboBox.Location = new System.Drawing.Point(48, 40);
		this.typeComboBox.Name = "typeComboBox";
		this.typeComboBox.Size = new System.Drawing.Size(240, 21);
		this.typeComboBox.TabIndex = 6;
		// 
		// obstaclePanel
		// 
		this.obstaclePanel.Controls.Add(this.strategyTextBox);
		this.obstaclePanel.Controls.Add(this.strategyLabel);
		this.obstaclePanel.Location = new System.Drawing.Point(0, 104);
		this.obstaclePanel.Name = "obstaclePanel";
		this.obstaclePanel.Size = new System.Drawing.Size(504, 64);
		this.obstaclePanel.TabIndex = 1;
		// 
		// GoogleCalendar_ImportFoldersDlg
		// 
		this.AcceptButton = this.okButton;
		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.CancelButton = this.cancelButton;
		this.ClientSize = new System.Drawing.Size(504, 395);
		this.Controls.Add(this.typeComboBox);
		this.Controls.Add(this.typeLabel);
		this.Controls.Add(this.isCompletedCheckBox);
		this.Controls.Add(this.cancelButton);
		this.Controls.Add(this.okButton);
		this.Controls.Add(this.m_mainPanel);
		this.Controls.Add(this.priorityTextBox);
		this.Controls.Add(this.titleTextBox);
		this.Controls.Add(this.priorityLabel);
		this.Controls.Add(this.titleLabel);
		this.MinimizeBox = false;
		this.MinimumSize = new System.Drawing.Size(512, 320);
		this.Name = "GoogleCalendar_ImportFoldersDlg";
		this.ShowInTaskbar = true;
		this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
		this.Text = "GoogleCalendar_ImportFoldersDlg";
		this.m_mainPanel.ResumeLayout(false);
		this.peoplePanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.peopleTextBox)).EndInit();
		this.descriptionPanel.ResumeLayout(false);
		((System.ComponentModel.ISupportInitialize)(this.strategyTextBox)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.descriptionTextBox)).EndInit();
		((System.ComponentModel.ISupportInitialize)(this.typeComboBox)).EndInit();
		this.obstaclePanel.ResumeLayout(false);
		this.ResumeLayout(false);

	}
	#endregion
}
#endregion
