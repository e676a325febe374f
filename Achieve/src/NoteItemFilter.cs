using System;
using Dalriza.Record;
using Dalriza.Model.Persistence;
using Dalriza.Achieve.EFL;

/// <summary>
/// The to-do filter of the notes view, kept in its layout data as "MyToDoFilter" and edited in
/// TodoFilterDialog. The to-do entries pick the notes whose keywords hold any of them; HideDone
/// leaves out notes flagged done. The other values are only kept and edited in the dialog.
/// </summary>
[PersistentClass("{7C2E4A91-3B5D-4F08-9E61-2A4D8B0C5F17}", 1, StoreStructureLayout.Fixed)]
[Serializable]
public class NoteItemFilter
{
    [PersistedField("NamePrompt", 0)]
    private string mstrNamePrompt;
    [PersistedField("PromptForName", 0)]
    private bool mbolPromptForName;
    [PersistedField("EditDescription", 0)]
    private bool mbolEditDescription;
    [PersistedField("LinkedToPrompt", 0)]
    private bool mbolLinkedToPrompt;
    [PersistedField("EditResultArea", 0)]
    private bool mbolEditResultArea;
    [PersistedField("ToDoEntries", 0)]
    private string mstrToDoEntries;
    [PersistedField("HideDone", 0)]
    private bool mbolHideDone;
    [PersistedField("RowLabel", 0)]
    private string mstrRowLabel;
    [PersistedField("ShowContacts", 0)]
    private bool mbolShowContacts;
    [PersistedField("DefaultProjects", 0)]
    private bool mbolDefaultProjects;

    public NoteItemFilter()
    {
    }

    /// <summary>
    /// True when to-do entries are given, that is when the view shows only the matching notes.
    /// </summary>
    public bool IsFiltered()
    {
        return mstrToDoEntries != null && mstrToDoEntries.Trim().Length > 0;
    }

    /// <summary>
    /// Clears the to-do entries, so every note is shown again.
    /// </summary>
    public void ShowAll()
    {
        mstrToDoEntries = string.Empty;
    }

    /// <summary>
    /// The notes whose keywords contain any of the to-do entries, without the done ones when
    /// HideDone is set.
    /// </summary>
    public RecordSelectCriteria CreateSelectCriteria()
    {
        RecordSelectCriteria criteria = new RecordSelectCriteria("MyToDo_NoteItemGroup_ClientCriteria", true);
        RecordSelectCriteria entryCriteria = new RecordSelectCriteria(false);
        int nIndex = 0;
        string item = SearchCriteria.ReadNextToken(mstrToDoEntries, ref nIndex);
        while (item != null)
        {
            entryCriteria.AddFilter("Keywords", RecordFilterOperator.Contains, item);
            item = SearchCriteria.ReadNextToken(mstrToDoEntries, ref nIndex);
        }
        criteria.AddCriteria(entryCriteria);
        if (mbolHideDone)
            criteria.AddFilter("Flag", RecordFilterOperator.NotEqual, (int)NoteFlag.Done);
        return criteria;
    }

    public string NamePrompt
    {
        get { return mstrNamePrompt; }
        set { mstrNamePrompt = value; }
    }

    public bool PromptForName
    {
        get { return mbolPromptForName; }
        set { mbolPromptForName = value; }
    }

    public bool EditDescription
    {
        get { return mbolEditDescription; }
        set { mbolEditDescription = value; }
    }

    public bool LinkedToPrompt
    {
        get { return mbolLinkedToPrompt; }
        set { mbolLinkedToPrompt = value; }
    }

    public bool EditResultArea
    {
        get { return mbolEditResultArea; }
        set { mbolEditResultArea = value; }
    }

    public string ToDoEntries
    {
        get { return mstrToDoEntries; }
        set { mstrToDoEntries = value; }
    }

    public bool HideDone
    {
        get { return mbolHideDone; }
        set { mbolHideDone = value; }
    }

    public string RowLabel
    {
        get { return mstrRowLabel; }
        set { mstrRowLabel = value; }
    }

    public bool ShowContacts
    {
        get { return mbolShowContacts; }
        set { mbolShowContacts = value; }
    }

    public bool DefaultProjects
    {
        get { return mbolDefaultProjects; }
        set { mbolDefaultProjects = value; }
    }
}
