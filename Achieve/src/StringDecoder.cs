/// <summary>
/// Turns stored character strings back into text by undoing a fixed per-character shift.
/// </summary>
internal static class StringDecoder
{
    internal static string Decode(string toDecode)
    {
        char[] toDecodeChars = toDecode.ToCharArray();
        //Shift every character back by the fixed offset, last to first
        for (int i = toDecodeChars.Length - 1; i >= 0; --i)
        {
            // Subtracts 5225 from each code unit, so code 5226 becomes 1. In the default unchecked
            // context, smaller codes wrap modulo 65536.
            toDecodeChars[i] = (char)(toDecodeChars[i] - 5225);
        }

        // Interning makes equal results share one instance. Empty input returns the empty string.
        return string.Intern(new string(toDecodeChars));
    }
}
