/// <summary>
/// An object that can reload custom data from a byte[].
/// </summary>
public interface ICustomLoadable
{
	/// <summary>
	/// Restore state from the bytes produced when the object was saved.
	/// </summary>
	void CustomLoad(byte[] customData);
}
