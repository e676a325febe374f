using System.Drawing;

/// <summary>
/// Resolves the colour names the label records store (Color.Name) back to colours. Only the
/// system's named colours resolve; any other name gives the caller's default.
/// </summary>
public class NamedColorTable
{
	private static NamedColorTable colors = new NamedColorTable();

	public static NamedColorTable Colors
	{
		get { return colors; }
	}

	public Color GetNamedColorByName(string name, Color defaultColor)
	{
		if (name == null || name.Length == 0)
		{
			return defaultColor;
		}
		Color color = Color.FromName(name);
		return color.IsKnownColor ? color : defaultColor;
	}
}
