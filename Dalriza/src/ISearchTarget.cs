/*
 * Contract for a search target. It receives up to five strings and three extra arguments, and
 * exposes flags that choose which field kinds and record sets are searched and whether searching
 * continues.
 */
using System.Windows.Forms;

public interface ISearchTarget
{
    void FindMatches(string value1, string value2, string value3, string value4, string value5, object arg1, object arg2, object arg3);

    bool SearchQuickFields { get; }

    bool SearchTextFields { get; }

    bool SearchDateFields { get; }

    bool SearchNoteFields { get; }

    bool SearchCompleted { get; }

    bool SearchPast { get; }

    bool SearchSubrecords { get; }

    bool ContinueSearch {get;}
}
