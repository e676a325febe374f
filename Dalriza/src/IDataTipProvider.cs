/// <summary>
/// NeedsDataTip and GetDataTipText both take the same point and client.
/// </summary>
public interface IDataTipProvider
{
	bool MatchesDataTipItem(IDataTipProvider item);
	bool NeedsDataTip(System.Drawing.Point point, IControllerClient client);
	string GetDataTipText(System.Drawing.Point point, IControllerClient client);
}
