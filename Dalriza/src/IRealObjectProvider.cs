/// <summary>
/// Contract returning the underlying real object.
/// </summary>
public interface IRealObjectProvider
{
    object GetRealObject();
}
