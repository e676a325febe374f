/// <summary>
/// An object that has an ActiveView
/// </summary>
public interface IViewActivationListener
{
	void ViewActivated(IViewContainer view, IView modelView);
	void ViewDeactivated(IViewContainer view, IView modelView);
	IView ActiveView { get; }
}
