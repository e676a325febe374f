/*
 * Takes a snapshot of a text control selection's formatting and applies it again later. The
 * snapshot is a new Selection object handed out as object, and restoring casts it back and writes
 * the same twelve properties onto a target selection.
 */
using System.Windows.Forms;

public class SelectionStateHelper
{
    /// <summary>
    /// Private constructor: the class only has static members and is never instantiated.
    /// </summary>
    private SelectionStateHelper()
    {
    }

    /// <summary>
    /// Copies the style, list and paragraph formats and nine character attributes; the selection's
    /// text and range are not copied.
    /// </summary>
    public static object CaptureFormatting(TXTextControl.Selection selection)
    {
        TXTextControl.Selection output = new TXTextControl.Selection();
        output.FormattingStyle = selection.FormattingStyle;
        output.ListFormat = selection.ListFormat;
        output.ParagraphFormat = selection.ParagraphFormat;
        output.Baseline = selection.Baseline;
        output.Bold = selection.Bold;
        output.FontName = selection.FontName;
        output.FontSize = selection.FontSize;
        output.ForeColor = selection.ForeColor;
        output.Italic = selection.Italic;
        output.Strikeout = selection.Strikeout;
        output.TextBackColor = selection.TextBackColor;
        output.Underline = selection.Underline;

        return output;
    }

    /// <summary>
    /// The snapshot must be an object returned by CaptureFormatting, since the cast throws on any
    /// other type.
    /// </summary>
    public static void RestoreFormatting(TXTextControl.Selection selection, object serialized)
    {
        TXTextControl.Selection ser = (TXTextControl.Selection)serialized;
        // The style and list and paragraph formats are written before the character attributes, so
        // the character values in the snapshot are the last ones applied.
        selection.FormattingStyle = ser.FormattingStyle;
        selection.ListFormat = ser.ListFormat;
        selection.ParagraphFormat = ser.ParagraphFormat;
        selection.Baseline = ser.Baseline;
        selection.Bold = ser.Bold;
        selection.FontName = ser.FontName;
        selection.FontSize = ser.FontSize;
        selection.ForeColor = ser.ForeColor;
        selection.Italic = ser.Italic;
        selection.Strikeout = ser.Strikeout;
        selection.TextBackColor = ser.TextBackColor;
        selection.Underline = ser.Underline;
    }

}
