/// <summary>
/// A Model contains global state for a collection of WindowForms that
/// are synchronized against that model.
/// </summary>
public interface IDocumentModel: IModel
{
	event System.EventHandler DocumentNameChanged;

	/// <summary>
	/// Used to update the view of this model. An end-user UI may show this in a
	/// window.
	/// </summary>
	string DocumentName { get; }

	/// <summary>
	/// Tells the default model apart from models opened by the user.
	/// </summary>
	bool IsDefaultModel { get; }

	Dalriza.Common.FormLayout GetFormLayout(object token);
	/// <summary>
	/// Refresh every form attached to this model.
	/// </summary>
	void UpdateAllViews();
}
