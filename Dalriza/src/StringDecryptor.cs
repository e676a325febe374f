/// <summary>
/// Returns an interned string built by subtracting one fixed offset from every character code of
/// the input.
/// </summary>
internal static class StringDecryptor
{
    internal static string Decrypt(string encrypted)
    {
        char[] chars = encrypted.ToCharArray();
        char[] source = chars;
        // Walks from the last character to the first; chars and source refer to the same copied
        // array, so each step rewrites it in place.
        for (int remaining = chars.Length; remaining > 0; remaining += -1)
        {
            int index = remaining + -1;
            int sourceIndex = index;
            chars[index] = (char) (source[sourceIndex] - '\x1469');
            chars = source;
        }
        return string.Intern(new string(chars));
    }
}
