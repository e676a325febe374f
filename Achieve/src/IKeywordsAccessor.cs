/// <summary>
/// A get and set pair for one keywords string, written as methods rather than a property.
/// </summary>
public interface IKeywordsAccessor
{
    string GetKeywords();
    void SetKeywords(string value);
    
}
