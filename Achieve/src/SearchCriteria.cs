/*
 * Holds a persisted set of search settings and turns them into a nested RecordSelectCriteria tree.
 * The settings are a free-text search string with choices of which text fields it targets, plus
 * whitespace-separated lists of locations, folders, keywords, categories and types, each with its
 * own all/any flag. Lists and search text are split into tokens by ReadNextToken, which honours
 * backslash escapes and double-quoted runs with help from ReadQuotedText. BuildCriteria turns one
 * list into StartsWith filters on one field, and CreateSelectCriteria combines those with per-word
 * Contains filters for the search text. SetQuickSearch and ClearFilters reset fields in bulk, and
 * IsFiltered reports whether CreateSelectCriteria would add any sub-criterion.
 */
using System;
using System.Windows.Forms;
using Dalriza.Record;
using Dalriza.Model.Persistence;

[PersistentClass("{0AA75BAB-2BFA-4d4a-A7CD-6ED9012A134B}", 1, StoreStructureLayout.Fixed)]
[Serializable]
public class SearchCriteria
{
    /// <summary>
    /// MatchAll, SearchTitle, SearchDescription and SearchForAll start true, and the other flags
    /// start false. The text lists start null, which HasItems treats the same as empty.
    /// </summary>
    [PersistedField("MatchAll", 0)]
    private bool mbolMatchAll = true;

    [PersistedField("SearchFor", 0)]
    private string mstrSearchFor;
    [PersistedField("SearchOtherTextFields", 0)]
    private bool mbolSearchOtherTextFields;
    [PersistedField("SearchTitle", 0)]
    private bool mbolSearchTitle = true;
    [PersistedField("SearchDescription", 0)]
    private bool mbolSearchDescription = true;
    [PersistedField("SearchForAll", 0)]
    private bool mbolSearchForAll = true;

    [PersistedField("Locations", 0)]
    private string mstrLocations;
    [PersistedField("LocationsMatchAll", 0)]
    private bool mbolLocationsMatchAll;

    [PersistedField("Folders", 0)]
    private string mstrFolders;
    [PersistedField("FoldersMatchAll", 0)]
    private bool mbolFoldersMatchAll;

    [PersistedField("Keywords", 0)]
    private string mstrKeywords;
    [PersistedField("KeywordsMatchAll", 0)]
    private bool mbolKeywordsMatchAll;

    [PersistedField("Categories", 0)]
    private string mstrCategories;
    [PersistedField("CategoriesMatchAll", 0)]
    private bool mbolCategoriesMatchAll;

    [PersistedField("Types", 0)]
    private string mstrTypes;
    [PersistedField("TypesMatchAll", 0)]
    private bool mbolTypesMatchAll;

    public SearchCriteria()
    {
    }

    /// <summary>
    /// Creates one criterion joined by bolMatchAll and adds a StartsWith filter on strField for
    /// each token of strItemList, so "work home" on Location gives two filters, one for "work" and
    /// one for "home". A whitespace-only list yields a criterion with no filters, and a null list
    /// throws, because ReadNextToken reads its Length.
    /// </summary>
    public static RecordSelectCriteria BuildCriteria(
        string strField, string strItemList, bool bolMatchAll)
    {
        RecordSelectCriteria recordSelectCriteria = new RecordSelectCriteria(bolMatchAll);
        int nIndex = 0;
        // nIndex carries the read position from one call to the next, and the loop ends when
        // ReadNextToken returns null at the end of the list.
        string item = ReadNextToken(strItemList, ref nIndex);
        while (item != null)
        {
            recordSelectCriteria.AddFilter(strField,
                RecordFilterOperator.StartsWith, item);
            item = ReadNextToken(strItemList, ref nIndex);
        }
        return recordSelectCriteria;
    }

    /// <summary>
    /// Reads one token starting at nIndex and leaves nIndex just past it. A token ends at
    /// whitespace or at the end of the string; a backslash takes the next character literally, and
    /// a quote pulls in text up to the closing quote, whitespace included. For the input a\ b "c
    /// d"e, successive calls return "a b", then "c d", then "e", then null.
    /// </summary>
    public static string ReadNextToken(string strItemList, ref int nIndex)
    {
        System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();

        // skip leading whitespace
        while (nIndex < strItemList.Length && Char.IsWhiteSpace(strItemList, nIndex))
            ++nIndex;

        if (nIndex < strItemList.Length)
        {
            // loop until item found
            do
            {
                char ch = strItemList[nIndex++];
                // The whitespace that ends a token is consumed here, so the next call starts right
                // after it.
                if (Char.IsWhiteSpace(ch))
                    break;
                else if (ch == '\\')
                {
                    // add next character to string
                    if (nIndex < strItemList.Length)
                    {
                        // A backslash at the very end of the string is dropped and adds nothing to
                        // the token.
                        stringBuilder.Append(strItemList[nIndex]);
                        ++nIndex;
                    }
                }
                else if (ch == '"')
                {
                    // collect quoted sub-string as part of this item
                    ReadQuotedText(strItemList, ref nIndex, stringBuilder);
                    // The token ends right after the closing quote, so text directly following it,
                    // like the e in "c d"e, starts the next token. Text collected before the quote
                    // stays in front, so ab"c d" gives "abc d".
                    break;
                }
                else
                {
                    stringBuilder.Append(ch);
                }
            } while (nIndex < strItemList.Length);
        }
        else
        {
            // Null marks the end of the list. A token that collected nothing, such as a bare pair
            // of quotes, comes back as an empty string instead and still counts as a token.
            return null;
        }

        return stringBuilder.ToString();
    }

    /// <summary>
    /// Empties the lists and search text but keeps every flag, so a later search reuses the
    /// previous all/any and field choices. Afterwards IsFiltered returns false.
    /// </summary>
    public void ClearFilters()
    {
        mstrCategories = string.Empty;
        mstrFolders = string.Empty;
        mstrKeywords = string.Empty;
        mstrLocations = string.Empty;
        mstrSearchFor = string.Empty;
        mstrTypes = string.Empty;
    }

    /// <summary>
    /// The same string is used both as a keyword list, where every word must match a keyword by
    /// prefix, and as search text, where every word must appear in Title or Description. MatchAll
    /// is false, so a record passes if either holds. Other lists are left untouched and, when
    /// filled, count as further alternatives.
    /// </summary>
    public void SetQuickSearch(string strFind)
    {
        mstrKeywords = strFind;
        mbolKeywordsMatchAll = true;

        mstrSearchFor = strFind;
        mbolSearchForAll = true;
        mbolSearchOtherTextFields = false;
        mbolSearchTitle = true;
        mbolSearchDescription = true;
        mbolMatchAll = false;
    }

    /// <summary>
    /// True when any text list or the search text holds something to filter on.
    /// </summary>
    public bool IsFiltered()
    {
        return HasItems(mstrSearchFor) || HasItems(mstrLocations) || HasItems(mstrFolders)
            || HasItems(mstrKeywords) || HasItems(mstrCategories) || HasItems(mstrTypes);
    }

    /// <summary>
    /// The filter of the file items: each filled list gives one criterion (built by BuildCriteria
    /// on its field), and the search text one more, where every word (or any, without
    /// SearchForAll) must be contained in one of the chosen text fields. MatchAll decides whether
    /// all of these criteria or any one must hold.
    /// </summary>
    public RecordSelectCriteria CreateSelectCriteria()
    {
        // The outer criterion joins its sub-criteria by MatchAll. If nothing is filled, it is
        // returned with no sub-criteria added.
        RecordSelectCriteria criteria = new RecordSelectCriteria(StringDecoder.Decode("ᒯᓒᓕᓎᒲᓝᓎᓖᒯᓒᓕᓝᓎᓛᒼᓎᓕᓎᓌᓝᒬᓛᓒᓝᓎᓛᓒᓊ"), mbolMatchAll);
        if (HasItems(mstrSearchFor))
        {
            // With SearchForAll true, "red car" needs both words present, each in some chosen
            // field; with it false, one word is enough.
            RecordSelectCriteria textCriteria = new RecordSelectCriteria(mbolSearchForAll);
            int nIndex = 0;
            string item = ReadNextToken(mstrSearchFor, ref nIndex);
            while (item != null)
            {
                // A word may stand in any of the chosen fields.
                RecordSelectCriteria wordCriteria = new RecordSelectCriteria(false);
                // If all three field flags are false, the word's criterion is still added to
                // textCriteria, with no filters in it.
                if (mbolSearchTitle)
                    wordCriteria.AddFilter("Title", RecordFilterOperator.Contains, item);
                if (mbolSearchDescription)
                    wordCriteria.AddFilter("Description", RecordFilterOperator.Contains, item);
                if (mbolSearchOtherTextFields)
                {
                    wordCriteria.AddFilter("Location", RecordFilterOperator.Contains, item);
                    wordCriteria.AddFilter("Folder", RecordFilterOperator.Contains, item);
                    wordCriteria.AddFilter("Keywords", RecordFilterOperator.Contains, item);
                    wordCriteria.AddFilter("Categories", RecordFilterOperator.Contains, item);
                    wordCriteria.AddFilter("Type", RecordFilterOperator.Contains, item);
                }
                textCriteria.AddCriteria(wordCriteria);
                item = ReadNextToken(mstrSearchFor, ref nIndex);
            }
            criteria.AddCriteria(textCriteria);
        }
        // The search words are tested with Contains, while each list below is matched with
        // StartsWith through BuildCriteria.
        if (HasItems(mstrLocations))
            criteria.AddCriteria(BuildCriteria("Location", mstrLocations, mbolLocationsMatchAll));
        if (HasItems(mstrFolders))
            criteria.AddCriteria(BuildCriteria("Folder", mstrFolders, mbolFoldersMatchAll));
        if (HasItems(mstrKeywords))
            criteria.AddCriteria(BuildCriteria("Keywords", mstrKeywords, mbolKeywordsMatchAll));
        if (HasItems(mstrCategories))
            criteria.AddCriteria(BuildCriteria("Categories", mstrCategories, mbolCategoriesMatchAll));
        if (HasItems(mstrTypes))
            criteria.AddCriteria(BuildCriteria("Type", mstrTypes, mbolTypesMatchAll));
        return criteria;
    }

    /// <summary>
    /// Null, empty and whitespace-only strings count as no items, which matches the cases where
    /// ReadNextToken returns null on its first call.
    /// </summary>
    private static bool HasItems(string strItemList)
    {
        return strItemList != null && strItemList.Trim().Length > 0;
    }

    /// <summary>
    /// Appends characters after an opening quote up to the closing quote, which is consumed but not
    /// appended. A backslash works as in ReadNextToken, so \" puts a quote inside. Without a
    /// closing quote, everything to the end of the string is taken and nIndex ends at the string's
    /// length.
    /// </summary>
    protected static void ReadQuotedText(
        string strItemList, ref int nIndex, System.Text.StringBuilder stringBuilder)
    {
        while (nIndex < strItemList.Length)
        {
            char ch = strItemList[nIndex++];
            if (ch == '\\')
            {
                // add next character to string
                if (nIndex < strItemList.Length)
                {
                    stringBuilder.Append(strItemList[nIndex]);
                    ++nIndex;
                }
            }
            else if (ch == '"')
            {
                // end of quoted sub-string
                return;
            }
            else
            {
                stringBuilder.Append(ch);
            }
        }
    }

    #region Property Implementations

    /// <summary>
    /// These accessors do no checking, and nothing is cached, so any change takes effect at the
    /// next CreateSelectCriteria call.
    /// </summary>
    public bool MatchAll
    {
        get { return mbolMatchAll; }
        set { mbolMatchAll = value; }
    }

    public string SearchFor
    {
        get { return mstrSearchFor; }
        set { mstrSearchFor = value; }
    }

    public bool SearchTitle
    {
        get { return mbolSearchTitle; }
        set { mbolSearchTitle = value; }
    }

    public bool SearchDescription
    {
        get { return mbolSearchDescription; }
        set { mbolSearchDescription = value; }
    }

    public bool SearchOtherTextFields
    {
        get { return mbolSearchOtherTextFields; }
        set { mbolSearchOtherTextFields = value; }
    }

    public bool SearchForAll
    {
        get { return mbolSearchForAll; }
        set { mbolSearchForAll = value; }
    }

    public string Locations
    {
        get { return mstrLocations; }
        set { mstrLocations = value; }
    }

    public bool LocationsMatchAll
    {
        get { return mbolLocationsMatchAll; }
        set { mbolLocationsMatchAll = value; }
    }

    public string Folders
    {
        get { return mstrFolders; }
        set { mstrFolders = value; }
    }

    public bool FoldersMatchAll
    {
        get { return mbolFoldersMatchAll; }
        set { mbolFoldersMatchAll = value; }
    }

    public string Keywords
    {
        get { return mstrKeywords; }
        set { mstrKeywords = value; }
    }

    public bool KeywordsMatchAll
    {
        get { return mbolKeywordsMatchAll; }
        set { mbolKeywordsMatchAll = value; }
    }

    public string Categories
    {
        get { return mstrCategories; }
        set { mstrCategories = value; }
    }

    public bool CategoriesMatchAll
    {
        get { return mbolCategoriesMatchAll; }
        set { mbolCategoriesMatchAll = value; }
    }

    public string Types
    {
        get { return mstrTypes; }
        set { mstrTypes = value; }
    }

    public bool TypesMatchAll
    {
        get { return mbolTypesMatchAll; }
        set { mbolTypesMatchAll = value; }
    }

    #endregion
}
