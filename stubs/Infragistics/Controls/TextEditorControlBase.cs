// Working replacement written from this project's callers: the common base of the editor controls. The control shows
// its value through an embeddable editor element and edits it in the editor's text box while it has the focus.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
    /// <summary>
    /// Keeps the control's value in one field and shows it through an embeddable editor that a
    /// subclass's CreateEditor builds on first use, with an owner object that answers every editor
    /// query from the control's own settings. Focus entering a control that is not read-only (or is
    /// always in edit mode) puts the editor into edit mode on the control's single editor element
    /// and focuses its text box; leaving ends edit mode and commits the edit, or with
    /// AlwaysInEditMode keeps the text box up and still commits. While a commit runs, the
    /// committing flag makes Value read the stored field and keeps editor value changes from
    /// raising ValueChanged a second time. Subclasses change behaviour through ButtonWidth, the
    /// Internal properties, CommitEditValue, ConfigureTextBox and OnEditorKeyPress.
    /// </summary>
    public abstract class TextEditorControlBase : UltraControlBase, ISupportInitialize
    {
        private object value;
        private bool alwaysInEditMode;
        private bool readOnly;
        private string nullText = string.Empty;
        private string formatString;
        private EmbeddableEditorOwnerBase owner;
        private EmbeddableEditorBase editor;
        private readonly AppearanceHolder appearance;
        private bool initializing;
        private bool committing;

        public event EventHandler ValueChanged;
        public event EventHandler AfterEnterEditMode;
        public event EventHandler AfterExitEditMode;

        protected TextEditorControlBase()
        {
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
            BackColor = SystemColors.Window;
            appearance = new AppearanceHolder(this);
        }

        #region owner and editor

        /// <summary>The owner the editor asks for the value and its settings.</summary>
        protected EmbeddableEditorOwnerBase Owner
        {
            get
            {
                if (owner == null)
                    owner = CreateOwner();
                return owner;
            }
        }

        protected virtual EmbeddableEditorOwnerBase CreateOwner()
        {
            return new TextEditorControlOwner(this);
        }

        protected abstract EmbeddableEditorBase CreateEditor(EmbeddableEditorOwnerBase owner);

        /// <summary>The embeddable editor that shows and edits the value.</summary>
        [Browsable(false)]
        public EmbeddableEditorBase Editor
        {
            get
            {
                if (editor == null)
                {
                    editor = CreateEditor(Owner);
                    editor.ValueChanged += OnEditorValueChanged;
                    editor.BeforeExitEditMode += OnEditorBeforeExitEditMode;
                    editor.AfterEnterEditMode += OnEditorAfterEnterEditMode;
                    editor.AfterExitEditMode += OnEditorAfterExitEditMode;
                    EditorWithText textEditor = editor as EditorWithText;
                    if (textEditor != null)
                    {
                        textEditor.TextBox.KeyDown += delegate (object sender, KeyEventArgs e) { OnKeyDown(e); };
                        textEditor.TextBox.KeyUp += delegate (object sender, KeyEventArgs e) { OnKeyUp(e); };
                        textEditor.TextBox.KeyPress += delegate (object sender, KeyPressEventArgs e) { OnEditorKeyPress(e); };
                    }
                }
                return editor;
            }
        }

        protected override ControlUIElementBase CreateControlUIElement()
        {
            return new EditorControlUIElement(this);
        }

        /// <summary>The room at the right of the control kept for a drop-down button.</summary>
        internal virtual int ButtonWidth { get { return 0; } }

        internal Rectangle EditorRect
        {
            get
            {
                Rectangle rect = ClientRectangle;
                rect.Width = Math.Max(0, rect.Width - ButtonWidth);
                return rect;
            }
        }

        /// <summary>The control's element: one editor element over the control, less the button room.</summary>
        private sealed class EditorControlUIElement : ControlUIElementBase
        {
            private readonly TextEditorControlBase control;

            internal EditorControlUIElement(TextEditorControlBase control)
                : base(control)
            {
                this.control = control;
            }

            protected override void PositionChildElements()
            {
                UIElementsCollection old = childElementsCollection;
                childElementsCollection = null;
                EmbeddableUIElementBase existing = null;
                if (old != null)
                    foreach (UIElement element in old)
                        if (element is EmbeddableUIElementBase)
                            existing = (EmbeddableUIElementBase)element;
                EmbeddableUIElementBase editorElement = control.Editor.GetEmbeddableElement(this, control.Owner, null, true, true, true, false, existing);
                editorElement.Rect = control.EditorRect;
                ChildElements.Add(editorElement);
            }
        }

        internal EmbeddableUIElementBase EditorElement
        {
            get
            {
                UIElement.VerifyChildElements(true);
                return UIElement.GetDescendant(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase;
            }
        }

        #endregion

        #region value

        /// <summary>The value being shown or edited.</summary>
        [Bindable(true)]
        public virtual object Value
        {
            get
            {
                if (IsInEditMode && !committing)
                    return Editor.Value;
                return value;
            }
            set
            {
                if (IsInEditMode && !committing)
                    Editor.Value = value;
                SetValueInternal(value);
            }
        }

        internal void SetValueInternal(object newValue)
        {
            bool changed = !Equals(value, newValue);
            value = newValue;
            if (changed)
            {
                base.Text = Owner.GetValue(null) == null ? string.Empty : Editor.GetDisplayText(Owner, null);
                UIElement.DirtyChildElements(true);
                Invalidate();
                OnValueChanged(EventArgs.Empty);
            }
        }

        /// <summary>The value the owner hands the editor.</summary>
        internal object StoredValue { get { return value; } }

        /// <summary>The text shown: the edited text in edit mode, else the formatted value.</summary>
        public override string Text
        {
            get
            {
                EditorWithText textEditor = Editor as EditorWithText;
                if (textEditor != null && textEditor.IsInEditMode)
                    return textEditor.CurrentEditText;
                return Editor.GetDisplayText(Owner, null);
            }
            set { SetTextInternal(value); }
        }

        /// <summary>Puts text in the control; the value becomes what the text stands for.</summary>
        internal virtual void SetTextInternal(string text)
        {
            EditorWithText textEditor = Editor as EditorWithText;
            if (textEditor != null && textEditor.IsInEditMode)
                textEditor.SetText(text);
            SetValueInternal(text);
            base.Text = text;
        }

        protected virtual void OnValueChanged(EventArgs e)
        {
            if (ValueChanged != null)
                ValueChanged(this, e);
        }

        private void OnEditorValueChanged(object sender, EventArgs e)
        {
            if (IsInEditMode && !committing)
            {
                OnValueChanged(EventArgs.Empty);
                OnTextChanged(EventArgs.Empty);
            }
        }

        #endregion

        #region settings

        public AppearanceBase Appearance
        {
            get { return appearance.Appearance; }
            set { appearance.Appearance = value; }
        }

        internal bool HasAppearance { get { return appearance.HasAppearance; } }

        /// <summary>Whether the editor stays in edit mode (its text box shown) even without the focus.</summary>
        [DefaultValue(false)]
        public bool AlwaysInEditMode
        {
            get { return alwaysInEditMode; }
            set
            {
                alwaysInEditMode = value;
                if (value && IsHandleCreated && !initializing)
                    EnterEditMode();
            }
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                EditorWithText textEditor = Editor as EditorWithText;
                if (textEditor != null && textEditor.IsInEditMode)
                    textEditor.TextBox.ReadOnly = value;
            }
        }

        /// <summary>The text shown when the value is empty.</summary>
        public string NullText
        {
            get { return nullText; }
            set
            {
                nullText = value ?? string.Empty;
                UIElement.DirtyChildElements(true);
                Invalidate();
            }
        }

        /// <summary>The .NET format the value is shown with; null for the default.</summary>
        public string FormatString
        {
            get { return formatString; }
            set
            {
                formatString = value;
                UIElement.DirtyChildElements(true);
                Invalidate();
            }
        }

        internal virtual bool IsMultiLineInternal { get { return false; } }
        internal virtual bool IsReadOnlyInternal { get { return readOnly; } }
        internal virtual IValueList ValueListInternal { get { return null; } }
        internal virtual Type DataTypeInternal { get { return value == null || value is DBNull ? typeof(string) : value.GetType(); } }

        #endregion

        #region edit mode

        [Browsable(false)]
        public bool IsInEditMode
        {
            get { return editor != null && editor.IsInEditMode; }
        }

        /// <summary>Puts the editor into edit mode on the control's element.</summary>
        protected bool EnterEditMode()
        {
            if (IsInEditMode)
                return true;
            EmbeddableUIElementBase element = EditorElement;
            return element != null && Editor.EnterEditMode(element);
        }

        /// <summary>Leaves edit mode, keeping the edited value when applyChanges is true.</summary>
        protected bool ExitEditMode(bool forceExit, bool applyChanges)
        {
            if (!IsInEditMode)
                return true;
            return Editor.ExitEditMode(forceExit, applyChanges);
        }

        protected virtual void OnBeforeExitEditMode(BeforeExitEditModeEventArgs e)
        {
        }

        protected virtual void OnAfterExitEditMode(EventArgs e)
        {
            if (AfterExitEditMode != null)
                AfterExitEditMode(this, e);
        }

        protected virtual void OnAfterEnterEditMode(EventArgs e)
        {
            if (AfterEnterEditMode != null)
                AfterEnterEditMode(this, e);
        }

        private void OnEditorBeforeExitEditMode(object sender, BeforeExitEditModeEventArgs e)
        {
            OnBeforeExitEditMode(e);
            if (e.Cancel && !e.ForceExit)
                return;
            if (e.ApplyChanges)
            {
                object edited = Editor.Value;
                committing = true;
                try
                {
                    CommitEditValue(edited);
                }
                finally
                {
                    committing = false;
                }
            }
        }

        /// <summary>Stores the value the text box holds when edit mode ends.</summary>
        internal virtual void CommitEditValue(object edited)
        {
            SetValueInternal(edited);
        }

        private void OnEditorAfterEnterEditMode(object sender, EventArgs e)
        {
            ConfigureTextBox();
            OnAfterEnterEditMode(EventArgs.Empty);
        }

        private void OnEditorAfterExitEditMode(object sender, EventArgs e)
        {
            Invalidate();
            OnAfterExitEditMode(EventArgs.Empty);
        }

        /// <summary>Applies the control's own text box settings after the editor shows its text box.</summary>
        internal virtual void ConfigureTextBox()
        {
            EditorWithText textEditor = Editor as EditorWithText;
            if (textEditor != null)
                textEditor.TextBox.ReadOnly = IsReadOnlyInternal;
        }

        /// <summary>Called for each character typed while in edit mode; the base passes it on to OnKeyPress.</summary>
        protected virtual void OnEditorKeyPress(KeyPressEventArgs e)
        {
            OnKeyPress(e);
        }

        [Browsable(false)]
        public int SelectionStart
        {
            get
            {
                EditorWithText textEditor = Editor as EditorWithText;
                return textEditor != null && textEditor.IsInEditMode ? textEditor.TextBox.SelectionStart : 0;
            }
            set
            {
                EditorWithText textEditor = Editor as EditorWithText;
                if (textEditor != null && textEditor.IsInEditMode)
                    textEditor.TextBox.SelectionStart = Math.Max(0, value);
            }
        }

        [Browsable(false)]
        public int SelectionLength
        {
            get
            {
                EditorWithText textEditor = Editor as EditorWithText;
                return textEditor != null && textEditor.IsInEditMode ? textEditor.TextBox.SelectionLength : 0;
            }
            set
            {
                EditorWithText textEditor = Editor as EditorWithText;
                if (textEditor != null && textEditor.IsInEditMode)
                    textEditor.TextBox.SelectionLength = Math.Max(0, value);
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (alwaysInEditMode)
                EnterEditMode();
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            if (!IsReadOnlyInternal || alwaysInEditMode)
            {
                EnterEditMode();
                EditorWithText textEditor = Editor as EditorWithText;
                if (textEditor != null && textEditor.IsInEditMode && !textEditor.TextBox.Focused)
                    textEditor.TextBox.Focus();
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            if (!alwaysInEditMode)
                ExitEditMode(true, true);
            else if (IsInEditMode)
            {
                // Keep the text box up but store what was typed.
                object edited = Editor.Value;
                committing = true;
                try
                {
                    CommitEditValue(edited);
                }
                finally
                {
                    committing = false;
                }
            }
            base.OnLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!Focused && !ContainsFocus && CanFocus)
                Focus();
            base.OnMouseDown(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (IsInEditMode)
            {
                EmbeddableUIElementBase element = Editor.ElementBeingEdited;
                if (element != null)
                    element.Rect = EditorRect;
                EditorWithText textEditor = Editor as EditorWithText;
                if (textEditor != null && element != null)
                    textEditor.TextBox.PositionControl(element.RectInsideBorders);
            }
            else if (editor != null)
                UIElement.DirtyChildElements(true);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        public void BeginInit()
        {
            initializing = true;
        }

        public void EndInit()
        {
            initializing = false;
            if (alwaysInEditMode && IsHandleCreated)
                EnterEditMode();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && editor != null)
            {
                editor.Dispose();
                editor = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region owner answers

        internal string NullTextInternal { get { return nullText; } }
        internal string FormatStringInternal { get { return formatString; } }

        internal bool ResolveControlAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
        {
            if (HasAppearance)
                Appearance.MergeData(ref appData, ref flags);
            AppearanceData own = new AppearanceData();
            own.BackColor = Enabled ? BackColor : SystemColors.Control;
            own.ForeColor = Enabled ? ForeColor : SystemColors.GrayText;
            AppearanceData.Merge(ref appData, ref own, ref flags);
            return true;
        }

        #endregion
    }

    /// <summary>The owner of a text editor control's editor: every answer comes from the control.</summary>
    internal sealed class TextEditorControlOwner : EmbeddableEditorOwnerBase
    {
        private readonly TextEditorControlBase control;

        internal TextEditorControlOwner(TextEditorControlBase control)
        {
            this.control = control;
        }

        public override object GetValue(object context) { return control.StoredValue; }
        public override Control GetControl(object context) { return control; }
        public override Type GetDataType(object context) { return control.DataTypeInternal; }
        public override bool IsEnabled(object context) { return control.Enabled; }
        public override bool IsMultiLine(object context) { return control.IsMultiLineInternal; }
        public override bool IsReadOnly(object context) { return control.IsReadOnlyInternal; }
        public override bool IsEditorAlwaysInEditMode(EmbeddableEditorBase editor) { return control.AlwaysInEditMode; }
        public override IValueList GetValueList(object context) { return control.ValueListInternal; }

        public override bool GetNullText(object context, out string nullText)
        {
            nullText = control.NullTextInternal;
            return !string.IsNullOrEmpty(nullText);
        }

        public override void GetFormatInfo(object context, out string format, out IFormatProvider provider)
        {
            format = control.FormatStringInternal;
            provider = System.Globalization.CultureInfo.CurrentCulture;
        }

        public override bool ResolveAppearance(object context, ref AppearanceData appData, ref AppearancePropFlags flags, EmbeddableEditorArea editorArea, bool allowNull, string hotTrackKey)
        {
            return control.ResolveControlAppearance(ref appData, ref flags);
        }
    }
}
