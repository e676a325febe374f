/// <summary>
/// Two bool callbacks: one for the matches as a whole, and one for each PatternMatchInfo found.
/// </summary>
public interface IFindMatchObserver
{

    bool NotifyFindMatches();

    bool NotifyMatchFound(PatternMatchInfo matchInfo);
}
