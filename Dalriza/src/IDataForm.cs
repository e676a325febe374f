/*
 * Contract for a data form: set up controls, load, validate and save data, react to undo or redo,
 * and bracket updates.
 */
using Dalriza.WeekView;

public interface IDataForm {
    void InitializeControls();
    void LoadData(bool isInitialLoad);
    void SaveData();
    bool ValidateData();
    void UndoRedoPerformed();
    BaseDocumentForm InformationForm { get; set; }
    bool ShowHelp();
    void BeginDataUpdate();
    void EndDataUpdate();
}
