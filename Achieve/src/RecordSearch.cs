/*
 * Collects regular-expression matches from field values passed in by a caller, and reports
 * progress to an optional observer. Each FindMatches call turns every match into a
 * PatternMatchInfo that carries the field's path and target data, and appends it to Matches. The
 * observer's answers are stored in ContinueSearch for the caller to check. The Search flags are
 * also held for the caller and are not read here.
 */
using System.Collections;
using System.Text.RegularExpressions;
using Dalriza.Record;

public class RecordSearch : SearchContext
{
    private IFindMatchObserver mObserver;
	private Regex mRegex;
    private ArrayList mMatches = new ArrayList();

    private bool mSearchTextFields;
    private bool mSearchDateFields;
    private bool mSearchNoteFields;
    private bool mSearchCompleted;
    private bool mSearchPast;
    private bool mSearchQuickFields;
    private bool mSearchSubrecords;

	private bool mContinueSearch = true;
		
	public RecordSearch(Regex pRegex, IFindMatchObserver pObserver)
	{
        mRegex = pRegex;
        mObserver = pObserver;
	}

	/// <summary>
	/// The observer is notified before the null check, so it hears about every field, including
	/// null ones, and with no pattern nothing is recorded. The eight arguments fill the match's
	/// Input, Prefix, Suffix, Tag, Key, Data, Context and Extra in order. Each NotifyMatchFound
	/// answer overwrites ContinueSearch, so the last answer wins, and every match in the value is
	/// still added.
	/// </summary>
	public void FindMatches(string pValue, string pPathText, string pAreaManualPath, string pAreaObjectivePath, string pRecordPath, object pTarget, object pTargetField, object pClick)
	{
        if (mObserver != null)
            ContinueSearch = mObserver.NotifyFindMatches();

        if (pValue == null)
			return;

		if (mRegex != null)
		{
            MatchCollection _mcol = mRegex.Matches(pValue);
            foreach (Match _mtch in _mcol)
            {
                PatternMatchInfo _sr = new PatternMatchInfo(mRegex, _mtch);
                _sr.Input = pValue;
                _sr.Prefix = pPathText;
                _sr.Suffix = pAreaManualPath;
                _sr.Tag = pAreaObjectivePath;
                _sr.Key = pRecordPath;
                _sr.Data = pTarget;
                _sr.Context = pTargetField;
                _sr.Extra = pClick;

                if (mObserver != null)
                    ContinueSearch = mObserver.NotifyMatchFound(_sr);

                mMatches.Add(_sr);
            }
		}
			
	}

	public Regex Regex
	{
		get {return mRegex;}
	}

	public void SetPattern(Regex pRegex)
	{
		mRegex = pRegex;
	}

    public ArrayList Matches
    {
        get {return mMatches;}
    }

    /// <summary>
    /// Replaces the list reference itself, so later matches are added to the caller's list.
    /// </summary>
    public void SetMatches(ArrayList pMatches)
    {
        mMatches = pMatches;
    }

    public bool SearchQuickFields
    {
        set{mSearchQuickFields = value;}
        get {return mSearchQuickFields;}
    }

    public bool SearchSubrecords
    {
        set{mSearchSubrecords = value;}
        get {return mSearchSubrecords;}
    }

    public bool SearchTextFields
    {
        set { mSearchTextFields = value;}
        get { return mSearchTextFields;}
    }

    public bool SearchDateFields
    {
        set { mSearchDateFields = value;}
        get { return mSearchDateFields;}
    }

    public bool SearchNoteFields
    {
        set { mSearchNoteFields = value;}
        get { return mSearchNoteFields;}
    }

    public bool SearchCompleted
    {
        set{mSearchCompleted = value;}
        get {return mSearchCompleted;}
    }

    public bool SearchPast
    {
        set{mSearchPast = value;}
        get {return mSearchPast;}
    }
	
	public bool ContinueSearch
	{
		get { return mContinueSearch;}
		set { mContinueSearch = value;}
	}
}
