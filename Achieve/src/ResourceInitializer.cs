/// <summary>
/// Fills in a resource that a resource list has just made (ResourceCollection.Initializer).
/// </summary>
public interface ResourceInitializer
{
	void InitializeResourceRecord(Resource resource);
}
