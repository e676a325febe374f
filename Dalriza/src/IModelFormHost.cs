using System.Collections;

#region interface IModelFormHost

/// <summary>
/// A model observes the forms which have been added.
/// </summary>
public interface IModelFormHost
{
	/// <summary>
	/// Receives the full list of forms each time that list changes.
	/// </summary>
	void ModelFormListChanged(ArrayList FormList);
	IModel GetModel();
}
#endregion
