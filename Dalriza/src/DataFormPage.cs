using System;
using System.Collections;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinStatusBar;

/// <summary>
/// A page of a data-entry form: a UserControl the form finds among its tab pages, registers
/// as an IDataForm and then tells to initialize, load, validate and save. The page hands the
/// record grids and record tables it shows to its form, so the form commits the grids and
/// marks itself dirty on record changes; a row opened in one of the page's grids comes back
/// to the page through OnGridRowOpen.
/// </summary>
public class DataFormPage : UserControl, IDataForm
{
	private BaseDocumentForm informationForm;
	private StatusBarController statusBarHelper = new StatusBarController(null, null);
	private ArrayList recordGrids = new ArrayList();
	private int dataUpdateLevel;

	public DataFormPage()
	{
	}

	/// <summary>
	/// The form the page belongs to; set by the form when it registers the page.
	/// </summary>
	public BaseDocumentForm InformationForm
	{
		get { return informationForm; }
		set { informationForm = value; }
	}

	/// <summary>
	/// Keeps the status bar texts of the page's controls until the form's status bar takes them.
	/// </summary>
	protected StatusBarController StatusBarHelper
	{
		get { return statusBarHelper; }
	}

	/// <summary>
	/// The status bar of the page's form, or null.
	/// </summary>
	protected virtual UltraStatusBar StatusBar
	{
		get
		{
			if (informationForm == null)
				return null;
			return BaseDocumentForm.FormAccessor.GetStatusBar(informationForm);
		}
	}

	/// <summary>
	/// The toolbars manager of the page's form (its menus and pop-up menus), or null.
	/// </summary>
	protected virtual Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager
	{
		get
		{
			if (informationForm == null)
				return null;
			return BaseDocumentForm.FormAccessor.GetToolbarsManager(informationForm);
		}
	}

	protected bool IsDataUpdating
	{
		get { return dataUpdateLevel > 0; }
	}

	#region IDataForm

	void IDataForm.InitializeControls()
	{
		InitializeControls();
	}

	void IDataForm.LoadData(bool isInitialLoad)
	{
		LoadData(isInitialLoad);
	}

	void IDataForm.SaveData()
	{
		SaveData();
	}

	bool IDataForm.ValidateData()
	{
		return ValidateData();
	}

	void IDataForm.UndoRedoPerformed()
	{
		UndoRedoPerformed();
	}

	bool IDataForm.ShowHelp()
	{
		return ShowHelp();
	}

	protected virtual void InitializeControls()
	{
	}

	protected virtual void LoadData(bool isInitialLoad)
	{
	}

	protected virtual void SaveData()
	{
	}

	protected virtual bool ValidateData()
	{
		return true;
	}

	protected virtual void UndoRedoPerformed()
	{
	}

	protected virtual bool ShowHelp()
	{
		return false;
	}

	public virtual void BeginDataUpdate()
	{
		dataUpdateLevel++;
	}

	public virtual void EndDataUpdate()
	{
		if (dataUpdateLevel > 0)
			dataUpdateLevel--;
	}

	#endregion

	#region Grids and tables

	/// <summary>
	/// Hands the grid to the form, and routes its row-open requests and row formatting to the
	/// page.
	/// </summary>
	public virtual void RegisterRecordGrid(RecordGrid grid)
	{
		if (grid == null || recordGrids.Contains(grid))
			return;
		recordGrids.Add(grid);
		grid.AddRecordCommittingHandler(new RecordGrid.RecordCommittingEventHandler(GridRowOpenHandler));
		grid.InitializeRow += new InitializeRowEventHandler(GridInitializeRowHandler);
		if (informationForm != null)
			informationForm.RegisterRecordGrid(grid);
	}

	/// <summary>
	/// The form watches the table, so record changes mark it dirty.
	/// </summary>
	public virtual void RegisterRecordTable(IRecordTable table)
	{
		if (informationForm != null)
			informationForm.RegisterRecordTable(table);
	}

	private void GridRowOpenHandler(object sender, RecordGrid.RowOpenEventArgs e)
	{
		RecordGrid grid = (RecordGrid)sender;
		if (e.Row != null && ShouldOpenGridRow(grid, e))
			OnGridRowOpen(grid, e.Row);
	}

	private void GridInitializeRowHandler(object sender, InitializeRowEventArgs e)
	{
		RecordGrid grid = (RecordGrid)sender;
		UpdateRowCellAppearance(grid, new RecordGrid.RecordInsertEventArgs(e.Row, grid.GetRecord(e.Row), null));
	}

	/// <summary>
	/// Whether a row-open request is carried out; every request is by default.
	/// </summary>
	protected virtual bool ShouldOpenGridRow(object row, RecordGrid.RowOpenEventArgs openArgs)
	{
		return true;
	}

	/// <summary>
	/// A row of one of the page's grids was opened (double click, Enter or the open command).
	/// </summary>
	protected virtual void OnGridRowOpen(RecordGrid grid, UltraGridRow row)
	{
	}

	/// <summary>
	/// Called for each row a grid of the page formats.
	/// </summary>
	protected virtual void UpdateRowCellAppearance(RecordGrid grid, RecordGrid.RecordInsertEventArgs cellInfo)
	{
	}

	#endregion
}
