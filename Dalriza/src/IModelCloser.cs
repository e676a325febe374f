/*
 * LastModelFormClosing returns a bool; CloseModel returns nothing.
 */
#region interface IModelCloser

public interface IModelCloser
{
	bool LastModelFormClosing();
	void CloseModel();
}
#endregion IModelCloser
