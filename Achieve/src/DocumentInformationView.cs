/*
 * Lists records from the document's database in a grid placed beneath a docked header strip that
 * holds a label and a drop-down list. Commands go through a static attribute router, records open
 * in an editor form keyed by Guid, and change notifications reach the model after the base
 * handling.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Dalriza.Achieve.Model;
using Dalriza.Command;

public class DocumentInformationView : ChildViewBase {
	public DocumentInformationView(DocumentModel document) : base(document)
	{
		InitializeComponent();

		// The list is built from the document's database and then handed to the base view through
		// SetRecordList.
		resultAreaList = new TimeChartListBase(document.GetDatabase(), null);
		SetRecordList(resultAreaList);
	}

	private System.Windows.Forms.Panel panel1;
	private RecordGrid panel2;
	private System.Windows.Forms.Label label1;
	private Infragistics.Win.UltraWinEditors.UltraComboEditor atSearchInput;
	private TimeChartListBase resultAreaList;
	private System.ComponentModel.IContainer components;

	/// <summary>
	/// One router serves every instance of this view, and RouteCommand passes the current instance
	/// to it.
	/// </summary>
	protected static AttributeCommandRouter CommandRouter = new AttributeCommandRouter(typeof(DocumentInformationView), null, ChildViewBase.DefaultRoute);

	protected override int InformationFormId {get { return 170; } }

	public override bool RouteCommand(CommandInfo command, CommandHandleCode handleCode, Object state) {
		return CommandRouter.Handle(this, command, handleCode, state);
	}

	protected override void RefreshFilters() {
		base.RefreshFilters();
	}

	/// <summary>
	/// The base update runs first; the extra update is skipped while GetModel() returns null.
	/// </summary>
	protected override void UpdateDocumentViews(IView item, DocumentChangeLevel changeLevel) {
		base.UpdateDocumentViews(item, changeLevel);

		if(GetModel()!=null) {
			GetModel().UpdateDocumentViews(item, changeLevel);
		}
	}

	protected override DocumentInformationForm CreateInformationForm(Object key, DataRecord mode, bool newWin) {
		// The key is cast to Guid, so callers must pass a boxed Guid, and any other type throws
		// InvalidCastException.
		return new RecordEditorForm(GetModel(), (Guid)key, newWin);
	}
	protected override void UpdateVisualStyles() {
		base.UpdateVisualStyles();
		// Runs after the base styles are applied and does not check GetModel() for null.
		GetModel().GetSettings().ApplyPanelStyle(panel1);
	}
	#region Designer generated code
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
    {
        this.panel1 = new System.Windows.Forms.Panel();
        this.atSearchInput = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
        this.label1 = new System.Windows.Forms.Label();
        this.panel2 = new RecordGrid();
        this.panel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.atSearchInput)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.panel2)).BeginInit();
        this.SuspendLayout();
        // 
        // panel1
        // 
        this.panel1.BackColor = System.Drawing.SystemColors.ControlDark;
        this.panel1.Controls.Add(this.atSearchInput);
        this.panel1.Controls.Add(this.label1);
        this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
        this.panel1.Location = new System.Drawing.Point(0, 0);
        this.panel1.Name = StringDecoder.Decode("ᓖᒯᓒᓕᓝᓎᓛᒹᓊᓗᓎᓕ");
        this.panel1.Size = new System.Drawing.Size(560, 24);
        this.panel1.TabIndex = 0;
        // 
        // atSearchInput
        // 
        this.atSearchInput.DropDownStyle = Infragistics.Win.DropDownStyle.DropDownList;
        this.atSearchInput.Location = new System.Drawing.Point(56, 0);
        this.atSearchInput.Name = StringDecoder.Decode("ᓖᒿᓒᓎᓠᒮᓍᓒᓝᓘᓛ");
        this.atSearchInput.TabIndex = 3;
        // 
        // label1
        // 
        this.label1.Font = new System.Drawing.Font(StringDecoder.Decode("ᒽᓊᓑᓘᓖᓊ"), 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.label1.ForeColor = System.Drawing.SystemColors.ControlLightLight;
        this.label1.Location = new System.Drawing.Point(8, 0);
        this.label1.Name = StringDecoder.Decode("ᓖᒿᓒᓎᓠᒵᓊᓋᓎᓕ");
        this.label1.Size = new System.Drawing.Size(40, 23);
        this.label1.TabIndex = 2;
        this.label1.Text = StringDecoder.Decode("ᒿᓒᓎᓠᒣ");
        this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // panel2
        // 
        this.panel2.SetHintText(null);
        this.panel2.Location = new System.Drawing.Point(232, 56);
        this.panel2.Name = StringDecoder.Decode("ᓖᒽᓒᓖᓎᒬᓑᓊᓛᓝᒰᓛᓒᓍ");
        this.panel2.SetCaption(null);
        this.panel2.SetAllowSort(true);
        this.panel2.SetShowRecordNumbers(true);
        this.panel2.Size = new System.Drawing.Size(320, 120);
        this.panel2.SetMultiSelect(true);
        this.panel2.TabIndex = 1;
        // 
        // DocumentInformationView
        // 
        this.Controls.Add(this.panel2);
        this.Controls.Add(this.panel1);
        this.AllowColorInRowCellAppearance = true;
        this.Name = StringDecoder.Decode("ᒽᓒᓖᓎᒬᓑᓊᓛᓝᒿᓒᓎᓠ");
        this.SetCollectionName(StringDecoder.Decode("ᒽᓒᓖᓎᒬᓑᓊᓛᓝᓜ"));
        this.SetItemName(StringDecoder.Decode("ᒽᓒᓖᓎᒬᓑᓊᓛᓝ"));
        this.Size = new System.Drawing.Size(560, 240);
        this.panel1.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.atSearchInput)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.panel2)).EndInit();
        this.ResumeLayout(false);

    }
	#endregion
}
