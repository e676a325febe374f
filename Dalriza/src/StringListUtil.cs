/*
 * Handles comma-separated lists. The lists are split, trimmed, sorted and stripped of blanks, then
 * joined again with a fixed decrypted separator. AppInfo's list separator is mapped to and from
 * that same fixed separator. Sets are kept as Hashtables keyed by item. JoinList sorts before
 * joining, so every result built through it is in sorted order.
 */
using System;
using System.Collections;
using System.Text;
using System.Text.RegularExpressions;

public class StringListUtil {

    /// <summary>
    /// Null or blank input comes back trimmed without being rebuilt. For " b, a,,b " the parts sort
    /// to "", "a", "b", "b". The blank part and the repeated "b" are dropped, leaving a and b
    /// joined by the separator.
    /// </summary>
    public static string NormalizeCommaList(string list) {
        if (list == null) {
            return list;
        }
        list = list.Trim();
        if (list.Length == 0) {
            return list;
        }
        StringBuilder builder = new StringBuilder();
        string[] parts = list.Split(new char[] { ',' });
        for (int i = 0; i < parts.Length; i++) {
            parts[i] = parts[i].Trim();
        }
        if (parts.Length > 1) {
            // Sorting puts duplicates next to each other, so comparing with the previous item is
            // enough to remove them.
            Array.Sort<string>(parts);
            string previous = null;
            bool appended = false;
            foreach (string part in parts) {
                if (!StringUtil.IsBlank(part)) {
                    if (previous == null || !part.Equals(previous)) {
                        previous = part;
                        appended = true;
                        builder.Append(part);
                        builder.Append(StringDecryptor.Decrypt("ᒕᒉ"));
                    }
                }
            }
            if (appended) {
                // Drops the separator left after the last item, taking it to be two characters
                // long.
                builder.Remove(builder.Length - 2, 2);
            }
        } else if (parts.Length == 1 && !StringUtil.IsBlank(parts[0])) {
            builder.Append(parts[0]);
        }
        return builder.ToString();
    }

    public static string JoinList(ArrayList items) {
        // Sorts the caller's list in place. Items that are null or empty are skipped, but
        // duplicates and whitespace-only items are kept.
        items.Sort();
        StringBuilder builder = new StringBuilder();
        if (items.Count > 1) {
            bool appended = false;
            foreach (string item in items) {
                if (item != null && item.Length > 0) {
                    appended = true;
                    builder.Append(item);
                    builder.Append(StringDecryptor.Decrypt("ᒕᒉ"));
                }
            }
            if (appended) {
                builder.Remove(builder.Length - 2, 2);
            }
        } else if (items.Count == 1 && ((string)items[0]).Length > 0) {
            builder.Append(items[0]);
        }
        return builder.ToString();
    }

    public static void SplitInto(string list, ArrayList items) {
        // The target is cleared first, so it ends up empty when the list is null or blank.
        items.Clear();
        if (list == null) {
            return;
        }
        list = list.Trim();
        if (list.Length == 0) {
            return;
        }
        string[] parts = list.Split(new char[] { ',' });
        for (int i = 0; i < parts.Length; i++) {
            parts[i] = parts[i].Trim();
        }
        if (parts.Length > 1) {
            Array.Sort<string>(parts);
        }
        foreach (string part in parts) {
            if (!StringUtil.IsBlank(part)) {
                // Blank parts are left out and duplicates are kept; the items are sorted whenever
                // there were two or more parts.
                items.Add(part);
            }
        }
    }

    public static void AddSplitToSet(Hashtable set, string list) {
        if (!StringUtil.IsBlank(list)) {
            ArrayList items = new ArrayList();
            SplitInto(list, items);
            foreach (string item in items) {
                // Items already present are skipped, so Hashtable.Add never meets a duplicate key;
                // every value stored is true.
                if (!set.ContainsKey(item)) {
                    set.Add(item, true);
                }
            }
        }
    }

    public static string FilterByKeys(ArrayList baseItems, ArrayList candidates, Hashtable keys) {
        // Copies baseItems so the caller's list is left alone, then appends the candidates found
        // among the keys. JoinList then sorts the combined list, without removing duplicates.
        ArrayList result = new ArrayList(baseItems);
        foreach (string candidate in candidates) {
            if (keys.ContainsKey(candidate)) {
                result.Add(candidate);
            }
        }
        return JoinList(result);
    }

    public static string EncodeSeparator(string text, string separator) {
        if (StringUtil.IsBlank(text)) {
            return text;
        }
        if (separator == null) {
            // A null separator means the separator set in AppInfo.
            separator = AppInfo.GetListSeparator();
        }
        // When the two separators are the same, no replacement is needed. Encode and Decode are
        // inverses as long as the text does not already contain the target separator.
        if (separator == StringDecryptor.Decrypt("ᒕ")) {
            return text;
        }
        return text.Replace(separator, StringDecryptor.Decrypt("ᒕ"));
    }

    public static string DecodeSeparator(string text, string separator) {
        if (StringUtil.IsBlank(text)) {
            return text;
        }
        if (separator == null) {
            separator = AppInfo.GetListSeparator();
        }
        if (separator == StringDecryptor.Decrypt("ᒕ")) {
            return text;
        }
        return text.Replace(StringDecryptor.Decrypt("ᒕ"), separator);
    }

    public static bool ContainsMatch(ArrayList items, string value, Regex pattern, bool ignoreCase) {
        foreach (string item in items) {
            // With a pattern, value and ignoreCase play no part; without one, the item must equal
            // value, case-insensitively when ignoreCase is set.
            if (pattern != null) {
                if (pattern.IsMatch(item)) {
                    return true;
                }
            } else if (string.Compare(item, value, ignoreCase) == 0) {
                return true;
            }
        }
        return false;
    }

    public static string ReplaceMatches(ArrayList items, string value, Regex pattern, string replacement, bool ignoreCase) {
        bool hasReplacement = !StringUtil.IsBlank(replacement);
        ArrayList result = new ArrayList();
        string replaced;
        foreach (string item in items) {
            if (pattern != null) {
                if (pattern.IsMatch(item)) {
                    // A regex match is replaced within the item. When the whole item is replaced
                    // by nothing, its blank result is dropped from the list.
                    replaced = pattern.Replace(item, replacement);
                    if (!StringUtil.IsBlank(replaced)) {
                        result.Add(replaced);
                    }
                } else {
                    result.Add(item);
                }
            } else if (string.Compare(item, value, ignoreCase) == 0) {
                // An exact match is swapped for the replacement, or dropped when the replacement
                // is blank. The result is then sorted and joined by JoinList.
                if (hasReplacement) {
                    result.Add(replacement);
                }
            } else {
                result.Add(item);
            }
        }
        return JoinList(result);
    }
}
