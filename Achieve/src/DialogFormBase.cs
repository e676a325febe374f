using System;
using System.Windows.Forms;
using Dalriza.Common;

/// <summary>
/// Base of the small edit dialogs. A dialog names the preference key its layout is kept under
/// (FormLayoutPrefPath); the layout is kept in the application's preferences as a FormLayout,
/// given back when the dialog opens and stored again when it closes.
/// </summary>
public class DialogFormBase : Form
{
	public DialogFormBase()
	{
	}

	/// <summary>
	/// The preference key of the dialog's layout; null keeps no layout.
	/// </summary>
	protected virtual string FormLayoutPrefPath
	{
		get { return null; }
	}

	private static Dalriza.Model.Preferences LayoutPreferences
	{
		get
		{
			ModelApplication application = ModelApplication.Instance;
			return application != null ? application.Preferences : null;
		}
	}

	protected override void OnLoad(EventArgs e)
	{
		base.OnLoad(e);
		Dalriza.Model.Preferences preferences = LayoutPreferences;
		string path = FormLayoutPrefPath;
		if (preferences != null && path != null && preferences.HasProperty(path))
		{
			FormLayout layout = preferences.GetProperty(path) as FormLayout;
			if (layout != null)
				layout.RestoreLayout(this);
		}
	}

	protected override void OnClosed(EventArgs e)
	{
		Dalriza.Model.Preferences preferences = LayoutPreferences;
		string path = FormLayoutPrefPath;
		if (preferences != null && path != null)
		{
			bool sizable = FormBorderStyle == FormBorderStyle.Sizable || FormBorderStyle == FormBorderStyle.SizableToolWindow;
			preferences.SetProperty(path, new FormLayout(path, this, true, sizable, true));
		}
		base.OnClosed(e);
	}
}
