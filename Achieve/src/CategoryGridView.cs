/*
 * Shows ResultArea records in a grid with a filter label and combo box in a top panel. The
 * constructor applies the grid layout stored under key 200 and binds a ResultAreaRecordCollection
 * (m_Shim) as the record list, which RefreshFilters reloads before the base filters run. New and
 * inserted records get their category through fallbacks: NewItem copies the category and parent
 * from the first selected record, and RecordInsertedHandler fills in a missing category before the
 * base handler sees the record. Commands go through one shared AttributeCommandRouter. Detail
 * windows are RecordDetailForm instances.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Windows.Forms;
using System.Security;
using System.Data.Odbc;
using System.Resources;
using System.Runtime.InteropServices;

using Dalriza.Command;
using Dalriza.WeekView;

using Dalriza.Achieve.Model;
using Dalriza.Achieve.DWP;
using System.Reflection.Emit;
using System.Windows.Forms.VisualStyles;

public partial class CategoryGridView : ChildViewBase
{
    /// <summary>
    /// Child view listing categorized records in a grid with a filter bar.
    /// </summary>
    public CategoryGridView(DocumentModel document) : base(document)
    {
        // InitializeComponent runs first, so m_Grid exists before its layout is applied.
        InitializeComponent();

        m_Grid.ApplyGridLayout(document.GetGridLayout(200L));
        // m_Shim is kept in a field so RefreshFilters can refresh it directly.
        m_Shim = new ResultAreaRecordCollection(document.GetDatabase(), null);
        SetRecordList(m_Shim);
    }
    /// <summary>
    /// One router is shared by all instances and built once per type.
    /// </summary>
    static CategoryGridView()
    {
        // Every unhandled route falls to ChildViewBase.DefaultRoute, which is passed as the last
        // argument.
        m_RouterObject = new AttributeCommandRouter(typeof(CategoryGridView), null, ChildViewBase.DefaultRoute);
    }
    public override bool RouteCommand(CommandInfo _Message, Dalriza.Command.CommandHandleCode _HandleProcedure, object _State)
    {
        return m_RouterObject.Handle(this, _Message, _HandleProcedure, _State);
    }
    public override long GetCommandContextId()
    {
        // Reports ResultAreaView, cast to long, as this view's command context.
        return (long)Dalriza.Achieve.CommandContexts.ResultAreaView;
    }
    /// <summary>
    /// A new record inherits its category and parent from the first selected record, if any. The
    /// edit filter is queued and the display refreshed before the form opens, so the new record
    /// appears under the active filter.
    /// </summary>
    public override void NewItem()
    {
        // The selection may be empty; when several records are selected, only the first one is
        // used.
        ArrayList AptSel = GetSelectedRecords();

        ResultArea SourceApt = null;
        if (AptSel.Count > 0)
        {
            // The cast throws if the first selected item is not a ResultArea.
            SourceApt = (ResultArea)AptSel[0];
        }

        ResultArea Apt = new ResultArea(this.GetModel().GetDatabase());
        CreateItemCommand EditFilter = new CreateItemCommand(StringDecoder.Decode("ᒷᓎᓠᒉᒻᓎᓜᓞᓕᓝᒉᒪᓛᓎᓊ"), Apt);

        if (SourceApt != null)
        {
            // The inherited values are set on Apt before ExecuteCommand runs, so the command works
            // on the filled-in record.
            Apt.CategoryId = SourceApt.CategoryId;
            Apt.ParentResultAreaId = SourceApt.ParentResultAreaId;
        }

        ExecuteCommand(EditFilter);

        RefreshView();

        OpenRecordForm(Apt, true);
    }
    /// <summary>
    /// The shim refreshes before the base filters are reapplied.
    /// </summary>
    protected override void RefreshFilters()
    {
        m_Shim.Refresh();
        base.RefreshFilters();
    }
    /// <summary>
    /// Appointment changes are forwarded only when an app runtime is attached.
    /// </summary>
    protected override void UpdateDocumentViews(IView _Source, DocumentChangeLevel _ChangeLevel)
    {
        base.UpdateDocumentViews(_Source, _ChangeLevel);

        if (GetModel() != null)
        {
            GetModel().UpdateDocumentViews(_Source, _ChangeLevel);
        }
    }
    /// <summary>
    /// Factory method to create a custom form.
    /// </summary>
    /// <returns>nether null</returns>
    protected override DocumentInformationForm CreateInformationForm(object _RecordGUID, DataRecord _ParentForm, bool _Creation)
    {
        // The record id passed in must be a Guid, or the cast throws.
        return new RecordDetailForm(GetModel(), (Guid)_RecordGUID, _Creation);
    }
    /// <summary>
    /// A record inserted without a category gets one in this order: the user default if set,
    /// otherwise the selected record's category, otherwise the work category. This runs before
    /// the base handler.
    /// </summary>
    protected override void RecordInsertedHandler(object _Sender, RecordInsertedEventArgs _Args)
    {
        ResultArea SourceApt = _Args.GetRecord() as ResultArea;
        if ((SourceApt != null) 
            && !DataRecord.IsValidId(SourceApt.CategoryId))
        {
            if (m_UserDefaultCategory == null)
            {
                // Example: the selected record has a valid category, so the new record takes it;
                // there is no selection or its category id is invalid, so WorkCategoryId is used.
                ResultArea GlobalDefaults = recordGrid.GetSelectedRecord(false) as ResultArea;

                if ((GlobalDefaults != null)
                    && DataRecord.IsValidId(GlobalDefaults.CategoryId))
                {
                    SourceApt.CategoryId = GlobalDefaults.CategoryId;
                }
                else
                {
                    SourceApt.CategoryId = ProjectDataSet.WorkCategoryId;
                }
            }
            else
            {
                // The unboxing cast requires m_UserDefaultCategory to hold a boxed Guid.
                SourceApt.CategoryId = (Guid)m_UserDefaultCategory;
            }
        }
        // The base handler runs after the category is filled in, so it sees the assigned value.
        base.RecordInsertedHandler(_Sender, _Args);
    }
    protected override void UpdateVisualStyles()
    {
        base.UpdateVisualStyles();
        GetModel().GetSettings().ApplyPanelStyle(m_TopPanel);
    }
    protected override int InformationFormId
    {
        get
        {
            // Form id 40 identifies this view's information form.
            return 40;
        }
    }
    protected override bool CanViewInOutline
    {
        get
        {
            return true;
        }
    }

    #region Component Designer generated code
    /// <summary>
    /// The grid starts hidden, with headers and record numbers shown and adding and deleting rows
    /// turned off.
    /// </summary>
    private void InitializeComponent()
    {
        this.m_Grid = new RecordGrid();
        this.m_TopPanel = new System.Windows.Forms.Panel();
        this.m_FilterCombo = new Infragistics.Win.UltraWinEditors.UltraComboEditor();
        this.m_FilterLabel = new System.Windows.Forms.Label();
        ((System.ComponentModel.ISupportInitialize)(this.m_Grid)).BeginInit();
        this.m_TopPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.m_FilterCombo)).BeginInit();
        this.SuspendLayout();
        // 
        // m_Grid
        // 
        this.m_Grid.AlphaBlendMode = Infragistics.Win.AlphaBlendMode.Optimized;
        this.m_Grid.SetHeadersShown(true);
        this.m_Grid.Dock = System.Windows.Forms.DockStyle.Fill;
        this.m_Grid.SetHintText(null);
        this.m_Grid.Location = new System.Drawing.Point(4, 40);
        this.m_Grid.Name = StringDecoder.Decode("ᓖᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒰᓛᓒᓍ");
        this.m_Grid.SetCaption(null);
        this.m_Grid.SetShowRecordNumbers(true);
        this.m_Grid.SetAllowAddNew(false);
        this.m_Grid.SetAllowDelete(false);
        this.m_Grid.Size = new System.Drawing.Size(624, 240);
        this.m_Grid.SyncWithCurrencyManager = false;
        this.m_Grid.TabIndex = 0;
        this.m_Grid.Visible = false;
        // 
        // m_TopPanel
        // 
        this.m_TopPanel.BackColor = System.Drawing.SystemColors.ControlDark;
        this.m_TopPanel.Controls.Add(this.m_FilterCombo);
        this.m_TopPanel.Controls.Add(this.m_FilterLabel);
        this.m_TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.m_TopPanel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᒼᓊᓗᓜᒉᒼᓎᓛᓒᓏ"), 7.471698F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.m_TopPanel.Location = new System.Drawing.Point(0, 0);
        this.m_TopPanel.Name = StringDecoder.Decode("ᓖᒯᓒᓕᓝᓎᓛᒹᓊᓗᓎᓕ");
        this.m_TopPanel.Size = new System.Drawing.Size(644, 28);
        this.m_TopPanel.TabIndex = 1;
        // 
        // m_FilterCombo
        // 
        this.m_FilterCombo.AutoSize = true;
        this.m_FilterCombo.DropDownStyle = Infragistics.Win.DropDownStyle.DropDown;
        this.m_FilterCombo.Location = new System.Drawing.Point(80, 2);
        this.m_FilterCombo.Name = StringDecoder.Decode("ᓖᒬᓊᓝᓎᓐᓘᓛᓢᒮᓍᓒᓝᓘᓛ");
        this.m_FilterCombo.Size = new System.Drawing.Size(144, 22);
        this.m_FilterCombo.SortStyle = Infragistics.Win.ValueListSortStyle.Ascending;
        this.m_FilterCombo.TabIndex = 1;
        this.m_FilterCombo.TabStop = false;
        // 
        // m_FilterLabel
        // 
        this.m_FilterLabel.Font = new System.Drawing.Font(StringDecoder.Decode("ᒽᓊᓑᓘᓖᓊ"), 8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
        this.m_FilterLabel.ForeColor = System.Drawing.SystemColors.ControlLightLight;
        this.m_FilterLabel.Location = new System.Drawing.Point(8, 0);
        this.m_FilterLabel.Name = StringDecoder.Decode("ᓖᒬᓊᓝᓎᓐᓘᓛᓢᒵᓊᓋᓎᓕ");
        this.m_FilterLabel.Size = new System.Drawing.Size(72, 23);
        this.m_FilterLabel.TabIndex = 0;
        this.m_FilterLabel.Text = StringDecoder.Decode("ᒏᒬᓊᓝᓎᓐᓘᓛᓢᒣ");
        this.m_FilterLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
        // 
        // CategoryGridView
        // 
        this.Controls.Add(this.m_Grid);
        this.Controls.Add(this.m_TopPanel);
        this.Name = StringDecoder.Decode("ᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊᒿᓒᓎᓠ");
        this.Size = new System.Drawing.Size(644, 296);
        ((System.ComponentModel.ISupportInitialize)(this.m_Grid)).EndInit();
        this.m_TopPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.m_FilterCombo)).EndInit();
        this.ResumeLayout(false);
    }
    #endregion

    /// <summary>
    /// Shared by all instances and created once in the static constructor.
    /// </summary>
    private static AttributeCommandRouter m_RouterObject;
    private RecordGrid m_Grid;
    private ResultAreaRecordCollection m_Shim;
    /// <summary>
    /// When not null, RecordInsertedHandler uses it ahead of the selected record's category and the
    /// work category.
    /// </summary>
    private object m_UserDefaultCategory;
    private System.Windows.Forms.Panel m_TopPanel;
    private System.Windows.Forms.Label m_FilterLabel;
    private Infragistics.Win.UltraWinEditors.UltraComboEditor m_FilterCombo;
}
