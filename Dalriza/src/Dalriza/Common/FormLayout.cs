using System;
using System.Drawing;
using System.Windows.Forms;
using Dalriza.Model;

namespace Dalriza.Common
{
  /// <summary>
  /// A form's saved layout: its bounds and window state in the normal state, and a preference
  /// set the form fills with the layout of its children. It is kept in the preferences.
  /// </summary>
  [PersistentClass("{6B0A2F4E-91C3-4D57-8E2B-3F5C7A1D9E60}", 0, Dalriza.Model.Persistence.StoreStructureLayout.Fixed)]
  [Serializable]
  public class FormLayout
  {
    /// <summary>
    /// The preference the find window's layout is kept under.
    /// </summary>
    public const string KEY_DEFAULT_FIND_LAYOUT = "FormLayouts/Find";

    [PersistedField("Id", 0)]
    private string mId;
    [PersistedField("Bounds", 0)]
    private Rectangle mBounds;
    [PersistedField("WindowState", 0)]
    private int mWindowState;
    [PersistedField("SaveSize", 0)]
    private bool mSaveSize;
    [PersistedField("SaveLocation", 0)]
    private bool mSaveLocation;
    [Persisted]
    [PersistedField("ChildLayoutData", 0)]
    private Preferences mChildLayoutData = new Preferences();

    protected FormLayout()
    {
    }

    /// <summary>
    /// The layout the form has now. Without saveBounds only the window state is kept; saveSize and
    /// saveLocation say which part of the bounds RestoreLayout gives back.
    /// </summary>
    public FormLayout(object id, Form form, bool saveBounds, bool saveSize, bool saveLocation)
    {
      mId = id != null ? id.ToString() : null;
      mSaveSize = saveBounds && saveSize;
      mSaveLocation = saveBounds && saveLocation;
      mBounds = form.WindowState == FormWindowState.Normal ? form.Bounds : form.RestoreBounds;
      mWindowState = (int)(form.WindowState == FormWindowState.Minimized ? FormWindowState.Normal : form.WindowState);
    }

    public string Id
    {
      get { return mId; }
    }

    public Preferences ChildLayoutData
    {
      get { return mChildLayoutData; }
    }

    public bool HasChildLayoutData
    {
      get { return mChildLayoutData != null; }
    }

    /// <summary>
    /// Gives the form its saved size, location and window state; a location off every screen is
    /// not restored.
    /// </summary>
    public void RestoreLayout(Form form)
    {
      if (mSaveSize)
      {
        form.Size = mBounds.Size;
      }
      if (mSaveLocation && Screen.FromRectangle(mBounds).WorkingArea.IntersectsWith(mBounds))
      {
        form.StartPosition = FormStartPosition.Manual;
        form.Location = mBounds.Location;
      }
      form.WindowState = (FormWindowState)mWindowState;
    }
  }
}
