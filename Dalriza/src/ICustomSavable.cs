/// <summary>
/// Contract for an object that produces its own saved form as a byte array.
/// </summary>
public interface ICustomSavable
{
    byte[] CustomSave();
}
