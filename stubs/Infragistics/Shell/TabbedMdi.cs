// Working replacement, written from this project's callers: the tabbed-MDI manager shows a tab for every MDI
// child of its MdiParent in a tab strip above the MDI client area, keeps the tab of the active child selected,
// and activates the child whose tab is chosen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinTabbedMdi
{
    public enum ViewStyle { Standard, Office2003, Office2007, VisualStudio2005 }

    [Serializable]
    public class MdiTabSettings
    {
        private Infragistics.Win.Appearance activeTabAppearance;
        private Infragistics.Win.Appearance tabAppearance;

        public Infragistics.Win.Appearance ActiveTabAppearance
        {
            get
            {
                if (activeTabAppearance == null)
                    activeTabAppearance = new Infragistics.Win.Appearance();
                return activeTabAppearance;
            }
            set { activeTabAppearance = value; }
        }

        public Infragistics.Win.Appearance TabAppearance
        {
            get
            {
                if (tabAppearance == null)
                    tabAppearance = new Infragistics.Win.Appearance();
                return tabAppearance;
            }
            set { tabAppearance = value; }
        }
    }

    [Serializable]
    public class MdiTabGroupSettings
    {
        private Infragistics.Win.Appearance tabAreaAppearance;

        public Infragistics.Win.Appearance TabAreaAppearance
        {
            get
            {
                if (tabAreaAppearance == null)
                    tabAreaAppearance = new Infragistics.Win.Appearance();
                return tabAreaAppearance;
            }
            set { tabAreaAppearance = value; }
        }
    }

    /// <summary>The tab of one MDI child form.</summary>
    [Serializable]
    public class MdiTab
    {
        [NonSerialized] private Form form;
        [NonSerialized] internal MdiTabGroup tabGroup;
        private string text;

        internal MdiTab(Form form) { this.form = form; }

        public Form Form { get { return form; } }

        public string Text
        {
            get { return text != null ? text : (form == null ? string.Empty : form.Text); }
            set { text = value; if (tabGroup != null) tabGroup.Refresh(); }
        }

        public MdiTabGroup TabGroup { get { return tabGroup; } }

        public bool IsSelected { get { return tabGroup != null && tabGroup.SelectedTab == this; } }

        /// <summary>True while the tab's form is shown (not hidden by the program).</summary>
        public bool IsFormVisible { get { return form != null && !form.IsDisposed && form.Visible; } }

        /// <summary>Selects the tab and activates its form.</summary>
        public void Activate()
        {
            if (tabGroup != null)
                tabGroup.SelectedTab = this;
            if (form != null && !form.IsDisposed)
            {
                if (!form.Visible)
                    form.Show();
                form.Activate();
            }
        }

        public void Close()
        {
            if (form != null && !form.IsDisposed)
                form.Close();
        }

        public override string ToString() { return Text; }
    }

    [Serializable]
    public class MdiTabsCollection : IEnumerable
    {
        private List<MdiTab> list = new List<MdiTab>();

        public int Count { get { return list.Count; } }

        public MdiTab this[int index] { get { return list[index]; } }

        public int IndexOf(MdiTab tab) { return list.IndexOf(tab); }

        public bool Contains(MdiTab tab) { return list.Contains(tab); }

        internal void Add(MdiTab tab) { list.Add(tab); }

        internal void Remove(MdiTab tab) { list.Remove(tab); }

        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }

    /// <summary>A row of tabs: shown as a tab strip docked above the MDI client area.</summary>
    [Serializable]
    public class MdiTabGroup
    {
        private MdiTabsCollection tabs = new MdiTabsCollection();
        [NonSerialized] private MdiTab selectedTab;
        [NonSerialized] internal UltraTabbedMdiManager manager;
        [NonSerialized] internal TabControl strip;
        [NonSerialized] private bool updating;

        public MdiTabsCollection Tabs { get { return tabs; } }

        public bool HasTabs { get { return tabs.Count > 0; } }

        public MdiTab FirstDisplayedTab
        {
            get
            {
                foreach (MdiTab tab in tabs)
                {
                    if (tab.IsFormVisible)
                        return tab;
                }
                return tabs.Count > 0 ? tabs[0] : null;
            }
        }

        public MdiTab SelectedTab
        {
            get { return selectedTab; }
            set
            {
                selectedTab = value;
                if (strip != null && !updating)
                {
                    updating = true;
                    try
                    {
                        int index = value == null ? -1 : tabs.IndexOf(value);
                        if (index >= 0 && index < strip.TabCount)
                            strip.SelectedIndex = index;
                    }
                    finally
                    {
                        updating = false;
                    }
                }
            }
        }

        internal void Attach(Control host)
        {
            if (strip != null)
                return;
            strip = new TabControl();
            strip.Dock = DockStyle.Top;
            strip.Height = Math.Max(strip.ItemSize.Height, strip.Font.Height + 8) + 4;
            strip.TabStop = false;
            strip.SelectedIndexChanged += delegate
            {
                if (updating)
                    return;
                int index = strip.SelectedIndex;
                if (index >= 0 && index < tabs.Count)
                    tabs[index].Activate();
            };
            host.Controls.Add(strip);
            Refresh();
        }

        /// <summary>Makes the tab strip match the tabs: one page per tab, captioned with its form's text.</summary>
        internal void Refresh()
        {
            if (strip == null)
                return;
            updating = true;
            try
            {
                while (strip.TabPages.Count > tabs.Count)
                    strip.TabPages.RemoveAt(strip.TabPages.Count - 1);
                for (int i = 0; i < tabs.Count; i++)
                {
                    string text = tabs[i].Text;
                    if (i < strip.TabPages.Count)
                    {
                        if (strip.TabPages[i].Text != text)
                            strip.TabPages[i].Text = text;
                    }
                    else
                    {
                        strip.TabPages.Add(new TabPage(text));
                    }
                }
                int selected = selectedTab == null ? -1 : tabs.IndexOf(selectedTab);
                if (selected >= 0 && strip.SelectedIndex != selected)
                    strip.SelectedIndex = selected;
                strip.Visible = tabs.Count > 0;
            }
            finally
            {
                updating = false;
            }
        }
    }

    [Serializable]
    public class MdiTabGroupsCollection : IEnumerable
    {
        private List<MdiTabGroup> list = new List<MdiTabGroup>();

        public int Count { get { return list.Count; } }

        public MdiTabGroup this[int index] { get { return list[index]; } }

        public int IndexOf(MdiTabGroup group) { return list.IndexOf(group); }

        internal void Add(MdiTabGroup group) { list.Add(group); }

        internal void Remove(MdiTabGroup group) { list.Remove(group); }

        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }

    /// <summary>Shows the MDI children of its MdiParent as tabs.</summary>
    public class UltraTabbedMdiManager : Component, ISupportInitialize
    {
        private Form mdiParent;
        private MdiTabGroupsCollection tabGroups = new MdiTabGroupsCollection();
        private MdiTabSettings tabSettings = new MdiTabSettings();
        private MdiTabGroupSettings tabGroupSettings = new MdiTabGroupSettings();
        private ViewStyle viewStyle = ViewStyle.Standard;
        private DefaultableBoolean allowNestedTabGroups = DefaultableBoolean.Default;
        private bool allowMaximize;
        private bool enabled = true;
        private int initCount;
        private Dictionary<Form, MdiTab> tabsByForm = new Dictionary<Form, MdiTab>();
        private MdiClient mdiClient;
        private bool syncing;

        public UltraTabbedMdiManager() { }

        public UltraTabbedMdiManager(IContainer container) : this()
        {
            if (container != null)
                container.Add(this);
        }

        public MdiTabGroupsCollection TabGroups { get { return tabGroups; } }

        public bool HasTabGroups { get { return tabGroups.Count > 0; } }

        /// <summary>
        /// These tab and tab-area appearances are never applied in this stub, as the strip is a
        /// plain Windows Forms TabControl; in Infragistics they style the tabs and tab area.
        /// </summary>
        public MdiTabSettings TabSettings { get { return tabSettings; } }

        public MdiTabGroupSettings TabGroupSettings { get { return tabGroupSettings; } }

        /// <summary>
        /// Stored only: the tabs always look like a standard TabControl here, unlike Infragistics,
        /// which draws them in the chosen view style.
        /// </summary>
        public ViewStyle ViewStyle { get { return viewStyle; } set { viewStyle = value; } }

        /// <summary>
        /// Stored but ignored in this stub, which only ever keeps one tab group; Infragistics lets
        /// tabs be split into further groups.
        /// </summary>
        public DefaultableBoolean AllowNestedTabGroups { get { return allowNestedTabGroups; } set { allowNestedTabGroups = value; } }

        public bool AllowMaximize { get { return allowMaximize; } set { allowMaximize = value; } }

        /// <summary>
        /// Setting this to false changes nothing in this stub; in Infragistics a disabled manager
        /// stops showing the children as tabs and leaves ordinary MDI windows.
        /// </summary>
        public bool Enabled { get { return enabled; } set { enabled = value; } }

        /// <summary>The MDI container whose children get tabs.</summary>
        public Form MdiParent
        {
            get { return mdiParent; }
            set
            {
                if (mdiParent == value)
                    return;
                if (mdiParent != null)
                {
                    mdiParent.MdiChildActivate -= OnMdiChildActivate;
                    mdiParent.ControlAdded -= OnParentControlAdded;
                    if (mdiClient != null)
                        mdiClient.ControlAdded -= OnParentControlAdded;
                    mdiClient = null;
                }
                mdiParent = value;
                if (mdiParent != null)
                {
                    mdiParent.MdiChildActivate += OnMdiChildActivate;
                    mdiParent.ControlAdded += OnParentControlAdded;
                    HookMdiClient();
                    foreach (MdiTabGroup group in tabGroups)
                        group.Attach(mdiParent);
                    SyncTabs();
                }
            }
        }

        /// <summary>The tab of the active MDI child, or null.</summary>
        public MdiTab ActiveTab
        {
            get
            {
                if (mdiParent == null)
                    return null;
                return TabFromForm(mdiParent.ActiveMdiChild);
            }
        }

        /// <summary>The tab of the form, or null when the form is no tabbed MDI child.</summary>
        public MdiTab TabFromForm(Form form)
        {
            if (form == null)
                return null;
            MdiTab tab;
            if (!tabsByForm.TryGetValue(form, out tab) && mdiParent != null && form.MdiParent == mdiParent && !form.IsDisposed)
            {
                SyncTabs();
                tabsByForm.TryGetValue(form, out tab);
            }
            return tab;
        }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0)
                initCount--;
            SyncTabs();
        }

        /// <summary>MDI children are added to the parent's MdiClient; its additions are watched too.</summary>
        private void HookMdiClient()
        {
            if (mdiClient != null || mdiParent == null)
                return;
            foreach (Control control in mdiParent.Controls)
            {
                if (control is MdiClient)
                {
                    mdiClient = (MdiClient)control;
                    mdiClient.ControlAdded += OnParentControlAdded;
                    break;
                }
            }
        }

        private void OnParentControlAdded(object sender, ControlEventArgs e)
        {
            HookMdiClient();
            SyncTabs();
        }

        private void OnMdiChildActivate(object sender, EventArgs e)
        {
            SyncTabs();
            MdiTab tab = ActiveTab;
            if (tab != null && tab.TabGroup != null)
            {
                tab.TabGroup.SelectedTab = tab;
                tab.TabGroup.Refresh();
            }
        }

        /// <summary>Adds tabs for new MDI children, drops those of closed ones, and refreshes the captions.</summary>
        private void SyncTabs()
        {
            if (mdiParent == null || initCount > 0 || syncing)
                return;
            syncing = true;
            try
            {
                foreach (Form child in mdiParent.MdiChildren)
                {
                    if (!tabsByForm.ContainsKey(child))
                        AddTab(child);
                }
                foreach (MdiTabGroup group in tabGroups)
                    group.Refresh();
            }
            finally
            {
                syncing = false;
            }
        }

        private MdiTab AddTab(Form form)
        {
            if (tabGroups.Count == 0)
            {
                MdiTabGroup group = new MdiTabGroup();
                group.manager = this;
                tabGroups.Add(group);
                if (mdiParent != null)
                    group.Attach(mdiParent);
            }
            // Every tab joins the first group, as this stub never creates a second one;
            // Infragistics can spread tabs over several groups, each with its own tab strip.
            MdiTabGroup target = tabGroups[0];
            MdiTab tab = new MdiTab(form);
            tab.tabGroup = target;
            target.Tabs.Add(tab);
            tabsByForm[form] = tab;
            form.TextChanged += delegate { target.Refresh(); };
            form.VisibleChanged += delegate { target.Refresh(); };
            form.FormClosed += delegate { RemoveTab(tab); };
            form.Disposed += delegate { RemoveTab(tab); };
            if (form.WindowState != FormWindowState.Maximized && form.Visible)
                form.WindowState = FormWindowState.Maximized;
            else if (!form.Visible)
                form.Shown += delegate { if (form.WindowState != FormWindowState.Maximized) form.WindowState = FormWindowState.Maximized; };
            target.Refresh();
            return tab;
        }

        private void RemoveTab(MdiTab tab)
        {
            if (tab.Form == null || !tabsByForm.ContainsKey(tab.Form))
                return;
            tabsByForm.Remove(tab.Form);
            MdiTabGroup group = tab.TabGroup;
            if (group != null)
            {
                if (group.SelectedTab == tab)
                    group.SelectedTab = null;
                group.Tabs.Remove(tab);
                tab.tabGroup = null;
                group.Refresh();
            }
        }
    }
}

namespace Infragistics.Win.UltraWinTabbedMdi.Serialization
{
    /// <summary>Carries an appearance in a saved tabbed-MDI layout.</summary>
    [Serializable]
    public class AppearanceHolder
    {
        private Infragistics.Win.Appearance appearance;

        public AppearanceHolder() { }

        public AppearanceHolder(Infragistics.Win.Appearance appearance) { this.appearance = appearance; }

        public Infragistics.Win.Appearance Appearance { get { return appearance; } set { appearance = value; } }
    }
}
