using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win;
using Infragistics.Win.Printing;
using Infragistics.Win.UltraWinEditors;

/// <summary>
/// Provides a grid of items that can be edited in a properties dialog.
/// </summary>
public partial class ItemGridForm : ProjectRecordForm.FormAccessor
{
   /// <summary>
   /// Create an instance of ItemGridForm.
   /// </summary>
   public ItemGridForm()
      : base()
   {
      // Call designer generated code
      InitializeComponent();
   }

   /// <summary>
   /// Initializes controls.
   /// </summary>
   protected override void InitializeControls()
   {
      // The base class sets up its controls first, so the grid is registered only once the form's
      // own controls exist.
      base.InitializeControls(); // run at start of InitializeControls
      RegisterRecordGrid(_RecordGrid);
   }

   /// <summary>
   /// As the task form's contacts page: the project's contact links are copied into the cloned
   /// connection on the first load and edited there.
   /// </summary>
   protected override void LoadData(bool initialLoad)
   {
      base.LoadData(initialLoad);
      if (initialLoad)
      {
         ClonedDatabaseConnection().ProjectContacts.LoadRecords(CurrentDocument().GetDatabase().ProjectContacts, DetailRecordSelectCriteria());
         RegisterRecordTable(ClonedDatabaseConnection().ProjectContacts);
         ProjectContactView contacts = new DialogHelper(ClonedDatabaseConnection(), DetailRecordSelectCriteria());
         contacts.FilterOnProjectId(CurrentRecordId());
         _RecordGrid.SetDataSource(contacts);
      }
   }


   /// <summary>
   /// Save data
   /// </summary>
   protected override void SaveData()
   {
      base.SaveData(); // run at start of SaveData
      // Pushes pending cell edits into the records before the snapshot is taken, so the checks see
      // the edited values.
      _RecordGrid.UpdateData();
      // Works on a snapshot so the loop is unaffected if the listener's selection changes while
      // contacts are checked.
      System.Collections.ArrayList selectedRecords = _RecordGrid.GetSelectedRecords(false); // copy of currently selected records
      foreach (ProjectContactRecord record in selectedRecords)
      {
         record.PerformConsistencyCheck();
      }
   }


   /// <summary>
   /// Prepares to save data and validates the record before saving.
   /// </summary>
   ///
   /// <returns>Whether validation succeeded.</returns>
   protected override bool ValidateData()
   {
      // Only the base checks decide; this form adds no rule of its own, so a base failure is the
      // only way to block a save.
      if (!base.ValidateData()) // perform base validation and on failure
      {
         return false; // don't allow save
      }
      return true; // saving is allowed
   }


   /// <summary>
   /// Opens a selected item in the grid in its properties dialog.
   /// </summary>
   protected override void OnGridRowOpen(RecordGrid grid, UltraGridRow row)
   {
      // Rows from any other registered grid are ignored here.
      if (grid == _RecordGrid)
      {
         ProjectContactRecord objectListRecord = (ProjectContactRecord)_RecordGrid.GetRecord(row);
         // GetRecord can yield null for a row with no record behind it, such as a new or group
         // row; nothing opens then.
         if (objectListRecord != null)
         {
            using (ItemPropertiesDialog objectListProps = new ItemPropertiesDialog())
            {
               objectListProps.LoadItem(objectListRecord);
               // Changes are written back only on OK; Cancel leaves the record untouched.
               if (AppInfo.ShowDialog(objectListProps, null) == DialogResult.OK)
               {
                  objectListProps.SaveItem(objectListRecord);
                  // Refresh makes the grid show the values the dialog wrote into the record.
                  _RecordGrid.Refresh();
               }
            }
         }
      }
   }

   /// <summary>
   /// Disposes of resources that have been allocated.
   /// </summary>
   protected override void Dispose(bool disposing)
   {
      if (disposing && (components != null))
      {
         components.Dispose();
      }
      base.Dispose(disposing);
   }

   #region Designer generated code

   /// <summary>
   /// Required method for Designer support - do not modify
   /// the contents of this method with the code editor.
   /// </summary>
   private void InitializeComponent()
   {
      this._RecordGrid = new RecordGrid();
      ((System.ComponentModel.ISupportInitialize)(this._RecordGrid)).BeginInit();
      this.SuspendLayout();
      // 
      // _RecordGrid
      // 
      this._RecordGrid.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
         | System.Windows.Forms.AnchorStyles.Left)
         | System.Windows.Forms.AnchorStyles.Right);
      this._RecordGrid.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControlOnLastCell;
      this._RecordGrid.SetHintText("SearchCriteriaFilter");
      this._RecordGrid.Location = new System.Drawing.Point(8, 8);
      this._RecordGrid.Name = "_RecordGrid";
      this._RecordGrid.SetCaption("ObjectList");
      this._RecordGrid.SetAllowSort(true);
      this._RecordGrid.ToggleFilterRow(true);
      this._RecordGrid.Size = new System.Drawing.Size(552, 256);
      StatusBarHelper.SetStatusBarText(this._RecordGrid, "Located per the selected search criteria");
      this._RecordGrid.TabIndex = 0;
      this._RecordGrid.Text = "_RecordGrid";
      // 
      // ItemGridForm
      // 
      this.Controls.Add(this._RecordGrid);
      this.Name = "RecordSearchObjectControl2";
      this.Size = new System.Drawing.Size(568, 272);
      StatusBarHelper.SetStatusBarText(this, "");
      ((System.ComponentModel.ISupportInitialize)(this._RecordGrid)).EndInit();
      this.ResumeLayout(false);

   }

   #endregion


}
