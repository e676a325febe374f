using System;
using System.IO;

public class PersistenceException : ApplicationException
{
    private bool includeHexDump;

    public PersistenceException()
    {
    }

    public PersistenceException(string message)
        : base(message)
    {
    }

    public PersistenceException(string message, Exception innerException)
        : base(message, innerException)
    {
    }

    public static PersistenceException WithStreamContext(PersistenceException inner, Stream stream)
    {
        PersistenceException result;
        try
        {
            // Find out the current position in the stream
            var position = stream.Position;

            // Find out the length of the stream
            var length = stream.Length;

            // For position 1200 this gives rewind 500, start 700 and end at most 1250; for
            // position 200 it gives start 0 and end at most 550. The window is capped by the
            // stream length.
            var rewind = Math.Min(position, 500L);
            var start = Math.Max(0L, position - 500L);
            var end = Math.Min(length, start + 500L + 50L);

            // Rewind to 500 bytes before the current position or 0, whichever is larger
            stream.Seek(-rewind, SeekOrigin.Current);

            var buffer = new byte[551];
            Array.Clear(buffer, 0, buffer.Length);

            // At most 550 bytes are read, so they fit in the 551-byte buffer, and any bytes past
            // what was read stay zero. The stream is left at its new position, not the original
            // one.
            stream.Read(buffer, 0, (int)(end - start));

            var message = string.Format(
                StringDecryptor.Decrypt("ᒹᓘᓜᓒᓝᓒᓘᓗᒣᒉᓤᒙᓦᒕᒉᒵᓎᓗᓐᓝᓑᒣᒉᓤᒚᓦᒕᒉᒼᓝᓊᓛᓝᒸᓏᓏᓜᓎᓝᒣᒉᓤᒛᓦᒕᒉᒮᓗᓍᒸᓏᓏᓜᓎᓝᒣᒉᓤᒜᓦᒕᒉᒼᓝᓛᓎᓊᓖᒣᒉᓤᒝᓦ"),
                position, length, start, end,
                StringUtil.ToBase64(buffer));

            // Create an exception with the original exception as the InnerException argument
            result = new PersistenceException(message, inner);
        }
        catch
        {
            // If capturing the context fails for any reason, the original exception is returned
            // unchanged, so callers still get an exception to throw.
            result = inner;
        }
        return result;
    }

    public static PersistenceException WithStreamContext(PersistenceException inner, MemoryStream stream)
    {
        PersistenceException result;
        try
        {
            // Find out the current position in the memory stream
            var position = stream.Position;

            // Find out the length of the memory stream
            var length = stream.Length;

            var rewind = Math.Min(position, 500L);
            var start = Math.Max(0L, position - 500L);
            var end = Math.Min(length, start + 500L + 50L);

            // Rewind to 500 bytes before the current position or 0, whichever is larger
            stream.Seek(-rewind, SeekOrigin.Current);

            var buffer = new byte[551];
            Array.Clear(buffer, 0, buffer.Length);

            stream.Read(buffer, 0, (int)(end - start));

            var message = string.Format(
                StringDecryptor.Decrypt("ᒹᓘᓜᓒᓝᓒᓘᓗᒣᒉᓤᒙᓦᒕᒉᒵᓎᓗᓐᓝᓑᒣᒉᓤᒚᓦᒕᒉᒼᓝᓊᓛᓝᒸᓏᓏᓜᓎᓝᒣᒉᓤᒛᓦᒕᒉᒮᓗᓍᒸᓏᓏᓜᓎᓝᒣᒉᓤᒜᓦᒕᒉᒼᓝᓛᓎᓊᓖᒣᒉᓤᒝᓦ"),
                position, length, start, end,
                StringUtil.ToBase64(buffer));

            // Create an exception with the original exception as the InnerException argument
            result = new PersistenceException(message, inner);
        }
        catch
        {
            result = inner;
        }
        return result;
    }

    public bool IncludeHexDump
    {
        get { return includeHexDump; }
        set { includeHexDump = value; }
    }
}
