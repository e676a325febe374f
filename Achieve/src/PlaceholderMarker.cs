using System.Drawing.Design;
using System.ComponentModel.Design;

using System.Xml.Schema;
using System.Xml.Serialization;

/// <summary>
/// Starts the program: the object store's types and the commands, then the application on DocumentModel documents shown in
/// AchieveMainForm windows.
/// </summary>
public class PlaceholderMarker
{
    public static void Run(string[] args)
    {
        TypeRegistry.RegisterAssembly(typeof(PlaceholderMarker).Assembly, null);
        AchieveApplication.InitializeEngine();
        new AchieveApplication().Run(args, typeof(DocumentModel), typeof(AchieveMainForm));
    }
}
