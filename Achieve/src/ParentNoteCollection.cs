/*
 * A note list that also leaves out the note whose id equals DocumentModel.ExcludedItemId.
 */
using Dalriza.Record;

public class ParentNoteCollection : NoteList
{
  #region Constructors

  public ParentNoteCollection(ProjectDataSet database, RecordSelectCriteria rsc) : base(database, rsc)
  {
    // The base constructor has already loaded the rows, so Refresh must run to apply this extra
    // criterion.
    RecordSelectCriteria rsc2 = new RecordSelectCriteria(StringDecoder.Decode("ᓈᓈᒷᓘᓝᓎᒲᓝᓎᓖᒬᓘᓕᓕᓎᓌᓝᓒᓘᓗᒱᓒᓍᓎᒵᓒᓏᓎᒹᓕᓊᓗᓈᓈ"), true);
    rsc2.AddRecordIdFilter(StringDecoder.Decode("ᒷᓘᓝᓎᒲᓝᓎᓖᒲᓍ"), RecordFilterOperator.NotEqual, DocumentModel.ExcludedItemId);
    this.AddSelectCriteria(rsc2);
    Refresh();
  }

  #endregion Constructors
}
