/// <summary>
/// Returns the cursor for a point within the given controller client.
/// </summary>
public interface ICursorProvider
{
	System.Windows.Forms.Cursor GetCursor(System.Drawing.Point point, IControllerClient client);
}
