/// <summary>
/// A callback with no parameters and no return value.
/// </summary>
public delegate void VoidCallback();
