/*
 * Holds the form's designer fields: the component container, which Dispose releases when set, and
 * the record grid.
 */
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

public partial class ItemGridForm : ProjectRecordForm.FormAccessor
{
   /// <summary>
   /// Required designer variable.
   /// </summary>
   private System.ComponentModel.IContainer components = null;

   /// <summary>
   /// Built in InitializeComponent, registered in InitializeControls, bound to the filtered project
   /// contacts on first load, and committed in SaveData.
   /// </summary>
   private RecordGrid _RecordGrid;
}
