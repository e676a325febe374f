/// <summary>
/// Named action group that does nothing when executed.
/// </summary>
public class NamedNoOpAction : CompositeAction
{
	/// <summary>
	/// Only groups actions under a name; Execute does nothing.
	/// </summary>
	public NamedNoOpAction(string name) : base(name)
	{
	}

    public override void Execute()
    {
    }

}
