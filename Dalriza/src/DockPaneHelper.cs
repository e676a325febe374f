/*
 * Static helpers that find the dock pane hosting a given control and then query, show or close it,
 * or that save and restore the whole dock layout as a Base64 string. Each pane method starts with
 * PaneFromControl and returns false when no pane hosts the control.
 */
using System;
using System.Windows.Forms;
using System.IO;

public class DockPaneHelper
{
	/// <summary>
	/// The private constructor means the class is only used through its static members.
	/// </summary>
	private DockPaneHelper()
	{
	}

	public static bool IsPaneVisible(Infragistics.Win.UltraWinDock.UltraDockManager manager, Control control)
	{
		Infragistics.Win.UltraWinDock.DockablePaneBase pane = manager.PaneFromControl(control);
		if (pane != null)
		{
			// A control pane counts as visible only when it is shown and not pinned, so a visible
			// pinned pane returns false.
			if (pane is Infragistics.Win.UltraWinDock.DockableControlPane)
			{
				return pane.IsVisible && !((Infragistics.Win.UltraWinDock.DockableControlPane)pane).Pinned;
			}
			return pane.IsVisible;
		}
		return false;
	}
	
	// Methods
	public static bool ShowPane(Infragistics.Win.UltraWinDock.UltraDockManager manager, Control control, bool activate, bool dock)
	{
		Infragistics.Win.UltraWinDock.DockablePaneBase pane = manager.PaneFromControl(control);
		if (pane != null)
		{
			pane.Show();
			// Re-docking and forcing the caption and close button on applies only to panes whose
			// state is already Docked; panes in any other state keep their settings.
			if (dock && pane.DockedState == Infragistics.Win.UltraWinDock.DockedState.Docked)
			{
				pane.Dock(true);
				pane.Settings.ShowCaption = Infragistics.Win.DefaultableBoolean.True;
				pane.Settings.AllowClose = Infragistics.Win.DefaultableBoolean.True;
			}
			if (activate)
			{
				pane.Activate();
				// Selecting the tab is done only when the parent groups its children as tabs.
				if (pane.Parent != null && pane.Parent.ChildPaneStyle == Infragistics.Win.UltraWinDock.ChildPaneStyle.TabGroup)
				{
					pane.IsSelectedTab = true;
				}
			}
			return true;
		}
		return false;
	}

	public static bool ClosePane(Infragistics.Win.UltraWinDock.UltraDockManager manager, Control control)
	{
		Infragistics.Win.UltraWinDock.DockablePaneBase pane = manager.PaneFromControl(control);
		if (pane != null)
		{
			pane.Close();
			return true;
		}
		return false;
	}

	public static string SaveLayout(Infragistics.Win.UltraWinDock.UltraDockManager manager)
	{
		MemoryStream stream = new MemoryStream();
		manager.SaveAsBinary(stream);
		// MemoryStream.ToArray still returns the written bytes after Close, so closing first loses
		// nothing.
		stream.Close();
		return StringUtil.ToBase64(stream.ToArray());
	}
	
	public static bool LoadLayout(Infragistics.Win.UltraWinDock.UltraDockManager manager, string layout)
	{
		try
		{
			// A null decode result returns false without touching the current layout; any
			// exception while decoding or loading is reported and also yields false.
			byte[] data = StringUtil.FromBase64OrNull(layout);
			if (data != null)
			{
				MemoryStream stream = new MemoryStream(data);
				manager.LoadFromBinary(stream);
				stream.Close();
				return true;
			}
			return false;
		}
		catch (Exception e)
		{
			ModelApplication.Instance.ReportException(e, false);
			return false;
		}
	}
}
