// Working replacement, written from this project's callers: the dock manager keeps each pane's control docked
// on its side of the host (in a WindowDockingArea holding a DockableWindow per pane), hides it on Close (raising
// PaneHidden), shows and activates it again, and saves and loads which panes are shown and their sizes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinDock
{
    public enum DockedLocation { Floating, DockedLeft, DockedRight, DockedTop, DockedBottom }

    public enum DockedState { Docked, Floating }

    public enum ChildPaneStyle { HorizontalSplit, VerticalSplit, TabGroup, SlidingGroup }

    public delegate void PaneHiddenEventHandler(object sender, PaneHiddenEventArgs e);

    public class PaneHiddenEventArgs : EventArgs
    {
        private DockableControlPane pane;
        public PaneHiddenEventArgs(DockableControlPane pane) { this.pane = pane; }
        public DockableControlPane Pane { get { return pane; } }
    }

    /// <summary>
    /// The flags and caption appearance are stored but never read in this stub: no caption bar or
    /// close button is drawn and nothing can float, whereas in Infragistics these settings govern
    /// the pane's caption, its close button and whether it may be floated.
    /// </summary>
    public class PaneSettings
    {
        private DefaultableBoolean showCaption = DefaultableBoolean.Default;
        private DefaultableBoolean allowClose = DefaultableBoolean.Default;
        private DefaultableBoolean allowFloating = DefaultableBoolean.Default;
        private Infragistics.Win.Appearance captionAppearance;

        public DefaultableBoolean ShowCaption { get { return showCaption; } set { showCaption = value; } }

        public DefaultableBoolean AllowClose { get { return allowClose; } set { allowClose = value; } }

        public DefaultableBoolean AllowFloating { get { return allowFloating; } set { allowFloating = value; } }

        public Infragistics.Win.Appearance CaptionAppearance
        {
            get
            {
                if (captionAppearance == null)
                    captionAppearance = new Infragistics.Win.Appearance();
                return captionAppearance;
            }
            set { captionAppearance = value; }
        }
    }

    /// <summary>A pane of the dock manager: a group of panes or one control's pane.</summary>
    public abstract class DockablePaneBase
    {
        private string key;
        private string text;
        private Size size = new Size(100, 100);
        private Size minimumSize;
        private PaneSettings settings = new PaneSettings();
        private bool closed;
        private bool isSelectedTab;
        internal DockableGroupPane parent;
        internal UltraDockManager manager;

        protected DockablePaneBase() { }

        public string Key { get { return key == null ? string.Empty : key; } set { key = value; } }

        public string Text { get { return text == null ? string.Empty : text; } set { text = value; } }

        public Size Size { get { return size; } set { size = value; } }

        public Size MinimumSize { get { return minimumSize; } set { minimumSize = value; } }

        public PaneSettings Settings { get { return settings; } }

        public DockableGroupPane Parent { get { return parent; } }

        public UltraDockManager Manager
        {
            get
            {
                DockablePaneBase pane = this;
                while (pane != null && pane.manager == null)
                    pane = pane.parent;
                return pane == null ? null : pane.manager;
            }
        }

        /// <summary>
        /// Always Docked in this stub, since it never floats a pane; in Infragistics a pane that
        /// the user or code has floated reports Floating.
        /// </summary>
        public DockedState DockedState { get { return DockedState.Docked; } }

        internal bool Closed { get { return closed; } }

        /// <summary>True while the pane and every group above it are shown.</summary>
        public bool IsVisible
        {
            get
            {
                for (DockablePaneBase pane = this; pane != null; pane = pane.parent)
                {
                    if (pane.closed)
                        return false;
                }
                return true;
            }
        }

        public bool IsSelectedTab
        {
            get { return isSelectedTab; }
            set
            {
                isSelectedTab = value;
                if (value && parent != null)
                {
                    foreach (DockablePaneBase sibling in parent.Panes)
                    {
                        if (sibling != this)
                            sibling.isSelectedTab = false;
                    }
                    BringToFront();
                }
            }
        }

        public void Show()
        {
            for (DockablePaneBase pane = this; pane != null; pane = pane.parent)
                pane.closed = false;
            UltraDockManager m = Manager;
            if (m != null)
                m.UpdateVisibility();
        }

        public void Close()
        {
            if (closed)
                return;
            closed = true;
            UltraDockManager m = Manager;
            if (m != null)
            {
                m.UpdateVisibility();
                if (this is DockableControlPane)
                    m.OnPaneHidden(new PaneHiddenEventArgs((DockableControlPane)this));
                else if (this is DockableGroupPane)
                {
                    foreach (DockableControlPane pane in ((DockableGroupPane)this).ControlPanes())
                        m.OnPaneHidden(new PaneHiddenEventArgs(pane));
                }
            }
        }

        /// <summary>Shows the pane, brings it to the front of its group and gives its control the focus.</summary>
        public void Activate()
        {
            Show();
            BringToFront();
            Control control = FirstControl();
            if (control != null && control.CanFocus)
                control.Focus();
        }

        /// <summary>Puts the pane back at its docked place.</summary>
        public void Dock(bool activate)
        {
            Show();
            if (activate)
                Activate();
        }

        internal virtual void BringToFront() { }

        internal abstract Control FirstControl();
    }

    public class DockablePanesCollection : IEnumerable
    {
        private List<DockablePaneBase> list = new List<DockablePaneBase>();
        private DockableGroupPane owner;

        internal DockablePanesCollection(DockableGroupPane owner) { this.owner = owner; }

        public int Count { get { return list.Count; } }

        public DockablePaneBase this[int index] { get { return list[index]; } }

        public DockablePaneBase this[string key]
        {
            get
            {
                foreach (DockablePaneBase pane in list)
                {
                    if (pane.Key == key)
                        return pane;
                }
                throw new KeyNotFoundException(key);
            }
        }

        public int Add(DockablePaneBase pane)
        {
            pane.parent = owner;
            list.Add(pane);
            return list.Count - 1;
        }

        public void AddRange(DockablePaneBase[] panes)
        {
            foreach (DockablePaneBase pane in panes)
                Add(pane);
        }

        public int IndexOf(DockablePaneBase pane) { return list.IndexOf(pane); }

        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }

    public class DockableGroupPane : DockablePaneBase
    {
        private DockablePanesCollection panes;
        private ChildPaneStyle childPaneStyle = ChildPaneStyle.HorizontalSplit;

        public DockableGroupPane()
        {
            panes = new DockablePanesCollection(this);
        }

        /// <summary>
        /// The ids and index are ignored in this stub, so the pane gets no Id from them, unlike
        /// Infragistics, which uses the id as the pane's Id.
        /// </summary>
        public DockableGroupPane(Guid id, Guid parentId, int index) : this() { }

        public DockablePanesCollection Panes { get { return panes; } }

        /// <summary>
        /// Stored but never applied in this stub: Arrange docks every window of an area to Fill, so
        /// several panes in one area overlap instead of being split or tabbed as ChildPaneStyle
        /// asks for in Infragistics.
        /// </summary>
        public ChildPaneStyle ChildPaneStyle { get { return childPaneStyle; } set { childPaneStyle = value; } }

        internal override Control FirstControl()
        {
            foreach (DockablePaneBase pane in panes)
            {
                Control control = pane.FirstControl();
                if (control != null)
                    return control;
            }
            return null;
        }

        internal IEnumerable<DockableControlPane> ControlPanes()
        {
            List<DockableControlPane> result = new List<DockableControlPane>();
            foreach (DockablePaneBase pane in panes)
            {
                if (pane is DockableControlPane)
                    result.Add((DockableControlPane)pane);
                else if (pane is DockableGroupPane)
                    result.AddRange(((DockableGroupPane)pane).ControlPanes());
            }
            return result;
        }
    }

    /// <summary>The panes docked on one side of the host.</summary>
    public class DockAreaPane : DockableGroupPane
    {
        private DockedLocation dockedLocation;
        internal WindowDockingArea area;

        public DockAreaPane(DockedLocation dockedLocation)
        {
            this.dockedLocation = dockedLocation;
        }

        /// <summary>
        /// The id is ignored in this stub, whereas Infragistics gives the area pane that Id.
        /// </summary>
        public DockAreaPane(DockedLocation dockedLocation, Guid id) : this(dockedLocation) { }

        public DockedLocation DockedLocation { get { return dockedLocation; } set { dockedLocation = value; } }
    }

    /// <summary>The pane of one control.</summary>
    public class DockableControlPane : DockablePaneBase
    {
        private Control control;
        private Size flyoutSize;
        private Rectangle originalControlBounds;
        private bool pinned = true;
        internal DockableWindow window;

        public DockableControlPane() { }

        public DockableControlPane(Control control) { this.control = control; }

        /// <summary>
        /// Every argument is ignored in this stub, including the floating and docked parents and
        /// positions that Infragistics records for the pane.
        /// </summary>
        public DockableControlPane(Guid id, Guid floatingParentId, int floatingIndex, Guid dockedParentId, int dockedIndex) { }

        public Control Control { get { return control; } set { control = value; } }

        public Size FlyoutSize { get { return flyoutSize; } set { flyoutSize = value; } }

        public Rectangle OriginalControlBounds { get { return originalControlBounds; } set { originalControlBounds = value; } }

        public bool Pinned
        {
            get { return pinned; }
            set
            {
                pinned = value;
                UltraDockManager m = Manager;
                if (m != null)
                    m.UpdateVisibility();
            }
        }

        internal override Control FirstControl() { return control; }

        internal override void BringToFront()
        {
            if (window != null)
                window.BringToFront();
        }
    }

    public class DockAreasCollection : IEnumerable
    {
        private List<DockAreaPane> list = new List<DockAreaPane>();
        private UltraDockManager manager;

        internal DockAreasCollection(UltraDockManager manager) { this.manager = manager; }

        public int Count { get { return list.Count; } }

        public DockAreaPane this[int index] { get { return list[index]; } }

        public int Add(DockAreaPane pane)
        {
            pane.manager = manager;
            list.Add(pane);
            manager.Arrange();
            return list.Count - 1;
        }

        public void AddRange(DockAreaPane[] panes)
        {
            foreach (DockAreaPane pane in panes)
            {
                pane.manager = manager;
                list.Add(pane);
            }
            manager.Arrange();
        }

        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }

    /// <summary>Base of the dock manager's controls on the host.</summary>
    public class DockControlBase : Control
    {
        private UltraDockManager owner;

        public UltraDockManager Owner { get { return owner; } set { owner = value; } }
    }

    /// <summary>Holds one pane's control.</summary>
    public class DockableWindow : DockControlBase
    {
    }

    /// <summary>The strip of the host's edge that holds the docked windows of one side.</summary>
    public class WindowDockingArea : DockControlBase
    {
    }

    /// <summary>The strip that lists unpinned panes; unpinned panes stay docked here, so it stays hidden.</summary>
    public class UnpinnedTabArea : DockControlBase
    {
        public UnpinnedTabArea() { Visible = false; }
    }

    /// <summary>The fly-out of unpinned panes; hidden, as unpinned panes stay docked here.</summary>
    public class AutoHideControl : DockControlBase
    {
        public AutoHideControl() { Visible = false; }
    }

    /// <summary>Docks panes of controls on the sides of its host control.</summary>
    public class UltraDockManager : Component, ISupportInitialize
    {
        private DockAreasCollection dockAreas;
        private Control hostControl;
        private int initCount;
        private PaneSettings defaultPaneSettings = new PaneSettings();

        public UltraDockManager()
        {
            dockAreas = new DockAreasCollection(this);
        }

        public UltraDockManager(IContainer container) : this()
        {
            if (container != null)
                container.Add(this);
        }

        public event PaneHiddenEventHandler PaneHidden;

        public DockAreasCollection DockAreas { get { return dockAreas; } }

        public Control HostControl { get { return hostControl; } set { hostControl = value; Arrange(); } }

        public PaneSettings DefaultPaneSettings { get { return defaultPaneSettings; } }

        public void BeginInit() { initCount++; }

        public void EndInit()
        {
            if (initCount > 0)
                initCount--;
            Arrange();
        }

        /// <summary>The pane that holds the control, or null.</summary>
        public DockablePaneBase PaneFromControl(Control control)
        {
            foreach (DockAreaPane area in dockAreas)
            {
                foreach (DockableControlPane pane in area.ControlPanes())
                {
                    if (pane.Control == control)
                        return pane;
                }
            }
            return null;
        }

        internal void OnPaneHidden(PaneHiddenEventArgs e)
        {
            if (PaneHidden != null)
                PaneHidden(this, e);
        }

        /// <summary>Puts every pane's control in a window of the docking area of its side, where the designer has not.</summary>
        internal void Arrange()
        {
            if (initCount > 0 || hostControl == null)
                return;
            foreach (DockAreaPane areaPane in dockAreas)
            {
                foreach (DockableControlPane pane in areaPane.ControlPanes())
                {
                    if (pane.Control == null)
                        continue;
                    DockableWindow window = pane.Control.Parent as DockableWindow;
                    if (window == null)
                    {
                        window = new DockableWindow();
                        window.Owner = this;
                        window.Dock = DockStyle.Fill;
                        pane.Control.Dock = DockStyle.Fill;
                        window.Controls.Add(pane.Control);
                    }
                    else if (pane.Control.Dock == DockStyle.None)
                    {
                        pane.Control.Dock = DockStyle.Fill;
                    }
                    pane.window = window;
                    WindowDockingArea area = window.Parent as WindowDockingArea;
                    if (area == null)
                    {
                        area = areaPane.area;
                        if (area == null)
                        {
                            area = new WindowDockingArea();
                            area.Owner = this;
                            area.Size = areaPane.Size;
                            area.Dock = DockFor(areaPane.DockedLocation);
                            hostControl.Controls.Add(area);
                        }
                        area.Controls.Add(window);
                    }
                    if (window.Dock == DockStyle.None)
                        window.Dock = DockStyle.Fill;
                    areaPane.area = area;
                }
            }
            UpdateVisibility();
        }

        private static DockStyle DockFor(DockedLocation location)
        {
            switch (location)
            {
                case DockedLocation.DockedLeft: return DockStyle.Left;
                case DockedLocation.DockedRight: return DockStyle.Right;
                case DockedLocation.DockedTop: return DockStyle.Top;
                case DockedLocation.DockedBottom: return DockStyle.Bottom;
                // Floating has no window of its own in this stub, so such an area is docked to the
                // right like the default; Infragistics shows floating panes in a separate floating
                // window.
                default: return DockStyle.Right;
            }
        }

        /// <summary>Shows the windows of visible panes and hides the others, and a docking area with none shown.</summary>
        internal void UpdateVisibility()
        {
            foreach (DockAreaPane areaPane in dockAreas)
            {
                bool any = false;
                foreach (DockableControlPane pane in areaPane.ControlPanes())
                {
                    bool visible = pane.IsVisible;
                    if (pane.window != null)
                        pane.window.Visible = visible;
                    else if (pane.Control != null)
                        pane.Control.Visible = visible;
                    any |= visible;
                }
                if (areaPane.area != null)
                    areaPane.area.Visible = any;
            }
        }

        private IEnumerable<DockablePaneBase> AllPanes()
        {
            List<DockablePaneBase> result = new List<DockablePaneBase>();
            foreach (DockAreaPane area in dockAreas)
                Collect(area, result);
            return result;
        }

        private static void Collect(DockablePaneBase pane, List<DockablePaneBase> result)
        {
            result.Add(pane);
            DockableGroupPane group = pane as DockableGroupPane;
            if (group != null)
            {
                foreach (DockablePaneBase child in group.Panes)
                    Collect(child, result);
            }
        }

        private const int LayoutVersion = 1;

        /// <summary>Writes, for every pane with a key, whether it is shown and pinned, and the size of each docking area.</summary>
        public void SaveAsBinary(Stream stream)
        {
            // The stream holds this stub's own record of keys, closed and pinned flags and sizes,
            // not the Infragistics layout format, so files from either cannot be read by the
            // other; LoadFromBinary throws InvalidDataException on any other leading version
            // number.
            BinaryWriter writer = new BinaryWriter(stream);
            writer.Write(LayoutVersion);
            List<DockablePaneBase> panes = new List<DockablePaneBase>(AllPanes());
            writer.Write(panes.Count);
            foreach (DockablePaneBase pane in panes)
            {
                writer.Write(pane.Key);
                writer.Write(pane.Closed);
                DockableControlPane controlPane = pane as DockableControlPane;
                writer.Write(controlPane == null || controlPane.Pinned);
                DockAreaPane areaPane = pane as DockAreaPane;
                Size size = areaPane != null && areaPane.area != null ? areaPane.area.Size : pane.Size;
                writer.Write(size.Width);
                writer.Write(size.Height);
            }
            writer.Flush();
        }

        /// <summary>Restores a layout written by SaveAsBinary; panes are matched by key, then by position.</summary>
        public void LoadFromBinary(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            if (reader.ReadInt32() != LayoutVersion)
                throw new InvalidDataException("Unknown dock layout format.");
            // Only panes that already exist are updated, matched by key or position, and unmatched
            // records are skipped; the Infragistics load restores the whole saved pane
            // arrangement.
            List<DockablePaneBase> panes = new List<DockablePaneBase>(AllPanes());
            int count = reader.ReadInt32();
            for (int i = 0; i < count; i++)
            {
                string key = reader.ReadString();
                bool closed = reader.ReadBoolean();
                bool pinned = reader.ReadBoolean();
                Size size = new Size(reader.ReadInt32(), reader.ReadInt32());
                DockablePaneBase pane = null;
                if (key.Length > 0)
                    pane = panes.Find(delegate(DockablePaneBase p) { return p.Key == key; });
                if (pane == null && key.Length == 0 && i < panes.Count && panes[i].Key.Length == 0)
                    pane = panes[i];
                if (pane == null)
                    continue;
                if (closed)
                    SetClosed(pane);
                else
                    pane.Show();
                DockableControlPane controlPane = pane as DockableControlPane;
                if (controlPane != null)
                    controlPane.Pinned = pinned;
                pane.Size = size;
                DockAreaPane areaPane = pane as DockAreaPane;
                if (areaPane != null && areaPane.area != null && size.Width > 0 && size.Height > 0)
                {
                    if (areaPane.area.Dock == DockStyle.Left || areaPane.area.Dock == DockStyle.Right)
                        areaPane.area.Width = size.Width;
                    else
                        areaPane.area.Height = size.Height;
                }
            }
            UpdateVisibility();
        }

        private static void SetClosed(DockablePaneBase pane)
        {
            if (!pane.Closed)
                pane.Close();
        }
    }
}
