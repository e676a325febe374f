// Working replacement, written from this project's callers: the toolbars manager turns its tools into real
// WinForms menu bars, toolbars (ToolStrip/MenuStrip in its dock areas) and context menus (ContextMenuStrip),
// keeps them captioned, enabled, checked and visible as the program sets the tools, raises ToolClick with the
// tool when one is used and honours the tools' shortcuts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
    public enum DockedPosition { Top, Bottom, Left, Right, Floating }

    public enum StateButtonMenuDisplayStyle { DisplayCheckmark, DisplayToolImage }

    public enum ToolDisplayStyle { DefaultForToolType, ImageOnlyOnToolbars, ImageAndText, TextOnlyAlways, TextOnlyInMenus }

    public enum ToolbarStyle { Default, Office2000, OfficeXP, Office2003, Office2007, VisualStudio2005 }

    public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
    public delegate void ToolEventHandler(object sender, ToolEventArgs e);
    public delegate void CancelableToolEventHandler(object sender, CancelableToolEventArgs e);
    public delegate void ToolDropdownEventHandler(object sender, ToolDropdownEventArgs e);
    public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);
    public delegate void ToolKeyEventHandler(object sender, ToolKeyEventArgs e);
    public delegate void ToolKeyPressEventHandler(object sender, ToolKeyPressEventArgs e);
    public delegate void BeforeDisplayCustomizeDialogEventHandler(object sender, BeforeDisplayCustomizeDialogEventArgs e);

    public class ToolEventArgs : EventArgs
    {
        private ToolBase tool;
        public ToolEventArgs(ToolBase tool) { this.tool = tool; }
        public ToolBase Tool { get { return tool; } }
    }

    public class ToolClickEventArgs : ToolEventArgs
    {
        private ListToolItem listToolItem;
        public ToolClickEventArgs(ToolBase tool, ListToolItem listToolItem) : base(tool) { this.listToolItem = listToolItem; }
        public ListToolItem ListToolItem { get { return listToolItem; } }
    }

    public class CancelableToolEventArgs : CancelEventArgs
    {
        private ToolBase tool;
        public CancelableToolEventArgs(ToolBase tool) { this.tool = tool; }
        public ToolBase Tool { get { return tool; } }
    }

    public class ToolDropdownEventArgs : ToolEventArgs
    {
        public ToolDropdownEventArgs(ToolBase tool) : base(tool) { }
    }

    public class BeforeToolDropdownEventArgs : CancelableToolEventArgs
    {
        public BeforeToolDropdownEventArgs(ToolBase tool) : base(tool) { }
    }

    public class ToolKeyEventArgs : KeyEventArgs
    {
        private ToolBase tool;
        public ToolKeyEventArgs(ToolBase tool, Keys keyData) : base(keyData) { this.tool = tool; }
        public ToolBase Tool { get { return tool; } }
    }

    public class ToolKeyPressEventArgs : KeyPressEventArgs
    {
        private ToolBase tool;
        public ToolKeyPressEventArgs(ToolBase tool, char keyChar) : base(keyChar) { this.tool = tool; }
        public ToolBase Tool { get { return tool; } }
    }

    public class BeforeDisplayCustomizeDialogEventArgs : CancelEventArgs
    {
        private Form customizerForm;
        public BeforeDisplayCustomizeDialogEventArgs(Form customizerForm) { this.customizerForm = customizerForm; }
        public Form CustomizerForm { get { return customizerForm; } }
    }

    /// <summary>The window of a toolbar that floats over its form.</summary>
    public class FloatingToolbarWindow : Form
    {
    }

    /// <summary>The image settings of a tool; Appearance.Image holds an Image or an index into the manager's ImageListSmall.</summary>
    public class AppearancesSmall
    {
        private SharedProps owner;
        private Infragistics.Win.Appearance appearance;

        internal AppearancesSmall(SharedProps owner) { this.owner = owner; }

        public Infragistics.Win.Appearance Appearance
        {
            get
            {
                if (appearance == null)
                    appearance = new Infragistics.Win.Appearance();
                return appearance;
            }
            set { appearance = value; owner.Changed(); }
        }

        internal bool HasAppearance { get { return appearance != null; } }
    }

    /// <summary>The settings every instance of one tool key shares.</summary>
    public class SharedProps
    {
        private ToolBase owner;
        private string caption;
        private string category;
        private string customizerCaption;
        private string customizerDescription;
        private string toolTipText;
        private int mergeOrder;
        private int priority;
        private int width;
        private bool showInCustomizer = true;
        private bool visible = true;
        private bool enabled = true;
        private ToolDisplayStyle displayStyle = ToolDisplayStyle.DefaultForToolType;
        private Shortcut shortcut = Shortcut.None;
        private AppearancesSmall appearancesSmall;

        internal SharedProps(ToolBase owner) { this.owner = owner; }

        internal void Changed()
        {
            if (owner != null)
                owner.UpdateUi();
        }

        public string Caption
        {
            get { return caption == null ? string.Empty : caption; }
            set { caption = value; Changed(); }
        }

        internal bool HasCaption { get { return !string.IsNullOrEmpty(caption); } }

        public string Category { get { return category == null ? string.Empty : category; } set { category = value; } }

        public string CustomizerCaption
        {
            get { return customizerCaption == null ? string.Empty : customizerCaption; }
            set { customizerCaption = value; }
        }

        public string CustomizerDescription
        {
            get { return customizerDescription == null ? string.Empty : customizerDescription; }
            set { customizerDescription = value; }
        }

        public string ToolTipText { get { return toolTipText == null ? string.Empty : toolTipText; } set { toolTipText = value; Changed(); } }

        /// <summary>
        /// MergeOrder is only stored in this stub, which never merges an MDI child's toolbars into
        /// its parent's, while Infragistics orders merged tools by it.
        /// </summary>
        public int MergeOrder { get { return mergeOrder; } set { mergeOrder = value; } }

        public int Priority { get { return priority; } set { priority = value; } }

        public int Width { get { return width; } set { width = value; Changed(); } }

        public bool ShowInCustomizer { get { return showInCustomizer; } set { showInCustomizer = value; } }

        public bool Visible { get { return visible; } set { visible = value; Changed(); } }

        public bool Enabled { get { return enabled; } set { enabled = value; Changed(); } }

        public ToolDisplayStyle DisplayStyle { get { return displayStyle; } set { displayStyle = value; Changed(); } }

        public Shortcut Shortcut { get { return shortcut; } set { shortcut = value; Changed(); } }

        public AppearancesSmall AppearancesSmall
        {
            get
            {
                if (appearancesSmall == null)
                    appearancesSmall = new AppearancesSmall(this);
                return appearancesSmall;
            }
        }

        internal Image ResolveImage(UltraToolbarsManager manager)
        {
            if (appearancesSmall == null || !appearancesSmall.HasAppearance)
                return null;
            object image = appearancesSmall.Appearance.Image;
            if (image is Image)
                return manager == null ? (Image)image : manager.TransparentImage((Image)image);
            if (image is int && manager != null && manager.ImageListSmall != null)
            {
                int index = (int)image;
                if (index >= 0 && index < manager.ImageListSmall.Images.Count)
                    return manager.ImageListSmall.Images[index];
            }
            return null;
        }
    }

    /// <summary>The settings of one placement of a tool on a toolbar or menu.</summary>
    public class InstanceProps
    {
        private ToolBase owner;
        private bool isFirstInGroup;
        private string caption;
        private bool visible = true;

        internal InstanceProps(ToolBase owner) { this.owner = owner; }

        public bool IsFirstInGroup { get { return isFirstInGroup; } set { isFirstInGroup = value; owner.StructureChanged(); } }

        public string Caption { get { return caption; } set { caption = value; owner.UpdateUi(); } }

        public bool Visible { get { return visible; } set { visible = value; owner.UpdateUi(); } }
    }

    /// <summary>
    /// A tool. The tools in the manager's Tools are the root tools, one per key; the tools on a toolbar or in a
    /// popup menu are instances that share the root tool's SharedProps (and, for a state button, its state).
    /// </summary>
    public abstract class ToolBase
    {
        private string key;
        private SharedProps sharedProps;
        private InstanceProps instanceProps;
        private object tag;
        internal UltraToolbarsManager rootManager;
        internal ToolsCollection parentCollection;
        internal List<ToolStripItem> uiItems = new List<ToolStripItem>();

        protected ToolBase(string key)
        {
            this.key = key == null ? string.Empty : key;
            this.sharedProps = new SharedProps(this);
            this.instanceProps = new InstanceProps(this);
        }

        public string Key { get { return key; } }

        public object Tag { get { return tag; } set { tag = value; } }

        /// <summary>The tool's own shared settings, as the designer sets them.</summary>
        public SharedProps SharedPropsInternal { get { return sharedProps; } }

        /// <summary>The settings shared by every instance of this key: the root tool's.</summary>
        public SharedProps SharedProps { get { return Root.sharedProps; } }

        public InstanceProps InstanceProps { get { return instanceProps; } }

        public UltraToolbarsManager ToolbarsManager
        {
            get
            {
                if (rootManager != null)
                    return rootManager;
                return parentCollection == null ? null : parentCollection.Manager;
            }
        }

        /// <summary>The root tool with this key, or this tool when it is a root or has none.</summary>
        internal ToolBase Root
        {
            get
            {
                if (rootManager != null)
                    return this;
                UltraToolbarsManager manager = ToolbarsManager;
                if (manager != null)
                {
                    ToolBase root = manager.Tools.Find(key);
                    if (root != null)
                        return root;
                }
                return this;
            }
        }

        internal bool IsRoot { get { return rootManager != null; } }

        /// <summary>The root tool this instance stands for, or null for a root tool.</summary>
        public ToolBase UnderlyingTool
        {
            get
            {
                ToolBase root = Root;
                return root == this ? null : root;
            }
        }

        /// <summary>The popup menu this instance sits in, or null.</summary>
        public ToolBase AttachedParentTool
        {
            get { return parentCollection == null ? null : parentCollection.OwnerTool; }
        }

        public UltraToolbar OwningToolbar
        {
            get
            {
                ToolsCollection collection = parentCollection;
                while (collection != null)
                {
                    if (collection.OwnerToolbar != null)
                        return collection.OwnerToolbar;
                    collection = collection.OwnerTool == null ? null : collection.OwnerTool.parentCollection;
                }
                return null;
            }
        }

        public string CaptionResolved
        {
            get
            {
                if (!string.IsNullOrEmpty(instanceProps.Caption))
                    return instanceProps.Caption;
                if (SharedProps.HasCaption)
                    return SharedProps.Caption;
                return key;
            }
        }

        public bool EnabledResolved { get { return SharedProps.Enabled; } }

        public bool VisibleResolved { get { return SharedProps.Visible && instanceProps.Visible; } }

        public bool IsActiveTool
        {
            get
            {
                UltraToolbarsManager manager = ToolbarsManager;
                return manager != null && manager.ActiveTool == this;
            }
        }

        /// <summary>Makes an instance of this tool for a toolbar or a menu.</summary>
        internal virtual ToolBase CreateInstance()
        {
            ToolBase instance = (ToolBase)MemberwiseClone();
            instance.instanceProps = new InstanceProps(instance);
            instance.sharedProps = new SharedProps(instance);
            instance.rootManager = null;
            instance.parentCollection = null;
            instance.uiItems = new List<ToolStripItem>();
            return instance;
        }

        /// <summary>Brings every menu or toolbar item of this key up to date with the shared settings.</summary>
        internal void UpdateUi()
        {
            ToolBase root = Root;
            foreach (ToolStripItem item in root.uiItems.ToArray())
            {
                ToolBase instance = item.Tag as ToolBase;
                if (instance == null)
                    continue;
                instance.ApplyTo(item);
            }
        }

        internal void StructureChanged()
        {
            UltraToolbar toolbar = OwningToolbar;
            if (toolbar != null && parentCollection != null && parentCollection.OwnerToolbar == toolbar)
                toolbar.Rebuild();
        }

        internal virtual void ApplyTo(ToolStripItem item)
        {
            SharedProps props = SharedProps;
            UltraToolbarsManager manager = ToolbarsManager;
            bool inMenu = item.Owner is ToolStripDropDown;
            string caption = CaptionResolved;
            Image image = props.ResolveImage(manager);
            item.Text = caption;
            item.Enabled = props.Enabled;
            item.Visible = VisibleResolved;
            item.Image = image;
            item.ToolTipText = props.ToolTipText.Length > 0 ? props.ToolTipText : caption.Replace("&", string.Empty);
            if (!inMenu && !(item is ToolStripMenuItem && item.Owner is MenuStrip))
            {
                switch (props.DisplayStyle)
                {
                    case ToolDisplayStyle.ImageAndText:
                        item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                        break;
                    case ToolDisplayStyle.TextOnlyAlways:
                        item.DisplayStyle = ToolStripItemDisplayStyle.Text;
                        break;
                    default:
                        item.DisplayStyle = image != null ? ToolStripItemDisplayStyle.Image : ToolStripItemDisplayStyle.Text;
                        break;
                }
            }
            else if (props.DisplayStyle == ToolDisplayStyle.TextOnlyAlways || props.DisplayStyle == ToolDisplayStyle.TextOnlyInMenus)
            {
                item.Image = null;
            }
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            if (menuItem != null)
            {
                menuItem.ShortcutKeyDisplayString = props.Shortcut == Shortcut.None ? null : ShortcutText(props.Shortcut);
                menuItem.ShowShortcutKeys = props.Shortcut != Shortcut.None;
            }
            if (props.Width > 0 && (item is ToolStripControlHost))
                item.Width = props.Width;
        }

        internal static string ShortcutText(Shortcut shortcut)
        {
            return TypeDescriptor.GetConverter(typeof(Keys)).ConvertToString((Keys)shortcut);
        }

        /// <summary>Makes the WinForms item that shows this instance.</summary>
        internal virtual ToolStripItem CreateItem(bool inMenu)
        {
            ToolStripItem item;
            if (inMenu)
                item = new ToolStripMenuItem();
            else
                item = new ToolStripButton();
            item.Click += delegate { OnUiClick(); };
            return item;
        }

        internal ToolStripItem MakeItem(bool inMenu)
        {
            ToolStripItem item = CreateItem(inMenu);
            item.Tag = this;
            item.MouseEnter += delegate { UltraToolbarsManager m = ToolbarsManager; if (m != null) m.ActivateTool(this); };
            item.MouseLeave += delegate { UltraToolbarsManager m = ToolbarsManager; if (m != null) m.DeactivateTool(this); };
            item.Disposed += delegate { Root.uiItems.Remove(item); };
            Root.uiItems.Add(item);
            ApplyTo(item);
            return item;
        }

        internal virtual void OnUiClick()
        {
            UltraToolbarsManager manager = ToolbarsManager;
            if (manager != null)
                manager.OnToolClick(new ToolClickEventArgs(this, null));
        }

        public override string ToString() { return key; }
    }

    public class ButtonTool : ToolBase
    {
        public ButtonTool(string key) : base(key) { }
    }

    public class StateButtonTool : ToolBase
    {
        private bool isChecked;
        private string optionSetKey;
        private StateButtonMenuDisplayStyle menuDisplayStyle = StateButtonMenuDisplayStyle.DisplayCheckmark;

        public StateButtonTool(string key) : base(key) { }

        public StateButtonTool(string key, string optionSetKey) : base(key)
        {
            this.optionSetKey = string.IsNullOrEmpty(optionSetKey) ? null : optionSetKey;
        }

        public string OptionSetKey { get { return ((StateButtonTool)Root).optionSetKey; } }

        public StateButtonMenuDisplayStyle MenuDisplayStyle { get { return menuDisplayStyle; } set { menuDisplayStyle = value; UpdateUi(); } }

        /// <summary>Checked is shared by every instance of the key; in an option set checking one unchecks the others.</summary>
        public bool Checked
        {
            get { return ((StateButtonTool)Root).isChecked; }
            set
            {
                StateButtonTool root = (StateButtonTool)Root;
                if (root.isChecked == value)
                    return;
                root.isChecked = value;
                UltraToolbarsManager manager = ToolbarsManager;
                if (value && root.optionSetKey != null && manager != null)
                {
                    foreach (ToolBase tool in manager.Tools)
                    {
                        StateButtonTool other = tool as StateButtonTool;
                        if (other != null && other != root && other.optionSetKey == root.optionSetKey && other.isChecked)
                        {
                            other.isChecked = false;
                            other.UpdateUi();
                        }
                    }
                }
                UpdateUi();
            }
        }

        internal override ToolStripItem CreateItem(bool inMenu)
        {
            ToolStripItem item = base.CreateItem(inMenu);
            ToolStripButton button = item as ToolStripButton;
            if (button != null)
                button.CheckOnClick = false;
            return item;
        }

        internal override void ApplyTo(ToolStripItem item)
        {
            base.ApplyTo(item);
            ToolStripButton button = item as ToolStripButton;
            if (button != null)
                button.Checked = Checked;
            ToolStripMenuItem menuItem = item as ToolStripMenuItem;
            if (menuItem != null)
            {
                menuItem.Checked = Checked;
                if (menuDisplayStyle == StateButtonMenuDisplayStyle.DisplayCheckmark && item.Owner is ToolStripDropDown)
                    menuItem.Image = null;
            }
        }

        internal override void OnUiClick()
        {
            // A click toggles the state; a checked member of an option set stays checked.
            if (!(Checked && OptionSetKey != null))
                Checked = !Checked;
            base.OnUiClick();
        }
    }

    public class PopupMenuTool : ToolBase
    {
        private ToolsCollection tools;

        public PopupMenuTool(string key) : base(key)
        {
            tools = new ToolsCollection(null, this);
        }

        /// <summary>The menu's items; an instance shows the items of its root menu.</summary>
        public ToolsCollection Tools
        {
            get
            {
                PopupMenuTool root = Root as PopupMenuTool;
                return root != null ? root.tools : tools;
            }
        }

        internal override ToolBase CreateInstance()
        {
            PopupMenuTool instance = (PopupMenuTool)base.CreateInstance();
            instance.tools = new ToolsCollection(null, instance);
            return instance;
        }

        internal override ToolStripItem CreateItem(bool inMenu)
        {
            ToolStripDropDownItem item;
            if (inMenu)
                item = new ToolStripMenuItem();
            else
                item = new ToolStripDropDownButton();
            // One placeholder keeps the drop-down arrow until the items are built on opening.
            item.DropDownItems.Add(new ToolStripMenuItem());
            item.DropDownOpening += delegate { OpenDropDown(item.DropDown); };
            item.DropDownOpened += delegate { UltraToolbarsManager m = ToolbarsManager; if (m != null) m.OnAfterToolDropdown(new ToolDropdownEventArgs(this)); };
            item.DropDownClosed += delegate { UltraToolbarsManager m = ToolbarsManager; if (m != null) m.OnAfterToolCloseup(new ToolDropdownEventArgs(this)); };
            return item;
        }

        internal override void OnUiClick()
        {
        }

        /// <summary>Raises BeforeToolDropdown and fills the drop-down with the current items.</summary>
        internal bool OpenDropDown(ToolStripDropDown dropDown)
        {
            UltraToolbarsManager manager = ToolbarsManager;
            if (manager != null)
            {
                BeforeToolDropdownEventArgs args = new BeforeToolDropdownEventArgs(this);
                manager.OnBeforeToolDropdown(args);
                if (args.Cancel)
                    return false;
            }
            FillDropDown(dropDown);
            return true;
        }

        internal void FillDropDown(ToolStripDropDown dropDown)
        {
            dropDown.SuspendLayout();
            List<ToolStripItem> old = new List<ToolStripItem>();
            foreach (ToolStripItem item in dropDown.Items)
                old.Add(item);
            dropDown.Items.Clear();
            foreach (ToolStripItem item in old)
                item.Dispose();
            foreach (ToolBase child in Tools)
            {
                if (child.InstanceProps.IsFirstInGroup && dropDown.Items.Count > 0)
                    dropDown.Items.Add(new ToolStripSeparator());
                dropDown.Items.Add(child.MakeItem(true));
            }
            if (dropDown.Items.Count == 0)
                dropDown.Items.Add(new ToolStripMenuItem());
            dropDown.ResumeLayout();
        }
    }

    public class ComboBoxTool : ToolBase
    {
        private Infragistics.Win.ValueList valueList;
        private Infragistics.Win.DropDownStyle dropDownStyle;
        private string text;
        private object selectedItem;

        public ComboBoxTool(string key) : base(key) { }

        public Infragistics.Win.ValueList ValueList
        {
            get
            {
                ComboBoxTool root = (ComboBoxTool)Root;
                if (root.valueList == null)
                    root.valueList = new Infragistics.Win.ValueList();
                return root.valueList;
            }
            set { ((ComboBoxTool)Root).valueList = value; UpdateUi(); }
        }

        public Infragistics.Win.DropDownStyle DropDownStyle { get { return dropDownStyle; } set { dropDownStyle = value; } }

        public string Text
        {
            get { string t = ((ComboBoxTool)Root).text; return t == null ? string.Empty : t; }
            set { ((ComboBoxTool)Root).text = value; UpdateUi(); }
        }

        public object SelectedItem
        {
            get { return ((ComboBoxTool)Root).selectedItem; }
            set { ((ComboBoxTool)Root).selectedItem = value; UpdateUi(); }
        }

        internal override ToolStripItem CreateItem(bool inMenu)
        {
            ToolStripComboBox box = new ToolStripComboBox();
            // The combo is always editable in this stub, whatever DropDownStyle holds; in
            // Infragistics, DropDownList stops the user from typing free text into the tool.
            box.DropDownStyle = ComboBoxStyle.DropDown;
            box.SelectedIndexChanged += delegate
            {
                ComboBoxTool root = (ComboBoxTool)Root;
                if (box.SelectedItem is ComboEntry)
                {
                    root.selectedItem = ((ComboEntry)box.SelectedItem).Item;
                    root.text = box.Text;
                    RaiseValueChanged();
                }
            };
            box.TextChanged += delegate
            {
                ComboBoxTool root = (ComboBoxTool)Root;
                if (box.Focused && root.text != box.Text)
                {
                    root.text = box.Text;
                    root.selectedItem = null;
                }
            };
            box.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                UltraToolbarsManager m = ToolbarsManager;
                if (m != null)
                {
                    if (e.KeyCode == Keys.Enter)
                        RaiseValueChanged();
                    m.OnToolKeyDown(new ToolKeyEventArgs(this, e.KeyData));
                }
            };
            box.KeyUp += delegate(object sender, KeyEventArgs e) { UltraToolbarsManager m = ToolbarsManager; if (m != null) m.OnToolKeyUp(new ToolKeyEventArgs(this, e.KeyData)); };
            box.KeyPress += delegate(object sender, KeyPressEventArgs e) { UltraToolbarsManager m = ToolbarsManager; if (m != null) m.OnToolKeyPress(new ToolKeyPressEventArgs(this, e.KeyChar)); };
            return box;
        }

        private void RaiseValueChanged()
        {
            UltraToolbarsManager m = ToolbarsManager;
            if (m != null)
                m.OnToolValueChanged(new ToolEventArgs(this));
        }

        private class ComboEntry
        {
            public object Item;
            public string Text;
            public override string ToString() { return Text; }
        }

        internal override void ApplyTo(ToolStripItem item)
        {
            base.ApplyTo(item);
            ToolStripComboBox box = item as ToolStripComboBox;
            if (box == null)
                return;
            ComboBoxTool root = (ComboBoxTool)Root;
            box.Items.Clear();
            if (root.valueList != null)
            {
                foreach (Infragistics.Win.ValueListItem entry in root.valueList.ValueListItems)
                {
                    ComboEntry comboEntry = new ComboEntry();
                    comboEntry.Item = entry;
                    comboEntry.Text = entry.DisplayText;
                    box.Items.Add(comboEntry);
                    if (entry == root.selectedItem)
                        box.SelectedItem = comboEntry;
                }
            }
            if (root.text != null && box.Text != root.text)
                box.Text = root.text;
        }
    }

    public class TextBoxTool : ToolBase
    {
        private string text;

        public TextBoxTool(string key) : base(key) { }

        public string Text
        {
            get { string t = ((TextBoxTool)Root).text; return t == null ? string.Empty : t; }
            set { ((TextBoxTool)Root).text = value; UpdateUi(); }
        }

        internal override ToolStripItem CreateItem(bool inMenu)
        {
            ToolStripTextBox box = new ToolStripTextBox();
            box.TextChanged += delegate
            {
                TextBoxTool root = (TextBoxTool)Root;
                if (root.text != box.Text)
                {
                    root.text = box.Text;
                    UltraToolbarsManager m = ToolbarsManager;
                    if (m != null)
                        m.OnToolValueChanged(new ToolEventArgs(this));
                }
            };
            box.KeyDown += delegate(object sender, KeyEventArgs e) { UltraToolbarsManager m = ToolbarsManager; if (m != null) m.OnToolKeyDown(new ToolKeyEventArgs(this, e.KeyData)); };
            box.KeyUp += delegate(object sender, KeyEventArgs e) { UltraToolbarsManager m = ToolbarsManager; if (m != null) m.OnToolKeyUp(new ToolKeyEventArgs(this, e.KeyData)); };
            box.KeyPress += delegate(object sender, KeyPressEventArgs e) { UltraToolbarsManager m = ToolbarsManager; if (m != null) m.OnToolKeyPress(new ToolKeyPressEventArgs(this, e.KeyChar)); };
            return box;
        }

        internal override void ApplyTo(ToolStripItem item)
        {
            base.ApplyTo(item);
            if (item is ToolStripTextBox && item.Text != Text)
                item.Text = Text;
        }
    }

    /// <summary>One entry of a ListTool.</summary>
    public class ListToolItem
    {
        private string key;
        private string text;
        private object tag;

        public ListToolItem(string key, string text) { this.key = key; this.text = text; }
        public ListToolItem(string key) : this(key, key) { }

        public string Key { get { return key; } }
        public string Text { get { return text; } set { text = value; } }
        public object Tag { get { return tag; } set { tag = value; } }
    }

    /// <summary>A tool that shows a list of entries in its menu; choosing one selects it and clicks the tool.</summary>
    public class ListTool : ToolBase
    {
        private List<ListToolItem> listToolItems = new List<ListToolItem>();
        private ListToolItem selectedItem;

        public ListTool(string key) : base(key) { }

        public List<ListToolItem> ListToolItems { get { return ((ListTool)Root).listToolItems; } }

        public ListToolItem SelectedItem
        {
            get { return ((ListTool)Root).selectedItem; }
            set { ((ListTool)Root).selectedItem = value; UpdateUi(); }
        }

        internal override ToolStripItem CreateItem(bool inMenu)
        {
            ToolStripMenuItem item = new ToolStripMenuItem();
            item.DropDownItems.Add(new ToolStripMenuItem());
            item.DropDownOpening += delegate
            {
                item.DropDownItems.Clear();
                foreach (ListToolItem entry in ListToolItems)
                {
                    ListToolItem chosen = entry;
                    ToolStripMenuItem sub = new ToolStripMenuItem(entry.Text);
                    sub.Checked = chosen == SelectedItem;
                    sub.Click += delegate
                    {
                        ((ListTool)Root).selectedItem = chosen;
                        UltraToolbarsManager m = ToolbarsManager;
                        if (m != null)
                            m.OnToolClick(new ToolClickEventArgs(this, chosen));
                    };
                    item.DropDownItems.Add(sub);
                }
            };
            return item;
        }
    }

    /// <summary>A combo of the installed font names.</summary>
    public class FontListTool : ComboBoxTool
    {
        public FontListTool(string key) : base(key) { }

        internal override void ApplyTo(ToolStripItem item)
        {
            base.ApplyTo(item);
            ToolStripComboBox box = item as ToolStripComboBox;
            if (box != null && box.Items.Count == 0)
            {
                foreach (FontFamily family in FontFamily.Families)
                    box.Items.Add(family.Name);
                if (Text.Length > 0)
                    box.Text = Text;
            }
        }
    }

    /// <summary>A button that opens a colour dialog; the chosen colour becomes SelectedColor and the tool is clicked.</summary>
    public class PopupColorPickerTool : ToolBase
    {
        private Color selectedColor = Color.Black;
        private Color replaceableColor = Color.Empty;

        public PopupColorPickerTool(string key) : base(key) { }

        public Color SelectedColor
        {
            get { return ((PopupColorPickerTool)Root).selectedColor; }
            set { ((PopupColorPickerTool)Root).selectedColor = value; UpdateUi(); }
        }

        /// <summary>
        /// ReplaceableColor is only stored in this stub, so the tool image never changes, whereas
        /// Infragistics paints SelectedColor in place of this colour in the tool's image.
        /// </summary>
        public Color ReplaceableColor { get { return replaceableColor; } set { replaceableColor = value; } }

        /// <summary>
        /// A click opens the standard WinForms colour dialog in this stub, unlike Infragistics,
        /// which drops down a colour palette from the tool.
        /// </summary>
        internal override void OnUiClick()
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                dialog.Color = SelectedColor;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                SelectedColor = dialog.Color;
            }
            UltraToolbarsManager m = ToolbarsManager;
            if (m != null)
                m.OnToolValueChanged(new ToolEventArgs(this));
            base.OnUiClick();
        }
    }

    /// <summary>
    /// A list of tools. The manager's list holds root tools; a toolbar's or menu's list holds instances made
    /// from the root tools.
    /// </summary>
    public class ToolsCollection : IEnumerable
    {
        private List<ToolBase> list = new List<ToolBase>();
        private UltraToolbarsManager manager;
        private PopupMenuTool ownerTool;
        private UltraToolbar ownerToolbar;

        internal ToolsCollection(UltraToolbarsManager manager, PopupMenuTool ownerTool)
        {
            this.manager = manager;
            this.ownerTool = ownerTool;
        }

        internal ToolsCollection(UltraToolbar ownerToolbar)
        {
            this.ownerToolbar = ownerToolbar;
        }

        internal bool IsRootCollection { get { return manager != null; } }

        internal PopupMenuTool OwnerTool { get { return ownerTool; } }

        internal UltraToolbar OwnerToolbar { get { return ownerToolbar; } }

        internal UltraToolbarsManager Manager
        {
            get
            {
                if (manager != null)
                    return manager;
                if (ownerToolbar != null)
                    return ownerToolbar.ToolbarsManager;
                if (ownerTool != null)
                    return ownerTool.ToolbarsManager;
                return null;
            }
        }

        public int Count { get { return list.Count; } }

        public ToolBase this[int index] { get { return list[index]; } }

        public ToolBase this[string key]
        {
            get
            {
                ToolBase tool = Find(key);
                if (tool == null)
                    throw new KeyNotFoundException(key);
                return tool;
            }
        }

        internal ToolBase Find(string key)
        {
            foreach (ToolBase tool in list)
            {
                if (tool.Key == key)
                    return tool;
            }
            return null;
        }

        public bool Exists(string key) { return Find(key) != null; }

        public int IndexOf(ToolBase tool) { return list.IndexOf(tool); }

        public bool Contains(ToolBase tool) { return list.Contains(tool); }

        public int Add(ToolBase tool)
        {
            Insert(list.Count, tool);
            return list.Count - 1;
        }

        public void AddRange(ToolBase[] tools)
        {
            foreach (ToolBase tool in tools)
                Insert(list.Count, tool);
        }

        private void Insert(int index, ToolBase tool)
        {
            if (manager != null)
            {
                if (Exists(tool.Key))
                    throw new ArgumentException("A tool with the key '" + tool.Key + "' already exists.");
                tool.rootManager = manager;
            }
            tool.parentCollection = this;
            list.Insert(index, tool);
            Changed();
        }

        /// <summary>Places an instance of the root tool with the given key at the end.</summary>
        public ToolBase AddTool(string key)
        {
            return InsertTool(list.Count, key);
        }

        /// <summary>Places an instance of the root tool with the given key at the given position.</summary>
        public ToolBase InsertTool(int index, string key)
        {
            UltraToolbarsManager m = Manager;
            ToolBase root = m == null ? null : m.Tools.Find(key);
            if (root == null)
                throw new ArgumentException("No tool with the key '" + key + "' exists in the manager.");
            ToolBase instance = root.CreateInstance();
            Insert(Math.Max(0, Math.Min(index, list.Count)), instance);
            return instance;
        }

        public void Remove(ToolBase tool)
        {
            if (list.Remove(tool))
            {
                tool.parentCollection = null;
                if (manager != null)
                    tool.rootManager = null;
                Changed();
            }
        }

        public void RemoveAt(int index) { Remove(list[index]); }

        public void Clear()
        {
            foreach (ToolBase tool in list.ToArray())
                Remove(tool);
        }

        private void Changed()
        {
            if (ownerToolbar != null)
                ownerToolbar.Rebuild();
            else if (manager != null)
                manager.RootToolsChanged();
        }

        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }

    /// <summary>
    /// AllowCustomize and AllowHiding are only stored in this stub, unlike Infragistics, which
    /// honours them when the user customizes or hides the toolbar.
    /// </summary>
    public class UltraToolbarSettings
    {
        private DefaultableBoolean allowCustomize = DefaultableBoolean.Default;
        private DefaultableBoolean allowHiding = DefaultableBoolean.Default;

        public DefaultableBoolean AllowCustomize { get { return allowCustomize; } set { allowCustomize = value; } }

        public DefaultableBoolean AllowHiding { get { return allowHiding; } set { allowHiding = value; } }
    }

    /// <summary>A toolbar: a row of tool instances shown as a ToolStrip (a MenuStrip for the main menu bar).</summary>
    public class UltraToolbar
    {
        private string key;
        private string text;
        private DockedPosition dockedPosition = DockedPosition.Top;
        private int dockedRow;
        private int dockedColumn;
        private bool isMainMenuBar;
        private bool visible = true;
        private bool showInToolbarList = true;
        private UltraToolbarSettings settings = new UltraToolbarSettings();
        private ToolsCollection tools;
        internal UltraToolbarsManager manager;
        internal ToolStrip strip;

        public UltraToolbar(string key)
        {
            this.key = key == null ? string.Empty : key;
            this.tools = new ToolsCollection(this);
        }

        public string Key { get { return key; } }

        public string Text { get { return text == null ? key : text; } set { text = value; if (strip != null) strip.Text = Text; } }

        public DockedPosition DockedPosition { get { return dockedPosition; } set { dockedPosition = value; Relayout(); } }

        public int DockedRow { get { return dockedRow; } set { dockedRow = value; Relayout(); } }

        public int DockedColumn { get { return dockedColumn; } set { dockedColumn = value; Relayout(); } }

        public bool IsMainMenuBar { get { return isMainMenuBar; } set { isMainMenuBar = value; Relayout(); } }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (strip != null)
                {
                    strip.Visible = value;
                    if (manager != null)
                        manager.SizeAreas();
                }
            }
        }

        public bool VisibleResolved { get { return visible && manager != null; } }

        public bool ShowInToolbarList { get { return showInToolbarList; } set { showInToolbarList = value; } }

        public UltraToolbarSettings Settings { get { return settings; } }

        public ToolsCollection Tools { get { return tools; } }

        /// <summary>The tools placed on this toolbar by the form that declares it.</summary>
        public ToolsCollection NonInheritedTools { get { return tools; } }

        public UltraToolbarsManager ToolbarsManager { get { return manager; } }

        private void Relayout()
        {
            if (manager != null)
                manager.BuildUi();
        }

        /// <summary>Refills this toolbar's strip with its current tools.</summary>
        internal void Rebuild()
        {
            if (manager == null || manager.Initializing)
                return;
            if (strip == null)
            {
                manager.BuildUi();
                return;
            }
            FillStrip();
        }

        internal void FillStrip()
        {
            strip.SuspendLayout();
            List<ToolStripItem> old = new List<ToolStripItem>();
            foreach (ToolStripItem item in strip.Items)
                old.Add(item);
            strip.Items.Clear();
            foreach (ToolStripItem item in old)
                item.Dispose();
            bool menuBar = strip is MenuStrip;
            foreach (ToolBase tool in tools)
            {
                if (tool.InstanceProps.IsFirstInGroup && strip.Items.Count > 0)
                    strip.Items.Add(new ToolStripSeparator());
                ToolStripItem item = tool.MakeItem(menuBar && !(tool is ComboBoxTool) && !(tool is TextBoxTool));
                strip.Items.Add(item);
                tool.ApplyTo(item);
            }
            strip.Visible = visible;
            strip.ResumeLayout();
            manager.SizeAreas();
        }

        public override string ToString() { return key; }
    }

    public class ToolbarsCollection : IEnumerable
    {
        private List<UltraToolbar> list = new List<UltraToolbar>();
        private UltraToolbarsManager manager;

        internal ToolbarsCollection(UltraToolbarsManager manager) { this.manager = manager; }

        public int Count { get { return list.Count; } }

        public UltraToolbar this[int index] { get { return list[index]; } }

        public UltraToolbar this[string key]
        {
            get
            {
                foreach (UltraToolbar toolbar in list)
                {
                    if (toolbar.Key == key)
                        return toolbar;
                }
                throw new KeyNotFoundException(key);
            }
        }

        public bool Exists(string key)
        {
            foreach (UltraToolbar toolbar in list)
            {
                if (toolbar.Key == key)
                    return true;
            }
            return false;
        }

        public int Add(UltraToolbar toolbar)
        {
            toolbar.manager = manager;
            list.Add(toolbar);
            manager.BuildUi();
            return list.Count - 1;
        }

        public UltraToolbar AddToolbar(string key)
        {
            UltraToolbar toolbar = new UltraToolbar(key);
            Add(toolbar);
            return toolbar;
        }

        public void AddRange(UltraToolbar[] toolbars)
        {
            foreach (UltraToolbar toolbar in toolbars)
            {
                toolbar.manager = manager;
                list.Add(toolbar);
            }
            manager.BuildUi();
        }

        public void Remove(UltraToolbar toolbar)
        {
            if (list.Remove(toolbar))
            {
                toolbar.manager = null;
                if (toolbar.strip != null)
                {
                    toolbar.strip.Dispose();
                    toolbar.strip = null;
                }
                manager.BuildUi();
            }
        }

        public int IndexOf(UltraToolbar toolbar) { return list.IndexOf(toolbar); }

        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
    }

    /// <summary>The strip of a form's edge that holds the toolbars docked on that side.</summary>
    public class UltraToolbarsDockArea : Panel
    {
        private DockedPosition dockedPosition = DockedPosition.Top;
        private UltraToolbarsManager toolbarsManager;

        public UltraToolbarsDockArea()
        {
            Dock = DockStyle.Top;
        }

        public DockedPosition DockedPosition
        {
            get { return dockedPosition; }
            set
            {
                dockedPosition = value;
                switch (value)
                {
                    case DockedPosition.Bottom: Dock = DockStyle.Bottom; break;
                    case DockedPosition.Left: Dock = DockStyle.Left; break;
                    case DockedPosition.Right: Dock = DockStyle.Right; break;
                    default: Dock = DockStyle.Top; break;
                }
            }
        }

        public UltraToolbarsManager ToolbarsManager
        {
            get { return toolbarsManager; }
            set
            {
                if (toolbarsManager == value)
                    return;
                if (toolbarsManager != null)
                    toolbarsManager.dockAreas.Remove(this);
                toolbarsManager = value;
                if (value != null)
                {
                    value.dockAreas.Add(this);
                    value.BuildUi();
                }
            }
        }
    }

    /// <summary>
    /// Holds a form's tools and toolbars, shows them on the form and reports their use through its events.
    /// </summary>
    public class UltraToolbarsManager : Component, ISupportInitialize
    {
        private static readonly List<UltraToolbarsManager> managers = new List<UltraToolbarsManager>();
        private static ShortcutFilter shortcutFilter;

        private ToolsCollection tools;
        private ToolbarsCollection toolbars;
        internal List<UltraToolbarsDockArea> dockAreas = new List<UltraToolbarsDockArea>();
        private List<UltraToolbarsDockArea> ownAreas = new List<UltraToolbarsDockArea>();
        private ContainerControl dockWithinContainer;
        private Type dockWithinContainerBaseType;
        private int designerFlags;
        private int showFullMenusDelay;
        private Color imageTransparentColor = Color.Empty;
        private ToolbarStyle style = ToolbarStyle.Default;
        private ImageList imageListSmall;
        private ImageList imageListLarge;
        private int initCount;
        private ToolBase activeTool;
        private ContextMenuStrip popup;

        public UltraToolbarsManager()
        {
            tools = new ToolsCollection(this, null);
            toolbars = new ToolbarsCollection(this);
            lock (managers)
                managers.Add(this);
            if (shortcutFilter == null)
            {
                shortcutFilter = new ShortcutFilter();
                Application.AddMessageFilter(shortcutFilter);
            }
        }

        public UltraToolbarsManager(IContainer container) : this()
        {
            if (container != null)
                container.Add(this);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                lock (managers)
                    managers.Remove(this);
                if (popup != null)
                    popup.Dispose();
            }
            base.Dispose(disposing);
        }

        public event ToolClickEventHandler ToolClick;
        /// <summary>
        /// ToolDoubleClick is never raised in this stub, unlike Infragistics, which raises it when
        /// a tool is double-clicked.
        /// </summary>
        public event ToolEventHandler ToolDoubleClick;
        public event ToolEventHandler ToolValueChanged;
        public event ToolEventHandler AfterToolActivate;
        public event ToolEventHandler AfterToolDeactivate;
        public event CancelableToolEventHandler BeforeToolActivate;
        public event BeforeToolDropdownEventHandler BeforeToolDropdown;
        public event ToolDropdownEventHandler AfterToolDropdown;
        public event ToolDropdownEventHandler AfterToolCloseup;
        public event ToolKeyEventHandler ToolKeyDown;
        public event ToolKeyEventHandler ToolKeyUp;
        public event ToolKeyPressEventHandler ToolKeyPress;
        /// <summary>
        /// BeforeDisplayCustomizeDialog is never raised in this stub, which has no customize
        /// dialog; Infragistics raises it before showing its customize dialog.
        /// </summary>
        public event BeforeDisplayCustomizeDialogEventHandler BeforeDisplayCustomizeDialog;

        public ToolsCollection Tools { get { return tools; } }

        public ToolbarsCollection Toolbars { get { return toolbars; } }

        public int DesignerFlags { get { return designerFlags; } set { designerFlags = value; } }

        /// <summary>
        /// ShowFullMenusDelay is only stored in this stub, unlike Infragistics, which uses it for
        /// the pause before a shortened menu expands to show all its tools.
        /// </summary>
        public int ShowFullMenusDelay { get { return showFullMenusDelay; } set { showFullMenusDelay = value; } }

        public Color ImageTransparentColor
        {
            get { return imageTransparentColor; }
            set { imageTransparentColor = value; transparentImages.Clear(); RefreshItems(); }
        }

        /// <summary>
        /// Style is only stored in this stub and has no effect on the strips, unlike Infragistics,
        /// which draws its toolbars and menus in the chosen style.
        /// </summary>
        public ToolbarStyle Style { get { return style; } set { style = value; } }

        public ImageList ImageListSmall { get { return imageListSmall; } set { imageListSmall = value; RefreshItems(); } }

        /// <summary>
        /// ImageListLarge is stored but never read in this stub, so tools never show a large image,
        /// whereas Infragistics takes large tool images from this list.
        /// </summary>
        public ImageList ImageListLarge { get { return imageListLarge; } set { imageListLarge = value; } }

        public Type DockWithinContainerBaseType { get { return dockWithinContainerBaseType; } set { dockWithinContainerBaseType = value; } }

        /// <summary>The form or container whose edges get the toolbars.</summary>
        public ContainerControl DockWithinContainer
        {
            get { return dockWithinContainer; }
            set { dockWithinContainer = value; BuildUi(); }
        }

        internal bool Initializing { get { return initCount > 0; } }

        private Dictionary<Image, Image> transparentImages = new Dictionary<Image, Image>();

        /// <summary>The image with ImageTransparentColor made transparent (made once per image).</summary>
        internal Image TransparentImage(Image image)
        {
            Bitmap bitmap = image as Bitmap;
            if (bitmap == null || imageTransparentColor.IsEmpty)
                return image;
            Image result;
            if (!transparentImages.TryGetValue(image, out result))
            {
                Bitmap copy = new Bitmap(bitmap);
                copy.MakeTransparent(imageTransparentColor);
                result = copy;
                transparentImages[image] = result;
            }
            return result;
        }

        internal ToolBase ActiveTool { get { return activeTool; } }

        private Form ContainerForm
        {
            get
            {
                if (dockWithinContainer == null)
                    return null;
                Form form = dockWithinContainer as Form;
                return form != null ? form : dockWithinContainer.FindForm();
            }
        }

        /// <summary>The manager of the form, or null.</summary>
        public static UltraToolbarsManager FromForm(Form form)
        {
            if (form == null)
                return null;
            lock (managers)
            {
                foreach (UltraToolbarsManager manager in managers)
                {
                    if (manager.dockWithinContainer == form)
                        return manager;
                }
                foreach (UltraToolbarsManager manager in managers)
                {
                    if (manager.ContainerForm == form)
                        return manager;
                }
            }
            return null;
        }

        /// <summary>The manager of the active MDI child of this manager's form, or null.</summary>
        public UltraToolbarsManager ActiveMdiChildManager
        {
            get
            {
                Form form = ContainerForm;
                if (form == null || !form.IsMdiContainer)
                    return null;
                return FromForm(form.ActiveMdiChild);
            }
        }

        /// <summary>The manager of the MDI parent of this manager's form, or null.</summary>
        public UltraToolbarsManager MdiParentManager
        {
            get
            {
                Form form = ContainerForm;
                if (form == null || form.MdiParent == null)
                    return null;
                return FromForm(form.MdiParent);
            }
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0)
                initCount--;
            BuildUi();
        }

        /// <summary>Remakes the toolbars' items, so instances placed before their root tool existed pick it up.</summary>
        internal void RootToolsChanged()
        {
            if (Initializing)
                return;
            foreach (UltraToolbar toolbar in toolbars)
            {
                if (toolbar.strip != null)
                    toolbar.FillStrip();
            }
        }

        /// <summary>Makes each dock area as deep as the visible toolbars in it.</summary>
        internal void SizeAreas()
        {
            foreach (UltraToolbarsDockArea area in AllAreas())
            {
                bool vertical = area.DockedPosition == DockedPosition.Left || area.DockedPosition == DockedPosition.Right;
                int depth = 0;
                foreach (Control child in area.Controls)
                {
                    ToolStrip strip = child as ToolStrip;
                    if (strip == null || !IsStripShown(strip))
                        continue;
                    Size preferred = strip.GetPreferredSize(Size.Empty);
                    depth += vertical ? preferred.Width : preferred.Height;
                }
                if (vertical)
                    area.Width = depth;
                else
                    area.Height = depth;
            }
        }

        private bool IsStripShown(ToolStrip strip)
        {
            foreach (UltraToolbar toolbar in toolbars)
            {
                if (toolbar.strip == strip)
                    return toolbar.Visible;
            }
            return false;
        }

        private void RefreshItems()
        {
            foreach (ToolBase tool in tools)
                tool.UpdateUi();
        }

        /// <summary>(Re)makes the strips of all toolbars in the dock areas of the form.</summary>
        internal void BuildUi()
        {
            if (Initializing || dockWithinContainer == null)
                return;
            dockWithinContainer.SuspendLayout();
            try
            {
                List<UltraToolbar> ordered = new List<UltraToolbar>();
                foreach (UltraToolbar toolbar in toolbars)
                    ordered.Add(toolbar);
                ordered.Sort(delegate(UltraToolbar a, UltraToolbar b)
                {
                    int c = a.DockedRow.CompareTo(b.DockedRow);
                    return c != 0 ? c : a.DockedColumn.CompareTo(b.DockedColumn);
                });
                foreach (UltraToolbarsDockArea area in AllAreas())
                    area.SuspendLayout();
                foreach (UltraToolbar toolbar in ordered)
                {
                    if (toolbar.strip == null || (toolbar.strip is MenuStrip) != toolbar.IsMainMenuBar)
                    {
                        if (toolbar.strip != null)
                            toolbar.strip.Dispose();
                        toolbar.strip = toolbar.IsMainMenuBar ? new MenuStrip() : new ToolStrip();
                        toolbar.strip.Text = toolbar.Text;
                        toolbar.strip.GripStyle = ToolStripGripStyle.Hidden;
                        toolbar.strip.CanOverflow = !toolbar.IsMainMenuBar;
                        toolbar.FillStrip();
                    }
                    UltraToolbarsDockArea area = AreaFor(toolbar.DockedPosition);
                    bool vertical = toolbar.DockedPosition == DockedPosition.Left || toolbar.DockedPosition == DockedPosition.Right;
                    toolbar.strip.Dock = vertical ? DockStyle.Left : DockStyle.Top;
                    toolbar.strip.LayoutStyle = vertical ? ToolStripLayoutStyle.VerticalStackWithOverflow : ToolStripLayoutStyle.HorizontalStackWithOverflow;
                    if (toolbar.strip.Parent != area)
                        area.Controls.Add(toolbar.strip);
                    // Docked controls are laid out from the back; bringing each row forward in turn puts the first row outermost.
                    toolbar.strip.BringToFront();
                    toolbar.strip.Visible = toolbar.Visible;
                }
                foreach (UltraToolbarsDockArea area in AllAreas())
                    area.ResumeLayout();
                SizeAreas();
            }
            finally
            {
                dockWithinContainer.ResumeLayout();
            }
        }

        private List<UltraToolbarsDockArea> AllAreas()
        {
            List<UltraToolbarsDockArea> all = new List<UltraToolbarsDockArea>(dockAreas);
            foreach (UltraToolbarsDockArea area in ownAreas)
            {
                if (!all.Contains(area))
                    all.Add(area);
            }
            return all;
        }

        private UltraToolbarsDockArea AreaFor(DockedPosition position)
        {
            // A floating toolbar is placed in the top dock area in this stub, unlike Infragistics,
            // which shows a toolbar with DockedPosition.Floating in its own window over the form.
            if (position == DockedPosition.Floating)
                position = DockedPosition.Top;
            foreach (UltraToolbarsDockArea area in dockAreas)
            {
                if (area.DockedPosition == position)
                    return area;
            }
            UltraToolbarsDockArea made = new UltraToolbarsDockArea();
            made.DockedPosition = position;
            ownAreas.Add(made);
            made.ToolbarsManager = this;
            dockWithinContainer.Controls.Add(made);
            return made;
        }

        /// <summary>Shows the root popup menu with the given key as a context menu at the mouse position.</summary>
        public void ShowPopup(string key, Control owner)
        {
            PopupMenuTool menu = tools.Find(key) as PopupMenuTool;
            if (menu == null)
                throw new ArgumentException("No popup menu tool with the key '" + key + "' exists.");
            if (popup == null)
            {
                popup = new ContextMenuStrip();
                popup.Closed += delegate
                {
                    PopupMenuTool shown = popup.Tag as PopupMenuTool;
                    if (shown != null)
                        OnAfterToolCloseup(new ToolDropdownEventArgs(shown));
                };
            }
            popup.Tag = menu;
            if (!menu.OpenDropDown(popup))
                return;
            Point location = Control.MousePosition;
            if (owner != null && owner.IsHandleCreated)
                popup.Show(owner, owner.PointToClient(location));
            else
                popup.Show(location);
            OnAfterToolDropdown(new ToolDropdownEventArgs(menu));
        }

        public void ShowPopup(string key)
        {
            ShowPopup(key, null);
        }

        internal void ActivateTool(ToolBase tool)
        {
            CancelableToolEventArgs before = new CancelableToolEventArgs(tool);
            if (BeforeToolActivate != null)
                BeforeToolActivate(this, before);
            if (before.Cancel)
                return;
            activeTool = tool;
            if (AfterToolActivate != null)
                AfterToolActivate(this, new ToolEventArgs(tool));
        }

        internal void DeactivateTool(ToolBase tool)
        {
            if (activeTool != tool)
                return;
            activeTool = null;
            if (AfterToolDeactivate != null)
                AfterToolDeactivate(this, new ToolEventArgs(tool));
        }

        protected internal virtual void OnToolClick(ToolClickEventArgs e)
        {
            if (ToolClick != null)
                ToolClick(this, e);
        }

        protected internal virtual void OnToolValueChanged(ToolEventArgs e)
        {
            if (ToolValueChanged != null)
                ToolValueChanged(this, e);
        }

        protected internal virtual void OnBeforeToolDropdown(BeforeToolDropdownEventArgs e)
        {
            if (BeforeToolDropdown != null)
                BeforeToolDropdown(this, e);
        }

        protected internal virtual void OnAfterToolDropdown(ToolDropdownEventArgs e)
        {
            if (AfterToolDropdown != null)
                AfterToolDropdown(this, e);
        }

        protected internal virtual void OnAfterToolCloseup(ToolDropdownEventArgs e)
        {
            if (AfterToolCloseup != null)
                AfterToolCloseup(this, e);
        }

        protected internal virtual void OnToolKeyDown(ToolKeyEventArgs e)
        {
            if (ToolKeyDown != null)
                ToolKeyDown(this, e);
        }

        protected internal virtual void OnToolKeyUp(ToolKeyEventArgs e)
        {
            if (ToolKeyUp != null)
                ToolKeyUp(this, e);
        }

        protected internal virtual void OnToolKeyPress(ToolKeyPressEventArgs e)
        {
            if (ToolKeyPress != null)
                ToolKeyPress(this, e);
        }

        /// <summary>Clicks the enabled, visible root tool whose shortcut is the given key; false if none.</summary>
        internal bool ProcessShortcut(Keys keyData)
        {
            foreach (ToolBase tool in tools)
            {
                SharedProps props = tool.SharedPropsInternal;
                if (props.Shortcut != Shortcut.None && (Keys)props.Shortcut == keyData && props.Enabled && props.Visible)
                {
                    tool.OnUiClick();
                    return true;
                }
            }
            return false;
        }

        /// <summary>Routes key presses in a form that has a manager to the tool with that shortcut.</summary>
        private class ShortcutFilter : IMessageFilter
        {
            public bool PreFilterMessage(ref Message m)
            {
                const int WM_KEYDOWN = 0x0100;
                const int WM_SYSKEYDOWN = 0x0104;
                if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
                    return false;
                Keys keyData = (Keys)(m.WParam.ToInt64() & 0xFFFF) | Control.ModifierKeys;
                if ((keyData & (Keys.Control | Keys.Alt)) == Keys.None && ((keyData & Keys.KeyCode) < Keys.F1 || (keyData & Keys.KeyCode) > Keys.F24)
                    && (keyData & Keys.KeyCode) != Keys.Delete && (keyData & Keys.KeyCode) != Keys.Insert)
                    return false;
                Control control = Control.FromChildHandle(m.HWnd);
                Form form = control == null ? null : control.FindForm();
                while (form != null)
                {
                    UltraToolbarsManager manager = FromForm(form);
                    if (manager != null && manager.ProcessShortcut(keyData))
                        return true;
                    form = form.MdiParent;
                }
                return false;
            }
        }
    }
}
