/// <summary>
/// Contract to open a model from a file name and test whether it is tied to a given file.
/// </summary>
public interface IModelFile {
    bool OpenModel(string fileName);
    bool IsAssociatedWithFile(string fileName);
}
