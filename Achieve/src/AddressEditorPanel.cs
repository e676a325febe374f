/*
 * Edits an item in a panel. The combo box lists System.DayOfWeek values and is loaded from and
 * saved to the item's Weekday, while the Street box maps to its Text. Base loading and saving run
 * before the panel's own fields in both directions. A button handler opens a larger text window
 * for Street.
 */
using System;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid.ExcelExport;

using Infragistics.Win.UltraWinListView;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinSchedule;

using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinExplorerBar;

using Dalriza.Achieve.CRM;


public partial class AddressEditorPanel : AddressForm.AddressFormAccessors {
  public AddressEditorPanel() {
    InitializeComponent();            
  }


  protected override void InitializeControls() {

    base.InitializeControls();

    // Runs after the base set-up and fills the combo with the DayOfWeek values that LoadData and
    // SaveData convert.
    ComboLoader.FillEnum(AddressTypeComboBox, typeof(System.DayOfWeek));
  }


  /// <summary>
  /// The area's weekday into the combo and its text into the box; SaveData writes them back.
  /// </summary>
  protected override void LoadData(bool initialLoad) {

    base.LoadData(initialLoad);

    ChartItem area = TypedInformationForm;
    AddressTypeComboBox.Value = area.Weekday;
    Street.Text = area.Text;
  }


  protected override void SaveData() {

    base.SaveData();

    // Weekday is left unchanged when nothing is selected in the combo.
    ChartItem area = TypedInformationForm;
    if (AddressTypeComboBox.SelectedItem != null)
      area.Weekday = (System.DayOfWeek)AddressTypeComboBox.SelectedItem.DataValue;
    area.Text = Street.Text;
  }


  protected override void Dispose(bool disposing) {
    if (disposing && components != null) {
      components.Dispose();
    }

    base.Dispose(disposing);
  }


  /// <summary>
  /// Hides the inherited member with new and returns the item's text.
  /// </summary>
  public new string DetailSyncEnabled {

    get {
      return base.TypedInformationForm.Text;
    }
  }


  /// <summary>
  /// Street is registered as the undo target while the dialog is open and cleared afterwards. Its
  /// text is replaced only when the dialog returns OK, and the using block disposes the window
  /// either way.
  /// </summary>
  private void Notes_Press(object sender, EventArgs e) {

    using (ExpandedTextWindow ExpandedTextWindow = new ExpandedTextWindow()) {

      this.InformationForm.SetCurrentUndoControl(Street);

      ExpandedTextWindow.FormatText(Street);

      if (AppInfo.ShowDialog(ExpandedTextWindow, null) == DialogResult.OK) {

        Street.Text = ExpandedTextWindow.Text;
      }

      this.InformationForm.SetCurrentUndoControl(null);
    }
  }
}
