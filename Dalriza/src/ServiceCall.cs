/*
 * Packs a message with its id, source and context, cuts each to a fixed length, and submits it
 * through the service in AppInfo under a timeout. It also derives a numeric checksum from an id
 * and a text length.
 */
using System.Web.Services.Protocols;

public class ServiceCall {

    public static long ComputeChecksum(int id, string text) {
        long length = text.Length;
        // The % binds to id * length only. For id 2 and a text of length 3: 2 + 135 + 345 + 6 =
        // 488.
        return id + length * 45L + 345L + id * length % 256L;
    }

    public static string InvokeWithTimeout(int id, string source, string context, string message, long value, int timeout) {
        if (message == null) {
            message = string.Empty;
        }
        if (message.Length > 10000) {
            message = message.Substring(0, 10000);
        }
        if (context != null && context.Length > 100) {
            context = context.Substring(0, 100);
        }
        if (source.Length > 100) {
            source = source.Substring(0, 100);
        }
        ((WebClientProtocol)AppInfo.Service).Timeout = timeout;
        long session = AppInfo.GetSessionId();
        // The token mixes the session id with the call id, and the key is derived from both before
        // Submit.
        long token = session * 100000L - id;
        long key = AppInfo.ComputeKey(id, token);
        return AppInfo.Submit(id, source, context, message, value, token, key);
    }
}
