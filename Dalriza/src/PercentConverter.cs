/*
 * Converts between basis points, where 10000 equals a fraction of 1, and fractions or percent
 * text.
 */
using System;
using System.Globalization;

public class PercentConverter {

    public static double BasisPointsToFraction(int basisPoints) {
        return basisPoints / 10000d;
    }

    public static int FractionToBasisPoints(double fraction) {
        // Rounds to the nearest basis point; for example, 0.0125 gives 125.
        return (int)Math.Round(fraction * 10000d, 0);
    }

    public static string FormatPercentWhole(int basisPoints) {
        return FormatPercent(basisPoints, 0);
    }

    public static string FormatPercent(int basisPoints, int digits) {
        // Builds the format string from a decrypted prefix and the digit count, and applies it to
        // the fraction, not to the raw basis points.
        return BasisPointsToFraction(basisPoints).ToString(StringDecryptor.Decrypt("ᒹ") + digits.ToString());
    }

    public static int ParsePercent(string text) {
        // Strips the current culture's percent symbol and trims, so "12.5" and "12.5 %" both parse
        // to 0.125, which is 1250 basis points.
        text = text.Replace(CultureInfo.CurrentCulture.NumberFormat.PercentSymbol, string.Empty).Trim();
        try {
            double value = double.Parse(text, NumberStyles.Number);
            value /= 100d;
            return FractionToBasisPoints(value);
        } catch (Exception) {
            // Any parse failure becomes a DataFormatException naming the stripped text.
            throw new DataFormatException(string.Format(StringDecryptor.Decrypt("ᒐᓤᒙᓦᒐᒉᓒᓜᒉᓗᓘᓝᒉᓊᒉᓟᓊᓕᓒᓍᒉᓙᓎᓛᓌᓎᓗᓝᒉᓏᓘᓛᓖᓊᓝ"), text));
        }
    }
}
