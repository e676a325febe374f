/// <summary>
/// The main window's part of ViewFactory: the key under which a command's tool stands in the menus
/// and toolbars.
/// </summary>
public partial class ViewFactory
{
    /// <summary>
    /// A command's tool key is the command's name.
    /// </summary>
    public static string CommandIdString(Dalriza.Achieve.Commands command)
    {
        return command.ToString();
    }
}
