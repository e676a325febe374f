/*
 * String helpers used across the program. They cover null-character cleanup, line-ending
 * normalisation, CSV-style quoting, counting, blank checks, word-boundary search for cursor moves,
 * Base64 and currency conversion. Several rely on AppInfo.LineSeparator. Parse failures are raised
 * as DataFormatException.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

public class StringUtil {

    /// <summary>
    /// Text holding either character needs quoting in QuoteIfNeeded.
    /// </summary>
    private static char[] quoteChars = new char[] { ',', '"' };

    public static string TrimNullChars(string text) {
        int index = text.IndexOf('\0');
        if (index >= 0) {
            int length = text.Length;
            // A single null at the very end is cut off, so "ab\0" gives "ab" and "\0" alone gives
            // empty. A null anywhere earlier turns every null into a space, so "a\0b" gives "a b".
            if (index == length - 1) {
                if (length > 1) {
                    return text.Substring(0, text.Length - 1);
                }
                return string.Empty;
            }
            return text.Replace('\0', ' ');
        }
        return text;
    }

    public static string NormalizeNewlines(string text) {
        // Converts only text that has '\n' but not the line separator yet, so text that already
        // contains the separator is left exactly as it is.
        if (text.IndexOf('\n') >= 0 && text.IndexOf(AppInfo.LineSeparator) < 0) {
            return text.Replace(StringDecryptor.Decrypt("ᑳ"), AppInfo.LineSeparator);
        }
        return text;
    }

    public static string QuoteIfNeeded(string text) {
        if (text.IndexOfAny(quoteChars) >= 0) {
            // Each occurrence of the decrypted character is doubled first, then the whole text is
            // wrapped through the decrypted format.
            return string.Format(StringDecryptor.Decrypt("ᒋᓤᒙᓦᒋ"), text.Replace(StringDecryptor.Decrypt("ᒋ"), StringDecryptor.Decrypt("ᒋᒋ")));
        }
        return text;
    }

    public static int CountOccurrences(string pattern, string text) {
        if (pattern == null || text == null) {
            return 0;
        }
        int count = 0;
        int index = text.IndexOf(pattern);
        int patternLength = pattern.Length;
        int textLength = text.Length;
        // An empty pattern gives 0, which avoids an endless loop at the same index.
        if (patternLength == 0) {
            return 0;
        }
        while (index >= 0 && index + patternLength <= textLength) {
            count++;
            // The search resumes after the whole match, so matches never overlap: "aa" occurs
            // twice in "aaaa".
            index = text.IndexOf(pattern, index + patternLength);
        }
        return count;
    }

    public static bool IsNullOrEmpty(string text) {
        return text == null || text.Length == 0;
    }

    /// <summary>
    /// True for null, empty, or text made only of whitespace.
    /// </summary>
    public static bool IsBlank(string text) {
        if (IsNullOrEmpty(text)) {
            return true;
        }
        foreach (char c in text) {
            if (!char.IsWhiteSpace(c)) {
                return false;
            }
        }
        return true;
    }

    public static string MakeIndent(int level, int width) {
        // A negative product makes the string constructor throw ArgumentOutOfRangeException.
        return new string(' ', level * width);
    }

    public static string JoinWithSeparator(string text, string addition, bool newLine) {
        if (newLine) {
            // The line separator is added only between non-empty text that does not already end
            // with it and the addition.
            if (text.EndsWith(AppInfo.LineSeparator) || text.Length == 0) {
                return text + addition;
            }
            return text + AppInfo.LineSeparator + addition;
        }
        return text + addition;
    }

    public static string LocalizedKeyName(Keys key) {
        string name = Infragistics.Win.Utilities.GetLocalizedKeyString(key);
        // Swaps two decrypted substrings, using the third as a temporary placeholder. Replacing
        // them directly would turn both into the same text. The swap happens only when both are
        // present.
        if (name.IndexOf(StringDecryptor.Decrypt("ᒪᓕᓝ")) >= 0 && name.IndexOf(StringDecryptor.Decrypt("ᒬᓝᓛᓕ")) >= 0) {
            StringBuilder builder = new StringBuilder(name);
            builder.Replace(StringDecryptor.Decrypt("ᒪᓕᓝ"), StringDecryptor.Decrypt("ᒩᒩᒩ"));
            builder.Replace(StringDecryptor.Decrypt("ᒬᓝᓛᓕ"), StringDecryptor.Decrypt("ᒪᓕᓝ"));
            builder.Replace(StringDecryptor.Decrypt("ᒩᒩᒩ"), StringDecryptor.Decrypt("ᒬᓝᓛᓕ"));
            return builder.ToString();
        }
        return name;
    }

    public static byte[] FromBase64OrNull(string text) {
        try {
            return Convert.FromBase64String(text);
        } catch (Exception) {
            // Any decode failure, including null input, becomes a null result instead of an
            // exception.
            return null;
        }
    }

    public static byte[] FromBase64(string text) {
        return Convert.FromBase64String(text);
    }

    public static string ToBase64(byte[] data) {
        return Convert.ToBase64String(data);
    }

    public static bool IsWordChar(string text, int index) {
        // Letters, digits and underscore count as word characters.
        return char.IsLetterOrDigit(text, index) || text[index] == '_';
    }

    /// <summary>
    /// Moves from position to the next word boundary, backward or forward; empty text or a position
    /// already at the start or end is returned unchanged.
    /// </summary>
    public static int FindWordBoundary(string text, int position, bool backward) {
        int index = position;
        int length = text.Length;
        if (length == 0) {
            return position;
        }
        if (backward) {
            if (position == 0) {
                return position;
            }
            index = position - 1;
            bool inWord = IsWordChar(text, index);
            for (; index >= 0; index--) {
                if (IsWordChar(text, index) != inWord) {
                    // Leaving a word backward also skips the whitespace before it. In "foo bar",
                    // from 7 this returns 3, the index of the space.
                    if (inWord) {
                        while (index >= 0 && char.IsWhiteSpace(text, index)) {
                            index--;
                        }
                    }
                    index++;
                    return index;
                }
            }
            return 0;
        }
        if (position >= length) {
            return position;
        }
        bool startsInWord = IsWordChar(text, index);
        for (; index < length; index++) {
            if (IsWordChar(text, index) != startsInWord) {
                // Leaving a word forward also skips the whitespace after it. In "foo bar", from 0
                // this returns 4, the start of "bar".
                if (startsInWord) {
                    while (index < length && char.IsWhiteSpace(text, index)) {
                        index++;
                    }
                }
                return index;
            }
        }
        return length;
    }

    public static string FormatCurrency(decimal value) {
        return value.ToString(StringDecryptor.Decrypt("ᒬ"));
    }

    public static decimal ParseCurrency(string text) {
        try {
            // Parses with currency styles under the current culture; any failure becomes a
            // DataFormatException naming the text.
            return decimal.Parse(text, NumberStyles.Currency);
        } catch (Exception) {
            throw new DataFormatException(string.Format(StringDecryptor.Decrypt("ᒐᓤᒙᓦᒐᒉᓒᓜᒉᓗᓘᓝᒉᓊᒉᓟᓊᓕᓒᓍᒉᓌᓞᓛᓛᓎᓗᓌᓢᒉᓏᓘᓛᓖᓊᓝ"), text));
        }
    }
}
