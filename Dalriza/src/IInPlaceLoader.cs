/// <summary>
/// Contract that loads a file with flags and returns the new object through an out parameter, with
/// a bool result.
/// </summary>
public interface IInPlaceLoader {
    bool PerformInPlaceLoad(string fileName, int flags, out object newObj);
}
