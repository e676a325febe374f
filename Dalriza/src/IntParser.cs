/// <summary>
/// Parses an int, giving the default whenever int.Parse throws, including on null.
/// </summary>
public class IntParser {

    public static int ParseIntOrDefault(string text, int defaultValue) {
        try {
            return int.Parse(text);
        } catch {
            return defaultValue;
        }
    }
}
