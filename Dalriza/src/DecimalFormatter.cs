/*
 * Formats a double with at most a given number of decimals, dropping the fraction when it rounds
 * to zero. It also compares doubles within a tolerance.
 */
using System;
using System.Text;

public class DecimalFormatter {

    /// <summary>
    /// Indexed by digit count, 0 to 5. Index 0 is never used for formatting, because rounding to 0
    /// digits leaves no fraction.
    /// </summary>
    private static string[] fractionFormats = new string[] {
        StringDecryptor.Decrypt(""),
        StringDecryptor.Decrypt("ᒗᒌ"),
        StringDecryptor.Decrypt("ᒗᒌᒌ"),
        StringDecryptor.Decrypt("ᒗᒌᒌᒌ"),
        StringDecryptor.Decrypt("ᒗᒌᒌᒌᒌ"),
        StringDecryptor.Decrypt("ᒗᒌᒌᒌᒌᒌ")
    };

    public static string FormatFraction(double value, int digits) {
        if (digits < 0 || digits > 5) {
            // A digit count outside 0 to 5 falls back to a standard format string: a decrypted
            // prefix followed by the count.
            return value.ToString(StringDecryptor.Decrypt("ᓏ") + digits.ToString());
        }
        value = Math.Round(value, digits);
        int whole = (int)value;
        value -= whole;
        StringBuilder builder = new StringBuilder();
        // The int part of -0.25 is 0, which loses the sign, so a minus is written before "0" by
        // hand. The fraction is then formatted from its absolute value.
        builder.Append(whole == 0 && value < 0 ? "-" + whole.ToString() : whole.ToString());
        if (value > double.Epsilon || value < -double.Epsilon) {
            builder.Append(Math.Abs(value).ToString(fractionFormats[digits]));
        }
        return builder.ToString();
    }

    public static bool IsWithin(double first, double second, double tolerance) {
        // Inclusive: a difference equal to the tolerance still counts as within.
        return Math.Abs(first - second) <= tolerance;
    }
}
