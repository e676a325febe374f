/// <summary>
/// Error-report action built with a fixed message text plus the given item and layout path.
/// </summary>
public class RecordCommandAction : ReportErrorBase
{
	public RecordCommandAction(INamedItem effNavigationForm, string columnLayoutPath) : 
		base(StringDecryptor.Decrypt("ᒻᓎᓚᓞᓒᓛᓎᓍᒉᒮᓕᓎᓖᓎᓗᓝᒉᒷᓘᓝᒉᒯᓘᓞᓗᓍ"), effNavigationForm, columnLayoutPath)
	{
	}

}
