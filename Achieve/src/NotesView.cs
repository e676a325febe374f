/*
 * Shows a document's notes as a grid with a rich-text editor below it or beside it, and a to-do
 * filter strip above. Activating a grid row runs ShowActiveNote, which loads that note into the
 * editor. Edits set noteTextDirty, and SaveNoteText writes the rich and plain text back when the
 * editor is left or the view saves its data. The to-do filter in noteFilter is applied to noteList
 * as select criteria, and it is stored in the view's preferences together with two splitter
 * ratios, one for each orientation. ChangeGridView picks the orientation from the grid layout's
 * id, and the splitter is tracked as a fraction of the view's width or height so it scales on
 * resize.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Dalriza.Achieve.EFL;
using Dalriza.Achieve.Model;
public partial class NotesView : ChildViewBase{
	public NotesView(DocumentModel document) : base(document)
	{
		InitializeComponent();
		// The filter starts as a new default filter, and LoadLayoutData may later replace it with
		// the stored one.
		noteFilter=new NoteItemFilter();
		noteList=new NoteList(document.GetDatabase(), null);
		SetRecordList(noteList);
	}

/// <summary>
/// RouteCommand passes every command to the static Descriptor, which is built over this type with
/// ChildViewBase.DefaultRoute as its route.
/// </summary>
protected static AttributeCommandRouter Descriptor = new AttributeCommandRouter(typeof(NotesView), null, global::ChildViewBase.DefaultRoute);public override bool RouteCommand(CommandInfo command, Dalriza.Command.CommandHandleCode handleCode, object parameter) {
return Descriptor.Handle(this, command, handleCode, parameter);}public override long GetCommandContextId() {
return (long)Dalriza.Achieve.CommandContexts.NotesView;}public override void NewItem() {
// A new note is created through ExecuteCommand with the template label. The view is then refreshed
// so its row exists, and the record form is opened for it in new mode.
NoteItem note=new NoteItem(GetModel().GetDatabase());
CreateItemCommand command=new CreateItemCommand("使用以下模板插入笔记/Notes with Note Template", note);
base.ExecuteCommand(command);
base.RefreshView();
OpenRecordForm(note, true);
}public override void OnViewContainerDataLoaded(bool loaded) {
base.OnViewContainerDataLoaded(loaded);
if (loaded) {
// The current note is dropped before reselecting so the editor reloads from the grid's active row
// rather than keeping stale text.
currentNote=null;
ShowActiveNote();
gridNotes.Focus();
}else {
// When the notification is for unloaded data, the saved ratios are read from the filter-state
// preferences. A null preference set leaves both ratios as they are.
Dalriza.Model.Preferences settings=GetFilterState();
if(settings!=null) {
if(settings.HasProperty("NotesGridSplitterDistance")) {
gridSplitRatio=settings.Double("NotesGridSplitterDistance");
}
if(settings.HasProperty("NotesWindowSortNoteSplitterDistance")) {
sideBySideSplitRatio=settings.Double("NotesWindowSortNoteSplitterDistance");
}
}
// This restores the saved ratios before data arrives. Keys absent from the settings leave the
// current ratios, which the clamp then bounds.
ApplySplitRatio(true);
}
}public void SetFilterVisible(bool visible) {
if(visible) {
panelTodoEntryArea.Visible=true;
// The container grows to hold both 28 px strips (56 px) while the to-do area is shown.
panelNoteCategoryContainer.Height=panelNoteButtonsAndFilter.Height+panelTodoEntryArea.Height;
}
else {
panelTodoEntryArea.Visible=false;
panelNoteCategoryContainer.Height=panelNoteButtonsAndFilter.Height;
}
// The check box is set to the argument, so a call from code and a click on the box end in the same
// state.
chkDisplayBottomTextArea.Checked=visible;
}
public void SetSideBySide(bool sideBySide) {
// This does nothing when the orientation is unchanged, so the splitter is not re-applied on every
// grid view change.
if(isSideBySide!=sideBySide) {
isSideBySide=sideBySide;
SuspendLayout();
if(sideBySide) {
panelTopMain.Dock=DockStyle.Left;
spltSpace.Dock=DockStyle.Left;
panelBottomMain.Dock=DockStyle.Fill;
}
else {
panelTopMain.Dock=DockStyle.Top;
spltSpace.Dock=DockStyle.Top;
panelBottomMain.Dock=DockStyle.Fill;
}
ResumeLayout();
// Each orientation keeps its own ratio, so switching re-applies the one for the new layout.
ApplySplitRatio(false);
}
}public void SelectRowById(System.Guid id) {
// An id with no matching row leaves the active row and the editor unchanged.
Infragistics.Win.UltraWinGrid.UltraGridRow row=gridNotes.FindRowById(id, gridNotes.Rows, true);
if(row!=null) {
gridNotes.ActivateRow(row);
}
}protected override void OnResize(EventArgs e) {
base.OnResize(e);
// Passing true sizes panelTopMain from the ratio of the new size. For example, a height of 500 at
// ratio 0.68 gives 340.
ApplySplitRatio(true);
}
protected override void ModelUpdated(Dalriza.Achieve.Model.DocumentChangeLevel level) {
base.ModelUpdated(level);
// Clearing currentNote forces ShowActiveNote past its same-note early return, so the editor
// rereads the note after a model change and any text in the editor is replaced.
currentNote=null;
ShowActiveNote();
}
protected override void UpdateDocumentViews(IView view, Dalriza.Achieve.Model.DocumentChangeLevel level) {
base.UpdateDocumentViews(view, level);
// The update is forwarded to the model only when one is attached.
if(GetModel()!=null) {
GetModel().UpdateDocumentViews(view, level);
}
}
protected override void ChangeGridView() {
base.ChangeGridView();
if(noteFilter.IsFiltered()) {
// The old to-do criteria are removed before the new one is added so repeated view changes do not
// stack filters.
noteList.BaseSelectCriteria.RemoveCriteria("MyToDo_NoteItemGroup_ClientCriteria");
noteList.BaseSelectCriteria.AddCriteria(noteFilter.CreateSelectCriteria());
noteList.Refresh();
// Setting Checked here fires OnHideDoneCheckedChanged. That handler's equality guard stops it from
// reapplying the filter.
chkDontShowDone.Checked=noteFilter.HideDone;
}
ShowActiveNote();
// The grid layout of id 1080 selects the side-by-side layout. Any other layout stacks the editor
// below the grid.
if(gridNotes.GetRowStateSource()!=null&&gridNotes.GetRowStateSource().GetId()==1080) {
SetSideBySide(true);
}
else {
SetSideBySide(false);
}
}
protected override DocumentInformationForm CreateInformationForm(object owner, DataRecord record, bool isNew) {
return new NoteRecordForm(GetModel(), owner, isNew);}protected override void LoadLayoutData(Dalriza.Model.Preferences settings) {
base.LoadLayoutData(settings);
if(settings.HasProperty("MyToDoFilter")) {
// The stored filter replaces the current one, and UpdateNoteItemFilter then applies it to the list
// and to the to-do strip.
noteFilter=(NoteItemFilter)settings.GetProperty("MyToDoFilter");
UpdateNoteItemFilter();
}
}
protected override void GetPrintPageHeader(StringBuilder header) {
base.GetPrintPageHeader(header);
// The filter state picks which of two fixed labels is appended after the base header.
if(noteFilter.IsFiltered()) {
header.Append("Filters[待办事项/ToDo:全部/All]");
}
else {
header.Append("Filters[待办事项/ToDo:我的/Mine]");
}
}
protected void SaveNoteText() {
try {
if(currentNote!=null&&currentNote.IsValid&&noteTextDirty) {
string text;
rtbNote.Save(out text, TXTextControl.StringStreamType.RichTextFormat);
// The note is written back and the document views refreshed only when the rich text actually
// differs, so leaving the editor without real changes raises no document update.
if(!currentNote.Notes.Equals(text)) {
currentNote.Notes=text;
// The plain-text copy is kept next to the rich text so both stay in step.
currentNote.NoteText=rtbNote.Text;
UpdateDocumentViews(this, Dalriza.Achieve.Model.DocumentChangeLevel.Content);
}
// The dirty flag is cleared only once the text is written, so an edit whose save throws is
// saved again on the next save.
noteTextDirty=false;
}
}
catch (Exception) {}
}
protected override void SaveViewDataToDocument() {
base.SaveViewDataToDocument();
// The note text is saved before the preferences are written, so pending edits reach the document
// in the same save. With no preferences, the ratios and the filter are not stored.
SaveNoteText();
Dalriza.Model.Preferences settings=GetFilterState();
if(settings!=null) {
settings.SetProperty("NotesGridSplitterDistance", gridSplitRatio, true);
settings.SetProperty("NotesWindowSortNoteSplitterDistance", sideBySideSplitRatio, true);
settings.SetProperty("MyToDoFilter", noteFilter, true);
}
}
protected void CaptureSplitRatio() {
if(isSideBySide) {
// The splitter position is stored as a fraction of the view size so it scales on resize, for
// example 272 / 400 = 0.68.
sideBySideSplitRatio= spltSpace.SplitPosition / (double)Width;
}
else {
gridSplitRatio= spltSpace.SplitPosition / (double)Height;
}
}
protected void ApplySplitRatio(bool resizePanel) {
// Both ratios are clamped to 0.1–0.9 so neither pane can collapse. A stored 0.95 becomes 0.9,
// which is 360 px at a height of 400. A missing or zero ratio becomes 0.1.
gridSplitRatio=Math.Max(0.1, Math.Min(0.9, gridSplitRatio));
sideBySideSplitRatio=Math.Max(0.1, Math.Min(0.9, sideBySideSplitRatio));
if(isSideBySide) {
// The cast truncates. For example, 688 × 0.45 = 309.6 gives a width of 309.
int width=(int)(Width*sideBySideSplitRatio);
// On resize or load the top panel is sized directly. After a dock change the splitter itself is
// moved so it lands on the new edge.
if(resizePanel) {
panelTopMain.Width=width;
}
else {
spltSpace.SplitPosition=width;
}
}
else {
int height=(int)(Height*gridSplitRatio);
if(resizePanel) {
panelTopMain.Height=height;
}
else {
spltSpace.SplitPosition=height;
}
}
}
protected override void RowCellAppearanceHandler(object sender, RecordGrid.RecordInsertEventArgs e) {
base.RowCellAppearanceHandler(sender, e);
// The as-cast yields null for records that are not notes, and those rows keep the base appearance.
NoteItem note=e.Position as NoteItem;
// Flag colouring applies only to note rows and only when colour is allowed.
if(note!=null&&AllowColorInRowCellAppearance) {
e.Row.Appearance.ForeColor=NoteItem.FlagToText(note.Flag);
}
}protected override void NextPane() {
// This toggles focus between the grid and the editor.
if(gridNotes.ContainsFocus) {
rtbNote.Focus();
}
else {
gridNotes.Focus();
}
}
protected void EnableEditor() {
rtbNote.Enabled=true;
// The editor's background switches between Window and Control so that it looks active or greyed.
rtbNote.BackColor=SystemColors.Window;
}
protected void DisableEditor() {
rtbNote.Enabled=false;
rtbNote.BackColor=SystemColors.Control;
}
protected override void UpdateVisualStyles() {
base.UpdateVisualStyles();
// The panel style is applied to the header container after the base styles, so it stays in effect.
GetModel().GetSettings().ApplyPanelStyle(panelNoteCategoryContainer);
}
/// <summary>
/// The three Notify attributes name the font, colour and font-size selector commands.
/// TextCommands.UpdateState sets their state from the editor's current formatting.
/// </summary>
[Notify((long)Dalriza.Achieve.Commands.FormatFontSelector)]
[Notify((long)Dalriza.Achieve.Commands.FormatColorSelector)]
[Notify((long)Dalriza.Achieve.Commands.FormatFontSizeEditor)]
protected void ProcessRowAction(ActionEventArgs action) {
// Each row action is handled once. It is marked handled before forwarding, and only when a note is
// loaded.
if(!action.Handled) {
action.Handled=true;
if(currentNote!=null) {
TextCommands.UpdateState(action.Command.GetId(), action, rtbNote);
}
}
}
[CommandRangeAttribute((long)Dalriza.Achieve.Commands.FormatFont, (long)Dalriza.Achieve.Commands.FormatDecreaseIndent)]
protected void FocusEditorForCommand(CommandInfo command) {
if(currentNote!=null) {
// Every command id from FormatFont through FormatDecreaseIndent is run on the editor. These
// commands are ignored while no note is loaded.
TextCommands.Execute(command.GetId(), rtbNote);
}
}
protected override int InformationFormId {
get {
return 220;
}
}
private void OnTodoFilterClick(object sender, EventArgs e) {
using (TodoFilterDialog dialog=new TodoFilterDialog()) {
dialog.LoadSettings(noteFilter, GetModel());
// Only OK copies the dialog back into noteFilter and reapplies it. Cancel leaves the filter
// untouched, and focus returns to the grid either way.
if(dialog.ShowDialog()==DialogResult.OK) {
dialog.SaveSettings(noteFilter);
UpdateNoteItemFilter();
} } gridNotes.Focus();
}
private void OnGridInitializeLayout(object sender, Infragistics.Win.UltraWinGrid.InitializeLayoutEventArgs e) {
RecordGrid grid=sender as RecordGrid;
// Layouts without this column are left unchanged. When the column exists, its cells show values
// through the cbxIsTodo drop-down.
if(grid.DisplayLayout.Bands[0].Columns.Exists("ToDoFilterString")) {
grid.DisplayLayout.Bands[0].Columns["ToDoFilterString"].ValueList=cbxIsTodo;
} }private void OnDropDownInitializeRow(object sender, Infragistics.Win.UltraWinGrid.InitializeRowEventArgs e) {
// Rows without a type cell are left with their default appearance.
if(e.Row.Cells.Exists("类型/Type")) {
// The type letter picks the flag colour for the drop-down row. Letters not listed keep the default
// colour.
if("B".Equals(e.Row.Cells["类型/Type"].Value)) {
e.Row.Appearance.ForeColor=NoteItem.FlagToText(NoteFlag.Blue);
}
else if("C".Equals(e.Row.Cells["类型/Type"].Value)) {
e.Row.Appearance.ForeColor=NoteItem.FlagToText(NoteFlag.Cyan);
}
else if("G".Equals(e.Row.Cells["类型/Type"].Value)) {
e.Row.Appearance.ForeColor=NoteItem.FlagToText(NoteFlag.Green);
}
else if("O".Equals(e.Row.Cells["类型/Type"].Value)) {
e.Row.Appearance.ForeColor=NoteItem.FlagToText(NoteFlag.Orange);
}
else if("P".Equals(e.Row.Cells["类型/Type"].Value)) {
e.Row.Appearance.ForeColor=NoteItem.FlagToText(NoteFlag.Purple);
}
else if("R".Equals(e.Row.Cells["类型/Type"].Value)) {
e.Row.Appearance.ForeColor=NoteItem.FlagToText(NoteFlag.Red);
}
else if("Y".Equals(e.Row.Cells["类型/Type"].Value)) {
e.Row.Appearance.ForeColor=NoteItem.FlagToText(NoteFlag.Yellow);
}
else if("D".Equals(e.Row.Cells["类型/Type"].Value)) {
e.Row.Appearance.ForeColor=NoteItem.FlagToText(NoteFlag.Done);
}} }private void OnShowAllClick(object sender, EventArgs e) {
// ShowAll resets the filter, and UpdateNoteItemFilter then drops the to-do criteria, because the
// filter is no longer filtered, before refreshing.
noteFilter.ShowAll();
UpdateNoteItemFilter();
gridNotes.Focus();
}
private void OnGridAfterRowActivate(object sender, EventArgs e) {
ShowActiveNote();
}
private void OnEditorLeave(object sender, EventArgs e) {
SaveNoteText();
}
private void OnAddTodoEntriesClick(object sender, EventArgs e) {
string entries=noteFilter.ToDoEntries;
// The hide-done setting is read before the entries are replaced and re-applied afterwards, so it
// survives the update.
bool hideDone=noteFilter.HideDone;
// EditKeywords receives the current entries and returns the new string that replaces them.
noteFilter.ToDoEntries=GetModel().EditKeywords(entries);
noteFilter.HideDone=hideDone;
UpdateNoteItemFilter();
gridNotes.Focus();
}
private void OnHideDoneCheckedChanged(object sender, EventArgs e) {
// This acts only when the box disagrees with the filter, so programmatic syncs do not refilter.
if(noteFilter.HideDone!=chkDontShowDone.Checked) {
noteFilter.HideDone=chkDontShowDone.Checked;
if(noteFilter.IsFiltered()) {
UpdateNoteItemFilter();
}
}
}
private void OnSplitterMoved(object sender, SplitterEventArgs e) {
// A splitter drag updates only the ratio for the current orientation. The other ratio keeps its
// value for when the layout switches back.
CaptureSplitRatio();
}
private void OnBottomAreaCheckedChanged(object sender, EventArgs e) {
SetFilterVisible(chkDisplayBottomTextArea.Checked);
}
private void OnEditorChanged(object sender, EventArgs e) {
noteTextDirty=true;
// The text is always marked dirty for saving, even while change notification is suppressed.
if(!suppressChangeNotification) {
GetModel().SetSettingsModified();
} }
/// <summary>
/// Puts the to-do filter on the note list: the criteria of the last filter are replaced by those
/// of the current one (none when it shows all), the list is read again and the to-do strip shows
/// the filter's entries and hide-done setting.
/// </summary>
private void UpdateNoteItemFilter() {
// The criteria are always removed first, so the list carries at most this one to-do criteria.
noteList.BaseSelectCriteria.RemoveCriteria("MyToDo_NoteItemGroup_ClientCriteria");
if(noteFilter.IsFiltered()) {
noteList.BaseSelectCriteria.AddCriteria(noteFilter.CreateSelectCriteria());
}
noteList.Refresh();
tbxTodoEntries.Text=noteFilter.ToDoEntries;
chkDontShowDone.Checked=noteFilter.HideDone;
ShowGridHelpTips();
}
/// <summary>
/// Loads the note of the grid's active row into the editor, which is disabled while no note is
/// active. Loading raises no document change and leaves the text clean.
/// </summary>
private void ShowActiveNote() {
NoteItem note=gridNotes.ActiveRow!=null ? gridNotes.GetRecord(gridNotes.ActiveRow) as NoteItem : null;
// For the same non-null note the method returns early, so text being edited is not reloaded. A
// null note always falls through, so the editor is cleared and disabled.
if(note!=null&&note==currentNote) {
return;
}
currentNote=note;
// Loading text may raise Changed. The flag stops OnEditorChanged from marking the settings
// modified, and the dirty flag that handler sets is cleared just after.
suppressChangeNotification=true;
rtbNote.SetRtfText(note!=null ? note.Notes : string.Empty);
suppressChangeNotification=false;
noteTextDirty=false;
if(note!=null) {
EnableEditor();
}
else {
DisableEditor();
}
}
private Infragistics.Win.Misc.UltraButton btnShowAllMemberNotes;
private System.Windows.Forms.Panel panelTopMain;
private System.Windows.Forms.Panel panelBottomMain;
private RichNotesEditor rtbNote;
private System.Windows.Forms.Splitter spltSpace;
private System.Windows.Forms.Panel panelNoteButtonsAndFilter;
private System.Windows.Forms.Panel panelTodoEntryArea;
private System.Windows.Forms.TextBox tbxTodoEntries;
private Infragistics.Win.Misc.UltraButton btnAddToDoEntries;
private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkDontShowDone;
private Infragistics.Win.UltraWinGrid.UltraDropDown cbxIsTodo;
private Infragistics.Win.UltraWinDataSource.UltraDataSource todoFlagDataSource;
private Infragistics.Win.UltraWinEditors.UltraCheckEditor chkDisplayBottomTextArea;
private System.Windows.Forms.Panel panelNoteCategoryContainer;
private RecordGrid gridNotes;
private System.Windows.Forms.Label lblCategory;
private Infragistics.Win.UltraWinEditors.UltraComboEditor cbxCategory;
private System.Windows.Forms.Label lblTodoFilter;
private Infragistics.Win.Misc.UltraButton btnTodoFilter;
private System.ComponentModel.IContainer components;
private PrincipleListBase primaryRecordList;
private PrincipleListBase secondaryRecordList;
private NoteItemFilter noteFilter;
private NoteList noteList;
/// <summary>
/// This is the note shown in the editor, or null when there is none. Code that needs a forced
/// reload sets it to null before calling ShowActiveNote.
/// </summary>
private NoteItem currentNote;
/// <summary>
/// Both ratios are fractions of the view size and are clamped to 0.1–0.9 whenever ApplySplitRatio
/// runs.
/// </summary>
private double gridSplitRatio;
private double sideBySideSplitRatio;
/// <summary>
/// This defaults to false, which matches the Top docking set up in InitializeComponent.
/// </summary>
private bool isSideBySide;
private int counter;
private bool stateFlag;
/// <summary>
/// This is set by any editor change and cleared after loading a note or after a save attempt that
/// does not throw.
/// </summary>
private bool noteTextDirty;
private bool suppressChangeNotification;
/// <summary>
/// Builds a 688 × 400 view. A 56 px header holds two 28 px strips, with the to-do strip hidden at
/// start. The grid sits in a 272 px top panel, followed by a 3 px splitter and the editor filling
/// the rest, and all event handlers are wired here.
/// </summary>
private void InitializeComponent() {
components=new System.ComponentModel.Container();
Infragistics.Win.UltraWinGrid.UltraGridBand band=new Infragistics.Win.UltraWinGrid.UltraGridBand("Columns", -1);
Infragistics.Win.UltraWinGrid.UltraGridColumn typeColumn=new Infragistics.Win.UltraWinGrid.UltraGridColumn("类型/Type");
Infragistics.Win.UltraWinGrid.UltraGridColumn filterColumn=new Infragistics.Win.UltraWinGrid.UltraGridColumn("通知/ToDoFilterStr");
Infragistics.Win.UltraWinDataSource.UltraDataColumn typeDataColumn=new Infragistics.Win.UltraWinDataSource.UltraDataColumn("类型/Type");
Infragistics.Win.UltraWinDataSource.UltraDataColumn filterDataColumn=new Infragistics.Win.UltraWinDataSource.UltraDataColumn("通知/ToDoFilterStr");
Infragistics.Win.Appearance hideDoneAppearance=new Infragistics.Win.Appearance();
Infragistics.Win.Appearance bottomAreaAppearance=new Infragistics.Win.Appearance();
Infragistics.Win.Appearance filterButtonAppearance=new Infragistics.Win.Appearance();
Infragistics.Win.Appearance showAllButtonAppearance=new Infragistics.Win.Appearance();
panelNoteCategoryContainer=new System.Windows.Forms.Panel();
panelTodoEntryArea=new System.Windows.Forms.Panel();
cbxIsTodo=new Infragistics.Win.UltraWinGrid.UltraDropDown();
todoFlagDataSource=new Infragistics.Win.UltraWinDataSource.UltraDataSource(components);
chkDontShowDone=new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
btnAddToDoEntries=new Infragistics.Win.Misc.UltraButton();
tbxTodoEntries=new System.Windows.Forms.TextBox();
panelNoteButtonsAndFilter=new System.Windows.Forms.Panel();
chkDisplayBottomTextArea=new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
btnTodoFilter=new Infragistics.Win.Misc.UltraButton();
lblTodoFilter=new System.Windows.Forms.Label();
cbxCategory=new Infragistics.Win.UltraWinEditors.UltraComboEditor();
lblCategory=new System.Windows.Forms.Label();
btnShowAllMemberNotes=new Infragistics.Win.Misc.UltraButton();
gridNotes=new RecordGrid();
panelTopMain=new System.Windows.Forms.Panel();
panelBottomMain=new System.Windows.Forms.Panel();
rtbNote=new RichNotesEditor();
spltSpace=new System.Windows.Forms.Splitter();
panelNoteCategoryContainer.SuspendLayout();
panelTodoEntryArea.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(cbxIsTodo)).BeginInit();
((System.ComponentModel.ISupportInitialize)(todoFlagDataSource)).BeginInit();
panelNoteButtonsAndFilter.SuspendLayout();
((System.ComponentModel.ISupportInitialize)(cbxCategory)).BeginInit();
((System.ComponentModel.ISupportInitialize)(gridNotes)).BeginInit();
panelTopMain.SuspendLayout();
panelBottomMain.SuspendLayout();
SuspendLayout();
panelNoteCategoryContainer.BackColor=System.Drawing.SystemColors.ControlDark;
panelNoteCategoryContainer.Controls.Add(panelTodoEntryArea);
panelNoteCategoryContainer.Controls.Add(panelNoteButtonsAndFilter);
panelNoteCategoryContainer.Dock=System.Windows.Forms.DockStyle.Top;
panelNoteCategoryContainer.Location=new System.Drawing.Point(0, 0);
panelNoteCategoryContainer.Name="panelNoteCategoryContainer";
panelNoteCategoryContainer.Size=new System.Drawing.Size(688, 56);
panelNoteCategoryContainer.TabIndex=0;
panelTodoEntryArea.Controls.Add(cbxIsTodo);
panelTodoEntryArea.Controls.Add(chkDontShowDone);
panelTodoEntryArea.Controls.Add(btnAddToDoEntries);
panelTodoEntryArea.Controls.Add(tbxTodoEntries);
panelTodoEntryArea.Dock=System.Windows.Forms.DockStyle.Top;
panelTodoEntryArea.Location=new System.Drawing.Point(0, 28);
panelTodoEntryArea.Name="panelContainerTodoEntryAreaWithMargin";
panelTodoEntryArea.Size=new System.Drawing.Size(688, 28);
panelTodoEntryArea.TabIndex=1;
panelTodoEntryArea.Visible=false;
cbxIsTodo.DataSource=todoFlagDataSource;
typeColumn.Header.VisiblePosition=0;
filterColumn.Header.VisiblePosition=1;
band.Columns.AddRange(new object[]{ typeColumn, filterColumn});
cbxIsTodo.DisplayLayout.BandsSerializer.Add(band);
cbxIsTodo.Font=new System.Drawing.Font("Tahoma", 7.471698f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
cbxIsTodo.Location=new System.Drawing.Point(520, 16);
cbxIsTodo.MaxDropDownItems=12;
cbxIsTodo.Name="cbxIsTodo";
cbxIsTodo.TabIndex=3;
cbxIsTodo.Visible=false;
cbxIsTodo.InitializeRow+=new Infragistics.Win.UltraWinGrid.InitializeRowEventHandler(this.OnDropDownInitializeRow);
todoFlagDataSource.Band.Columns.AddRange(new object[]{ typeDataColumn, filterDataColumn});
todoFlagDataSource.Rows.AddRange(new object[]{ new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[]{ "通知/ToDoFilterStr", "D"}), new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[]{ "类型/Type", "D", "通知/ToDoFilterStr", "Done/完成"}), new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[]{ "类型/Type", "B", "通知/ToDoFilterStr", "Blue/蓝色"}), new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[]{ "类型/Type", "C", "通知/ToDoFilterStr", "Cyan/青色"}), new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[]{ "类型/Type", "G", "通知/ToDoFilterStr", "Green/绿色"}), new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[]{ "类型/Type", "O", "通知/ToDoFilterStr", "Orange/橙色"}), new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[]{ "类型/Type", "P", "通知/ToDoFilterStr", "Purple/紫色"}), new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[]{ "类型/Type", "R", "通知/ToDoFilterStr", "Red/红色"}), new Infragistics.Win.UltraWinDataSource.UltraDataRow(new object[]{ "类型/Type", "Y", "通知/ToDoFilterStr", "Yellow/黄色"})});
hideDoneAppearance.FontData.BoldAsString="True";
hideDoneAppearance.ForeColor=System.Drawing.Color.White;
chkDontShowDone.Appearance=hideDoneAppearance;
chkDontShowDone.Location=new System.Drawing.Point(440, 8);
chkDontShowDone.Name="chkDontShowDone";
chkDontShowDone.Size=new System.Drawing.Size(80, 20);
chkDontShowDone.TabIndex=2;
chkDontShowDone.Text="不显示完成";
chkDontShowDone.UseMnemonics=true;
chkDontShowDone.CheckedChanged+=new System.EventHandler(this.OnHideDoneCheckedChanged);
btnAddToDoEntries.Location=new System.Drawing.Point(8, 8);
btnAddToDoEntries.Name="btnAddToDoEntries";
btnAddToDoEntries.TabIndex=0;
btnAddToDoEntries.Text="新。..";
btnAddToDoEntries.Click+=new System.EventHandler(this.OnAddTodoEntriesClick);
tbxTodoEntries.Location=new System.Drawing.Point(88, 8);
tbxTodoEntries.Name="tbxTodoEntries";
tbxTodoEntries.ReadOnly=true;
tbxTodoEntries.Size=new System.Drawing.Size(344, 20);
tbxTodoEntries.TabIndex=1;
tbxTodoEntries.TabStop=false;
tbxTodoEntries.Text="";
panelNoteButtonsAndFilter.Controls.Add(chkDisplayBottomTextArea);
panelNoteButtonsAndFilter.Controls.Add(btnTodoFilter);
panelNoteButtonsAndFilter.Controls.Add(lblTodoFilter);
panelNoteButtonsAndFilter.Controls.Add(cbxCategory);
panelNoteButtonsAndFilter.Controls.Add(lblCategory);
panelNoteButtonsAndFilter.Controls.Add(btnShowAllMemberNotes);
panelNoteButtonsAndFilter.Dock=System.Windows.Forms.DockStyle.Top;
panelNoteButtonsAndFilter.Location=new System.Drawing.Point(0, 0);
panelNoteButtonsAndFilter.Name="panelContainerNoteButtonsAndFilter";
panelNoteButtonsAndFilter.Size=new System.Drawing.Size(688, 28);
panelNoteButtonsAndFilter.TabIndex=0;
bottomAreaAppearance.FontData.BoldAsString="True";
bottomAreaAppearance.ForeColor=System.Drawing.Color.White;
chkDisplayBottomTextArea.Appearance=bottomAreaAppearance;
chkDisplayBottomTextArea.Location=new System.Drawing.Point(448, 0);
chkDisplayBottomTextArea.Name="chkDisplayBottomTextArea";
chkDisplayBottomTextArea.TabIndex=5;
chkDisplayBottomTextArea.Text="底部编辑区域/Bottom";
chkDisplayBottomTextArea.UseMnemonics=true;
chkDisplayBottomTextArea.CheckedChanged+=new System.EventHandler(this.OnBottomAreaCheckedChanged);
filterButtonAppearance.BackColor=System.Drawing.SystemColors.Control;
filterButtonAppearance.ForeColorDisabled=System.Drawing.SystemColors.GrayText;
btnTodoFilter.Appearance=filterButtonAppearance;
btnTodoFilter.Location=new System.Drawing.Point(288, 0);
btnTodoFilter.Name="btnClearTodoFilter";
btnTodoFilter.Size=new System.Drawing.Size(64, 23);
btnTodoFilter.TabIndex=3;
btnTodoFilter.Text="清除过滤";
btnTodoFilter.Click+=new System.EventHandler(this.OnTodoFilterClick);
lblTodoFilter.Font=new System.Drawing.Font("Tahoma", 7.471698f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
lblTodoFilter.ForeColor=System.Drawing.Color.White;
lblTodoFilter.Location=new System.Drawing.Point(208, 0);
lblTodoFilter.Name="lblTodoFilter";
lblTodoFilter.Size=new System.Drawing.Size(72, 23);
lblTodoFilter.TabIndex=2;
lblTodoFilter.Text="清除过滤";
lblTodoFilter.TextAlign=System.Drawing.ContentAlignment.MiddleCenter;
cbxCategory.AutoSize=true;
cbxCategory.DropDownStyle=Infragistics.Win.DropDownStyle.DropDown;
cbxCategory.Location=new System.Drawing.Point(56, 0);
cbxCategory.Name="cbxCategory";
cbxCategory.TabIndex=1;
lblCategory.Font=new System.Drawing.Font("Tahoma", 7.471698f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
lblCategory.ForeColor=System.Drawing.Color.White;
lblCategory.Location=new System.Drawing.Point(16, 0);
lblCategory.Name="lblCategory";
lblCategory.Size=new System.Drawing.Size(40, 23);
lblCategory.TabIndex=0;
lblCategory.Text="类别";
lblCategory.TextAlign=System.Drawing.ContentAlignment.MiddleLeft;
showAllButtonAppearance.BackColor=System.Drawing.SystemColors.Control;
showAllButtonAppearance.ForeColorDisabled=System.Drawing.SystemColors.GrayText;
btnShowAllMemberNotes.Appearance=showAllButtonAppearance;
btnShowAllMemberNotes.Location=new System.Drawing.Point(360, 0);
btnShowAllMemberNotes.Name="btnShowAllMemberNotes";
btnShowAllMemberNotes.TabIndex=4;
btnShowAllMemberNotes.Text="显示全体注记";
btnShowAllMemberNotes.Click+=new System.EventHandler(this.OnShowAllClick);
gridNotes.AlphaBlendMode=Infragistics.Win.AlphaBlendMode.Optimized;
gridNotes.Cursor=Cursors.Default;
gridNotes.SetHeadersShown(true);
gridNotes.Dock=DockStyle.Fill;
gridNotes.SetHintText(null);
gridNotes.Location=new System.Drawing.Point(0, 0);
gridNotes.Name="UltraGridNote";
gridNotes.SetCaption(null);
gridNotes.SetAllowSort(true);
gridNotes.SetShowRecordNumbers(true);
gridNotes.SyncWithCurrencyManager=false;
gridNotes.Size=new System.Drawing.Size(688, 272);
gridNotes.TabIndex=0;
gridNotes.Visible=false;
gridNotes.AfterRowActivate+=new System.EventHandler(this.OnGridAfterRowActivate);
gridNotes.InitializeLayout+=new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.OnGridInitializeLayout);
panelTopMain.Controls.Add(gridNotes);
panelTopMain.Dock=DockStyle.Top;
panelTopMain.Location=new System.Drawing.Point(0, 56);
panelTopMain.Name="panelTopMain";
panelTopMain.Size=new System.Drawing.Size(688, 272);
panelTopMain.TabIndex=1;
panelBottomMain.Controls.Add(rtbNote);
panelBottomMain.Dock=DockStyle.Fill;
panelBottomMain.Location=new System.Drawing.Point(0, 331);
panelBottomMain.Name="panelBottomMain";
panelBottomMain.Size=new System.Drawing.Size(688, 69);
panelBottomMain.TabIndex=3;
rtbNote.AutoExpand=true;
rtbNote.AutoScroll=true;
rtbNote.BorderStyle=TXTextControl.BorderStyle.FixedSingle;
rtbNote.Dock=System.Windows.Forms.DockStyle.Fill;
rtbNote.Font=new System.Drawing.Font("Arial Unicode MS", 8.150944f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
rtbNote.Location=new System.Drawing.Point(0, 0);
rtbNote.Name="rtbNoteT2";
rtbNote.Size=new System.Drawing.Size(688, 69);
rtbNote.TabIndex=0;
rtbNote.Leave+=new System.EventHandler(this.OnEditorLeave);
rtbNote.Changed+=new System.EventHandler(this.OnEditorChanged);
spltSpace.BorderStyle=System.Windows.Forms.BorderStyle.Fixed3D;
spltSpace.Dock=System.Windows.Forms.DockStyle.Top;
spltSpace.Location=new System.Drawing.Point(0, 328);
spltSpace.Name="spltSpace";
spltSpace.Size=new System.Drawing.Size(688, 3);
spltSpace.TabIndex=2;
spltSpace.TabStop=false;
spltSpace.SplitterMoved+=new System.Windows.Forms.SplitterEventHandler(this.OnSplitterMoved);
Controls.Add(panelBottomMain);
Controls.Add(spltSpace);
Controls.Add(panelTopMain);
Controls.Add(panelNoteCategoryContainer);
Name="NotesForm";
Size=new System.Drawing.Size(688, 400);
panelNoteCategoryContainer.ResumeLayout(false);
panelTodoEntryArea.ResumeLayout(false);
((System.ComponentModel.ISupportInitialize)(cbxIsTodo)).EndInit();
((System.ComponentModel.ISupportInitialize)(todoFlagDataSource)).EndInit();
panelNoteButtonsAndFilter.ResumeLayout(false);
((System.ComponentModel.ISupportInitialize)(cbxCategory)).EndInit();
((System.ComponentModel.ISupportInitialize)(gridNotes)).EndInit();
panelTopMain.ResumeLayout(false);
panelBottomMain.ResumeLayout(false);
ResumeLayout(false);
}}
