/*
 * An options page with steps to initialize controls, load, validate and save data, plus its
 * Control.
 */
using System.Windows.Forms;
using System.Resources;

public interface IOptionsPage
{
	void InitializeControls();
	void LoadData();
	void SaveData();
	bool ValidateData();
	OptionsDialogForm OptionsDialog {get; set;}
	Control PageControl {get;}
}
