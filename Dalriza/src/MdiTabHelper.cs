/*
 * Static helpers for a form driven by an Infragistics tabbed MDI manager. They restore a saved tab
 * layout from a binary stream and tell whether a view's tab is selected or its form visible. They
 * also move activation to the next or previous tab across tab groups. The visibility checks walk
 * view containers up to the hosting Form and ask its DocumentMainForm's manager for that form's
 * tab, answering true whenever a link is missing. Activation searches the active tab's group
 * first, then the adjacent group, then wraps to the first or last group.
 */
using System;

using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

using System.Reflection;
using Infragistics.Shared.Serialization;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabbedMdi;

/// <summary>
/// Helper methods for dealing with tabs and tabbed mdi forms.
/// </summary>
public class MdiTabHelper
{
  private MdiTabHelper()
  {
  }

  #region Serialization Helpers
  
  /// <summary>
  /// Version agnostic serialization of tabs that covers the case where we are maintaining multiple versions of tab layouts that are not always compatible with one another.
  /// </summary>
  /// <param name="manager">The tab to be loaded with tab information.</param>
  /// <param name="stream">Tab information</param>
  public static void LoadLayout(UltraTabbedMdiManager manager, Stream stream)
  {
    ObjectStreamer objectStreamer = null;
    // Simple assembly style resolves types by assembly name without version, and type lookup is
    // handed to TabbedMdiSerializationBinder.
    BinaryFormatter formatter = new BinaryFormatter();
    formatter.AssemblyFormat = System.Runtime.Serialization.Formatters.FormatterAssemblyStyle.Simple;
    formatter.Binder = new TabbedMdiSerializationBinder();
    try
    {
      // If the stream does not hold an ObjectStreamer, the cast yields null and null is passed on.
      objectStreamer = formatter.Deserialize(stream) as ObjectStreamer;
      
      Type type = manager.GetType();
      // Three non-public instance methods of the manager are looked up by name, ignoring case; any
      // that is not found is skipped.
      MethodInfo destroyMethod = type.GetMethod(StringDecryptor.Decrypt("ᒼᓞᓜᓙᓎᓗᓍᒵᓊᓢᓘᓞᓝ"), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
      MethodInfo setUltraControlMethod = type.GetMethod(StringDecryptor.Decrypt("ᒻᓎᓜᓞᓖᓎᒵᓊᓢᓘᓞᓝ"), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
      MethodInfo setObjectStreamer = type.GetMethod(StringDecryptor.Decrypt("ᒵᓘᓊᓍᒱᓎᓕᓙᓎᓛ"), BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.IgnoreCase);
      try
      {
        // Layout stays suspended while the first two calls run. The finally block resumes it and
        // makes the third call with true even when an earlier call throws.
        if (manager.MdiParent != null) manager.MdiParent.SuspendLayout();
        if (destroyMethod != null)
          destroyMethod.Invoke(manager, new object[] {});
        if (setObjectStreamer != null)
          setObjectStreamer.Invoke(manager, new object[] {objectStreamer});
      } 
      finally 
      {
        if (manager.MdiParent != null) manager.MdiParent.ResumeLayout(false);
        if (setUltraControlMethod != null)
          setUltraControlMethod.Invoke(manager, new object[] {true});
      }
    } catch (Exception)
    {
    }
  }

  #endregion

  #region Hidden Form Tab Helpers
  
  /// <summary>
  /// A view without a container is always visible; otherwise its container's tab decides.
  /// </summary>
  public static bool IsViewItemVisible(IView vc)
  {
    return vc.ViewContainer == null || MdiTabHelper.IsTabSelected(vc.ViewContainer);
  }

  /// <summary>
  /// Return false when the tab of the containing form is not selected.
  /// </summary>
  public static bool IsTabSelected(IViewContainer vc)
  {
    // Climb parent containers until one whose Control is a Form, so views nested in panels reach
    // their hosting MDI child.
    while (vc != null && !(vc.Control is System.Windows.Forms.Form))
      vc = vc.ParentViewContainer;

    if (vc != null && vc.Control != null) 
    {
      System.Windows.Forms.Form form = vc.Control as System.Windows.Forms.Form;
      
      if (form != null) 
      {
        // Only forms under a DocumentMainForm with a tabbed manager are checked; anything else
        // falls through to true.
        DocumentMainForm baseForm = form.TopLevelControl as DocumentMainForm;
        if (baseForm != null && baseForm.TabbedMdiManager != null) 
        {
          MdiTab tab = baseForm.TabbedMdiManager.TabFromForm(form);
          if (tab != null) 
            return tab.IsSelected;
        }  
      }
    }

    // Unresolved cases count as selected, so the view is treated as visible.
    return true;
  }

  /// <summary>
  /// Return false when the form of the containing tab is not visible.
  /// </summary>
  public static bool IsTabFormVisible(IViewContainer vc)
  {
    while (vc != null && !(vc.Control is System.Windows.Forms.Form))
      vc = vc.ParentViewContainer;

    if (vc != null && vc.Control != null) 
    {
      System.Windows.Forms.Form form = vc.Control as System.Windows.Forms.Form;
      
      if (form != null) 
      {
        DocumentMainForm baseForm = form.TopLevelControl as DocumentMainForm;
        if (baseForm != null && baseForm.TabbedMdiManager != null) 
        {
          MdiTab tab = baseForm.TabbedMdiManager.TabFromForm(form);
          if (tab != null) 
            return tab.IsFormVisible;
        }  
      }
    }

    return true;
  }
      
  #endregion

  #region Toggling Between Tabs Helpers

  /// <summary>
  /// Activates the next visible tab.
  /// </summary>
  public static void ActivateNextTab(UltraTabbedMdiManager manager)
  {
    if (manager != null)
    {

      bool foundTab = false;
      MdiTab activeTab = manager.ActiveTab;
      // idxTabGroup stays -1 when no tab is active, so the next-group step below looks at
      // TabGroups[0].
      int idxTabGroup = -1;
      
      if (activeTab != null)
      {
        MdiTabGroup tabGroup = activeTab.TabGroup;
        if (tabGroup != null)
        {
          idxTabGroup = manager.TabGroups.IndexOf(tabGroup);
          int cTabs = tabGroup.Tabs.Count;
          // Example: an active tab at index 1 of 4 starts the scan at index 2, skipping tabs whose
          // form is hidden.
          int i = tabGroup.Tabs.IndexOf(activeTab) + 1;

          // Find the first visible tab to the right
          while (i < cTabs)
          {
            MdiTab tab = tabGroup.Tabs[i];

            if (tab.IsFormVisible)
            {
              tabGroup.SelectedTab = tab;
              tab.Activate();
              foundTab = true;
              break;
            }
            i++;
                        
          }
        }
      }
      // Tab group to the right
      if (!foundTab)
      {
        // The neighbouring group uses FirstDisplayedTab without checking IsFormVisible, unlike the
        // scan within the group.
        int cTabGroups = manager.TabGroups.Count;
        if (idxTabGroup + 1 < cTabGroups)
        {
          MdiTabGroup tabGroup = manager.TabGroups[idxTabGroup + 1];
          if (tabGroup != null && tabGroup.HasTabs)
          {
            MdiTab tab = tabGroup.FirstDisplayedTab;
            if (tab != null)
            {
              tabGroup.SelectedTab = tab;
              tab.Activate();
              foundTab = true;
            }
          }
        }
      }

      // Tab group in the beginning
      if (!foundTab && manager.HasTabGroups)
      {
        // Wraps around to the first group; with a single group this is the active tab's own group.
        MdiTabGroup tabGroup = manager.TabGroups[0];
        if (tabGroup.HasTabs)
        {
           MdiTab tab = tabGroup.FirstDisplayedTab;
           if (tab != null)
           {
             tabGroup.SelectedTab = tab;
             tab.Activate();
             foundTab = true;
           }
        }
      }
    }
  }

  /// <summary>
  /// Activates the previous visible tab.
  /// </summary>
  public static void ActivatePreviousTab(UltraTabbedMdiManager manager)
  {
    if (manager != null) 
    {
      bool foundTab = false;
      MdiTab activeTab = manager.ActiveTab;
      int idxTabGroup = -1;
      
      if (activeTab != null)
      {
        MdiTabGroup tabGroup = activeTab.TabGroup;
        if (tabGroup != null)
        {
          idxTabGroup = manager.TabGroups.IndexOf(tabGroup);
          int i = tabGroup.Tabs.IndexOf(activeTab) - 1;

          // Find the first visible tab to the left
          while (i >= 0)
          {
            MdiTab tab = tabGroup.Tabs[i];

            if (tab.IsFormVisible)
            {
              tabGroup.SelectedTab = tab;
              tab.Activate();
              foundTab = true;
              break;
            }
            i--;
                        
          }
        }
      }
      // Tab group to the left
      if (!foundTab)
      {
        // With no active tab, idxTabGroup is -1 and this step is skipped, so the wrap below picks
        // the last group.
        if (idxTabGroup - 1 >= 0)
        {
          MdiTabGroup tabGroup = manager.TabGroups[idxTabGroup - 1];
          if (tabGroup != null && tabGroup.HasTabs)
          {
            // Scan backward from the last tab for a visible form; when i drops to -1 the group has
            // none and nothing is activated.
            int i = tabGroup.Tabs.Count - 1;
            MdiTab tab = tabGroup.Tabs[tabGroup.Tabs.Count-1];

            while (i >= 0 && !tab.IsFormVisible)
            {
              i--;
              if (i >= 0)
                tab = tabGroup.Tabs[i];
            }
            if (tab != null && i >= 0)
            {
              tabGroup.SelectedTab = tab;
              tab.Activate();
              foundTab = true;
            }
          }
        }
      }

      // Tab group at the end
      if (!foundTab && manager.HasTabGroups)
      {
        // Wraps to the last group, using the same backward scan for a visible form.
        MdiTabGroup tabGroup = manager.TabGroups[manager.TabGroups.Count-1];
        if (tabGroup.HasTabs)
        {
          int i = tabGroup.Tabs.Count - 1;
          MdiTab tab = tabGroup.Tabs[i];
          while (i >= 0 && !tab.IsFormVisible)
          {
            i--;
            if (i >= 0)
              tab = tabGroup.Tabs[i];
          }
          if (tab != null && i >= 0)
          {
            tabGroup.SelectedTab = tab;
            tab.Activate();
            foundTab = true;
          }
        }
      }
    }
  }

  #endregion
}
