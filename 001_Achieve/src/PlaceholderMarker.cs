using System.Drawing.Design;
using System.ComponentModel.Design;

using System.Xml.Schema;
using System.Xml.Serialization;

/// <summary>
/// Empty marker type with no members.
/// </summary>
public class PlaceholderMarker
{
}
