using System;
using System.Collections;
using System.Windows.Forms;

/// <summary>
/// Back and Forward (View > Navigate): the main window remembers the view windows the user went
/// to, each with the navigation memento of its view when the view keeps one.
/// </summary>
public partial class AchieveMainForm
{
    /// <summary>
    /// One place visited: the view window, its container id and, once left, its view's memento.
    /// </summary>
    private class NavigationPlace
    {
        public Form Window;
        public object ContainerId;
        public object Memento;
    }

    private ArrayList backPlaces = new ArrayList();
    private ArrayList forwardPlaces = new ArrayList();
    private NavigationPlace currentPlace;
    private bool navigating;

    /// <summary>
    /// A view window the user goes to becomes the current place; the one left goes on the back
    /// list and the forward list is dropped.
    /// </summary>
    protected override void OnMdiChildActivate(EventArgs e)
    {
        base.OnMdiChildActivate(e);
        IContainerLayout container = ActiveMdiChild as IContainerLayout;
        if (navigating || container == null || container.ModelViewContainerId == null)
            return;
        if (currentPlace != null && currentPlace.Window == ActiveMdiChild)
            return;
        if (currentPlace != null)
            LeavePlace(backPlaces);
        forwardPlaces.Clear();
        currentPlace = new NavigationPlace();
        currentPlace.Window = ActiveMdiChild;
        currentPlace.ContainerId = container.ModelViewContainerId;
    }

    /// <summary>
    /// Goes to the last place of the back list (backward) or of the forward list; the current place
    /// goes on the other list. False when there is no place to go to.
    /// </summary>
    public bool NavigateView(bool backward)
    {
        ArrayList from = backward ? backPlaces : forwardPlaces;
        if (from.Count == 0)
            return false;
        NavigationPlace place = (NavigationPlace)from[from.Count - 1];
        from.RemoveAt(from.Count - 1);
        if (currentPlace != null)
            LeavePlace(backward ? forwardPlaces : backPlaces);
        navigating = true;
        try
        {
            place.Window = DisplayViewContainer(place.ContainerId);
            INavigationMemento view = GetNavigationView(place.Window);
            if (view != null && place.Memento != null)
                view.NavigateToViewMemento(place.Memento);
        }
        finally
        {
            navigating = false;
        }
        currentPlace = place;
        return place.Window != null;
    }

    private void LeavePlace(ArrayList places)
    {
        INavigationMemento view = GetNavigationView(currentPlace.Window);
        currentPlace.Memento = view != null ? view.GetViewNavigationMemento() : null;
        places.Add(currentPlace);
    }

    private static INavigationMemento GetNavigationView(Form window)
    {
        ViewContainerForm container = window as ViewContainerForm;
        if (container == null || container.IsDisposed)
            return null;
        return container.ChildView;
    }
}
