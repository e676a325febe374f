// Working replacement for the library's embeddable-editor framework, written from this project's callers: an editor
// shows and edits the value its owner (a grid cell, a combo ...) hands it; the owner is asked for the value, its
// type, format, appearance and limits; the editor builds the UI element that shows the value and, in edit mode,
// a text box that edits it, running values through its data filter.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>The side that hosts an editor: it is asked about the value the editor shows and how to show it.</summary>
    public abstract class EmbeddableEditorOwnerBase
    {
        private readonly Hashtable editorContexts = new Hashtable();

        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        public event KeyEventHandler KeyUp;

        protected EmbeddableEditorOwnerBase()
        {
        }

        protected void RaiseKeyDown(KeyEventArgs e)
        {
            KeyEventHandler handler = KeyDown;
            if (handler != null)
                handler(this, e);
        }

        protected void RaiseKeyPress(KeyPressEventArgs e)
        {
            KeyPressEventHandler handler = KeyPress;
            if (handler != null)
                handler(this, e);
        }

        protected void RaiseKeyUp(KeyEventArgs e)
        {
            KeyEventHandler handler = KeyUp;
            if (handler != null)
                handler(this, e);
        }

        /// <summary>The value the editor shows for context.</summary>
        public abstract object GetValue(object context);

        public virtual bool DesignMode { get { return false; } }
        public virtual bool EnterEditModeOnClick(object context) { return true; }
        public virtual Control GetControl(object context) { return null; }

        public virtual Type GetDataType(object context)
        {
            object value = GetValue(context);
            return value == null || value is DBNull ? typeof(object) : value.GetType();
        }

        public virtual void GetFormatInfo(object context, out string format, out IFormatProvider provider)
        {
            format = null;
            provider = null;
        }

        public virtual bool IsEnabled(object context)
        {
            Control control = GetControl(context);
            return control == null || control.Enabled;
        }

        public virtual bool IsNullable(object context) { return true; }

        /// <summary>Merges the owner's appearance for context into appData; true when the owner resolved it.</summary>
        public virtual bool ResolveAppearance(object context, ref AppearanceData appData, ref AppearancePropFlags flags, EmbeddableEditorArea editorArea, bool allowNull, string hotTrackKey)
        {
            return false;
        }

        public bool ResolveAppearance(object context, ref AppearanceData appData, ref AppearancePropFlags flags, EmbeddableEditorArea editorArea, bool hotTracking)
        {
            return ResolveAppearance(context, ref appData, ref flags, editorArea, false, hotTracking ? "HotTrack" : null);
        }

        public virtual bool ResolveDefaultAppearance(object context, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea editorArea, bool allowNull, string hotTrackKey)
        {
            return false;
        }

        public virtual bool ShouldDrawFocus(object context) { return false; }
        public virtual EmbeddableEditorBase GetEditor(object context) { return null; }
        public virtual bool CanProcessMouseWheel(object context) { return true; }
        public virtual CharacterCasing GetCharacterCasing(object context) { return CharacterCasing.Normal; }

        /// <summary>The input mask for context and how its value is read, shown and copied; false when there is none.</summary>
        public virtual bool GetMaskInfo(object context, out string mask, out Infragistics.Win.UltraWinMaskedEdit.MaskMode dataMode, out Infragistics.Win.UltraWinMaskedEdit.MaskMode displayMode, out Infragistics.Win.UltraWinMaskedEdit.MaskMode clipMode)
        {
            mask = null;
            dataMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            displayMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.IncludeLiterals;
            clipMode = Infragistics.Win.UltraWinMaskedEdit.MaskMode.Raw;
            return false;
        }

        public virtual bool GetMaxLength(object context, out int maxLength)
        {
            maxLength = 0;
            return false;
        }

        public virtual bool GetMaxLines(object context, out int maxLines)
        {
            maxLines = 0;
            return false;
        }

        public virtual object GetMaxValue(object context) { return null; }
        public virtual object GetMinValue(object context) { return null; }

        public virtual bool GetNullText(object context, out string nullText)
        {
            nullText = null;
            return false;
        }

        public virtual bool GetPadChar(object context, out char padChar)
        {
            padChar = ' ';
            return false;
        }

        public virtual bool GetPromptChar(object context, out char promptChar)
        {
            promptChar = '_';
            return false;
        }

        public virtual bool GetPasswordChar(object context, out char passwordChar)
        {
            passwordChar = '\0';
            return false;
        }

        public virtual Infragistics.Win.UltraWinSpellChecker.IUltraSpellChecker GetSpellChecker(object context) { return null; }
        public virtual IValueList GetValueList(object context) { return null; }
        public virtual bool IsEditorAlwaysInEditMode(EmbeddableEditorBase editor) { return false; }
        public virtual bool IsKeyMapped(Keys key, EmbeddableUIElementBase element) { return false; }
        public virtual bool IsMultiLine(object context) { return false; }
        public virtual bool IsVertical(object context) { return false; }
        public virtual bool IsReadOnly(object context) { return false; }
        public virtual bool MustSelectFromList(object context) { return false; }
        public virtual bool MustDisplayFromList(object context) { return false; }
        public virtual bool EnsureValueIsInList(object context) { return false; }
        public virtual bool WrapText(object context) { return IsMultiLine(context); }
        public virtual Size GetDropDownListOffset(object context) { return Size.Empty; }
        public virtual int GetDropDownListAdditionalWidth(object context) { return 0; }
        public virtual object GetExternalContext(object context) { return context; }

        public virtual ImageList GetImageList(object context) { return null; }
        public virtual ValueListsCollection GetValueListsCollection(object context) { return null; }

        public virtual bool GetSizeOfImages(object context, out Size imageSize)
        {
            ImageList images = GetImageList(context);
            imageSize = images == null ? Size.Empty : images.ImageSize;
            return images != null;
        }

        public virtual bool GetBorderStyle(object context, out UIElementBorderStyle style)
        {
            style = UIElementBorderStyle.Default;
            return false;
        }

        public virtual bool GetButtonStyle(object context, out UIElementButtonStyle style)
        {
            style = UIElementButtonStyle.Default;
            return false;
        }

        public virtual EmbeddableElementDisplayStyle GetDisplayStyle(object context) { return EmbeddableElementDisplayStyle.Standard; }
        public virtual bool IsHotTrackingEnabled(object context) { return false; }
        public virtual DefaultableBoolean DrawAsActive(object context) { return DefaultableBoolean.Default; }
        public virtual bool GetAutoEdit(object context) { return false; }
        public virtual AutoCompleteMode GetAutoCompleteMode(object context) { return AutoCompleteMode.Default; }

        public virtual bool GetPadding(object context, out Size size)
        {
            size = Size.Empty;
            return false;
        }

        public virtual void OnEnterEditor(EmbeddableEditorBase editor) { }
        public virtual void OnLeaveEditor(EmbeddableEditorBase editor) { }
        public virtual void OnEditorGotFocus(EmbeddableEditorBase editor) { }
        public virtual void OnEditorLostFocus(EmbeddableEditorBase editor) { }
        public virtual void OnEditorMouseDown(EmbeddableUIElementBase element, EmbeddableMouseDownEventArgs args) { }
        public virtual void OnEditorMouseUp(EmbeddableUIElementBase element, EmbeddableMouseEventArgs args) { }
        public virtual void OnEditorDoubleClick(EmbeddableUIElementBase element, EmbeddableClickEventArgs args) { }
        public virtual bool OnEditorClick(EmbeddableUIElementBase element, EmbeddableClickEventArgs args) { return false; }

        /// <summary>Asked before the editor enters edit mode on element; false keeps it out.</summary>
        protected virtual bool OnEditorBeforeEnterEditMode(EmbeddableEditorBase editor, EmbeddableUIElementBase element) { return true; }

        internal bool CanEnterEditMode(EmbeddableEditorBase editor, EmbeddableUIElementBase element)
        {
            return OnEditorBeforeEnterEditMode(editor, element);
        }

        public virtual void ShouldShowOverflowIndicator(object context, out bool showOnList, out bool showInInputField, out Image image)
        {
            showOnList = false;
            showInInputField = false;
            image = null;
        }

        public virtual ValueConstraint GetConstraints(object context)
        {
            object min = GetMinValue(context);
            object max = GetMaxValue(context);
            int maxLength;
            bool hasLength = GetMaxLength(context, out maxLength);
            if (min == null && max == null && !hasLength)
                return null;
            ValueConstraint constraint = new ValueConstraint();
            constraint.MinInclusive = min;
            constraint.MaxInclusive = max;
            if (hasLength)
                constraint.MaxLength = maxLength;
            return constraint;
        }

        public virtual bool GetGlyphInfo(GlyphType glyphType, object context, out GlyphInfoBase glyphInfo)
        {
            glyphInfo = null;
            return false;
        }

        public virtual Color GetImageTransparentColor(object context) { return Color.Transparent; }

        public virtual ContextMenu GetContextMenu(object context)
        {
            Control control = GetControl(context);
            return control == null ? null : control.ContextMenu;
        }

        public virtual ContextMenuStrip GetContextMenuStrip(object context)
        {
            Control control = GetControl(context);
            return control == null ? null : control.ContextMenuStrip;
        }

        public virtual bool GetAutoSizeEditInfo(object context, out bool allowAutoSize, out Size initialSize, out Size minimumSize)
        {
            allowAutoSize = false;
            initialSize = Size.Empty;
            minimumSize = Size.Empty;
            return false;
        }

        public virtual bool GetExtendedInfo(object context, ref object extendedInfo) { return false; }
        public virtual bool UseDefaultEditorCursor(object context) { return true; }
        public virtual ScrollBars GetTextBoxScrollBars(object context) { return ScrollBars.None; }

        /// <summary>The state the editor keeps for key (set with SetEditorContext), null when none.</summary>
        public virtual object GetEditorContext(object key)
        {
            return key == null ? null : editorContexts[key];
        }

        public virtual void SetEditorContext(object key, object value)
        {
            if (key == null)
                return;
            if (value == null)
                editorContexts.Remove(key);
            else
                editorContexts[key] = value;
        }

        public virtual bool ShowHotkeyPrefix(object context) { return false; }
        public virtual EmbeddableUIElementBase GetEditorElement(object context) { return null; }
        public virtual ShowInkButton GetShowInkButton(object context) { return ShowInkButton.Never; }
        public virtual void AccessibilityNotifyClients(object context, AccessibleEvents accEvent) { }

        public virtual Graphics GetCachedGraphics(object context)
        {
            Control control = GetControl(context);
            return control == null ? null : control.CreateGraphics();
        }

        public virtual void ReleaseCachedGraphics(Graphics graphics)
        {
            if (graphics != null)
                graphics.Dispose();
        }

        public virtual bool IsPrinting(object context) { return false; }
        public virtual TextRenderingMode GetTextRenderingMode(object context) { return TextRenderingMode.Default; }
        public virtual bool IsActionableAreaSupported(object context, ActionableArea actionableArea) { return true; }
        public virtual Infragistics.Win.AppStyling.ComponentRole GetComponentRole(object context) { return null; }
        public virtual Infragistics.Win.UltraWinScrollBar.ScrollBarLook GetScrollBarLook(object context) { return null; }
        public virtual bool AlwaysRaiseEditorButtonEvents(object context) { return false; }
        public virtual Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle GetScrollBarViewStyle(object context) { return Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle.Default; }
        public virtual bool SuppressEnterLeaveInvalidation(object context) { return false; }
        public virtual bool ShowKeyboardCues(object context) { return true; }

        public virtual TypeConverter GetTypeConverter(object key, out bool handled)
        {
            handled = false;
            return null;
        }

        public virtual EditorCheckedListSettings GetCheckedListSettings(object context) { return null; }

        public virtual ImeMode GetImeMode(object context)
        {
            Control control = GetControl(context);
            return control == null ? ImeMode.NoControl : control.ImeMode;
        }
    }

    /// <summary>An editor that shows its owner's value in a UI element and edits it in place.</summary>
    public abstract class EmbeddableEditorBase : IDisposable
    {
        /// <summary>What GetSize measures: the owner and context, and the width the text may take.</summary>
        public struct EditorSizeInfo
        {
            private EmbeddableEditorOwnerBase owner;
            private object ownerContext;
            private bool isToolTip;
            private int maxTextWidth;
            private object value;

            public EditorSizeInfo(EmbeddableEditorOwnerBase owner, object ownerContext, bool isToolTip, int maxTextWidth)
            {
                this.owner = owner;
                this.ownerContext = ownerContext;
                this.isToolTip = isToolTip;
                this.maxTextWidth = maxTextWidth;
                this.value = owner == null ? null : owner.GetValue(ownerContext);
            }

            public EmbeddableEditorOwnerBase Owner { get { return owner; } }
            public object OwnerContext { get { return ownerContext; } }
            public bool IsToolTip { get { return isToolTip; } }
            public int MaxTextWidth { get { return maxTextWidth; } set { maxTextWidth = value; } }
            public object Value { get { return value; } }
        }

        private EmbeddableEditorOwnerBase defaultOwner;
        private EmbeddableUIElementBase elementBeingEdited;
        private IEditorDataFilter dataFilter;
        private object editorValue;
        private bool disposed;

        public event EventHandler ValueChanged;
        public event CancelEventHandler BeforeEnterEditMode;
        public event EventHandler AfterEnterEditMode;
        public event BeforeExitEditModeEventHandler BeforeExitEditMode;
        public event EventHandler AfterExitEditMode;

        protected EmbeddableEditorBase()
        {
        }

        protected EmbeddableEditorBase(EmbeddableEditorOwnerBase defaultOwner)
        {
            this.defaultOwner = defaultOwner;
        }

        public EmbeddableEditorOwnerBase DefaultOwner { get { return defaultOwner; } set { defaultOwner = value; } }

        public IEditorDataFilter DataFilter { get { return dataFilter; } set { dataFilter = value; } }

        public EmbeddableUIElementBase ElementBeingEdited { get { return elementBeingEdited; } }

        public virtual bool IsInEditMode { get { return elementBeingEdited != null; } }

        public virtual bool Focused { get { return false; } }

        public virtual bool SupportsSelectableText { get { return false; } }

        public virtual string SelectedText
        {
            get { return string.Empty; }
            set { throw new NotSupportedException(); }
        }

        /// <summary>The type of value the editor produces; null means the owner's data type.</summary>
        public virtual Type ExpectedType { get; set; }

        /// <summary>The value held in edit mode, before it is converted.</summary>
        protected object EditorValue { get { return editorValue; } set { editorValue = value; } }

        /// <summary>The edited value, converted for the owner.</summary>
        public virtual object Value
        {
            get { return editorValue; }
            set
            {
                editorValue = value;
                RaiseValueChangedEvent();
            }
        }

        public virtual bool IsValid { get { return true; } }

        public virtual bool CanEditType(Type dataType) { return true; }
        public virtual bool CanRenderType(Type dataType) { return true; }

        public abstract Type GetEmbeddableElementType();

        /// <summary>The element that shows the value for owner and ownerContext under parent; existingElement is reused where it fits.</summary>
        public abstract EmbeddableUIElementBase GetEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase existingElement);

        /// <summary>Takes over the settings of source.</summary>
        protected virtual void InitializeFrom(EmbeddableEditorBase source)
        {
            defaultOwner = source.defaultOwner;
            dataFilter = source.dataFilter;
        }

        /// <summary>Adds to appearance what the value itself asks for; the base adds nothing.</summary>
        public virtual void ApplyValueAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, object value, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
        }

        /// <summary>The size the value needs when shown for owner and ownerContext.</summary>
        public Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool isToolTip, int maxTextWidth)
        {
            EditorSizeInfo sizeInfo = new EditorSizeInfo(owner, ownerContext, isToolTip, maxTextWidth);
            return GetSize(ref sizeInfo);
        }

        protected virtual Size GetSize(ref EditorSizeInfo sizeInfo)
        {
            string text = GetDisplayText(sizeInfo.Owner, sizeInfo.OwnerContext);
            Control control = sizeInfo.Owner == null ? null : sizeInfo.Owner.GetControl(sizeInfo.OwnerContext);
            Font font = control != null ? control.Font : Control.DefaultFont;
            TextFormatFlags flags = TextFormatFlags.NoPrefix;
            Size proposed = new Size(sizeInfo.MaxTextWidth > 0 ? sizeInfo.MaxTextWidth : int.MaxValue, int.MaxValue);
            if (sizeInfo.Owner != null && sizeInfo.Owner.IsMultiLine(sizeInfo.OwnerContext) && sizeInfo.MaxTextWidth > 0)
                flags |= TextFormatFlags.WordBreak;
            Size size = TextRenderer.MeasureText(string.IsNullOrEmpty(text) ? " " : text, font, proposed, flags);
            return new Size(size.Width + 4, size.Height + 4);
        }

        /// <summary>Runs value through the data filter in the given direction; unhandled values come back as they are.</summary>
        protected object ConvertValue(ConversionDirection direction, object value, Type destinationType, object context, out bool isValid)
        {
            isValid = true;
            if (dataFilter == null)
                return value;
            EditorDataFilterConvertArgs args = new EditorDataFilterConvertArgs(this, direction, value, destinationType, context);
            object converted = dataFilter.Convert(args);
            isValid = args.IsValid;
            return args.Handled ? converted : value;
        }

        /// <summary>The text shown for the owner's value: filtered, looked up in the owner's value list, or formatted.</summary>
        public virtual string GetDisplayText(EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            if (owner == null)
                return string.Empty;
            bool isValid;
            object value = ConvertValue(ConversionDirection.OwnerToEditor, owner.GetValue(ownerContext), ExpectedType, ownerContext, out isValid);
            if (dataFilter != null)
            {
                EditorDataFilterConvertArgs args = new EditorDataFilterConvertArgs(this, ConversionDirection.EditorToDisplay, value, typeof(string), ownerContext);
                object shown = dataFilter.Convert(args);
                if (args.Handled)
                    return shown == null ? string.Empty : shown.ToString();
            }
            return FormatValue(value, owner, ownerContext);
        }

        protected string FormatValue(object value, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            if (value == null || value is DBNull)
            {
                string nullText;
                return owner != null && owner.GetNullText(ownerContext, out nullText) && nullText != null ? nullText : string.Empty;
            }
            IValueList valueList = owner == null ? null : owner.GetValueList(ownerContext);
            if (valueList != null)
            {
                int index = -1;
                string text = valueList.GetText(value, ref index);
                if (index >= 0)
                    return text;
            }
            string format = null;
            IFormatProvider provider = null;
            if (owner != null)
                owner.GetFormatInfo(ownerContext, out format, out provider);
            IFormattable formattable = value as IFormattable;
            if (formattable != null && !string.IsNullOrEmpty(format))
            {
                try
                {
                    return formattable.ToString(format, provider);
                }
                catch (FormatException)
                {
                }
            }
            return formattable != null ? formattable.ToString(null, provider) : value.ToString();
        }

        /// <summary>Puts the editor into edit mode on element; false when the owner or a handler refuses.</summary>
        public virtual bool EnterEditMode(EmbeddableUIElementBase element)
        {
            if (element == null || element.Owner == null)
                return false;
            if (elementBeingEdited == element)
                return true;
            if (elementBeingEdited != null && !ExitEditMode(true, true))
                return false;
            bool forceEnter = false;
            OnBeforeEnterEditMode(ref forceEnter);
            if (!forceEnter)
            {
                if (element.Owner.IsReadOnly(element.OwnerContext) && !element.Owner.IsEditorAlwaysInEditMode(this))
                    return false;
                if (!element.Owner.CanEnterEditMode(this, element))
                    return false;
                CancelEventHandler handler = BeforeEnterEditMode;
                if (handler != null)
                {
                    CancelEventArgs args = new CancelEventArgs();
                    handler(this, args);
                    if (args.Cancel)
                        return false;
                }
            }
            elementBeingEdited = element;
            bool isValid;
            editorValue = ConvertValue(ConversionDirection.OwnerToEditor, element.Owner.GetValue(element.OwnerContext), ExpectedType, element.OwnerContext, out isValid);
            element.Owner.OnEnterEditor(this);
            element.DirtyChildElements(true);
            OnAfterEnterEditMode();
            return true;
        }

        /// <summary>Leaves edit mode; false when a handler keeps the editor in it (only possible without forceExit).</summary>
        public virtual bool ExitEditMode(bool forceExit, bool applyChanges)
        {
            if (elementBeingEdited == null)
                return true;
            OnBeforeExitEditMode(ref forceExit, !applyChanges, false);
            BeforeExitEditModeEventHandler handler = BeforeExitEditMode;
            if (handler != null)
            {
                BeforeExitEditModeEventArgs args = new BeforeExitEditModeEventArgs(forceExit, applyChanges);
                handler(this, args);
                if (args.Cancel && !forceExit)
                    return false;
            }
            EmbeddableUIElementBase element = elementBeingEdited;
            OnExitEditMode(applyChanges);
            elementBeingEdited = null;
            editorValue = null;
            if (element.Owner != null)
                element.Owner.OnLeaveEditor(this);
            element.DirtyChildElements(true);
            OnAfterExitEditMode();
            return true;
        }

        protected virtual void OnBeforeEnterEditMode(ref bool forceEnter) { }

        protected virtual void OnAfterEnterEditMode()
        {
            EventHandler handler = AfterEnterEditMode;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        protected virtual void OnBeforeExitEditMode(ref bool forceExit, bool cancel, bool isAutoExit) { }

        /// <summary>Tears down what edit mode set up, while ElementBeingEdited is still set.</summary>
        protected virtual void OnExitEditMode(bool applyChanges) { }

        protected virtual void OnAfterExitEditMode()
        {
            EventHandler handler = AfterExitEditMode;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        protected void RaiseValueChangedEvent()
        {
            EventHandler handler = ValueChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public bool IsDisposed { get { return disposed; } }

        public void Dispose()
        {
            if (disposed)
                return;
            if (IsInEditMode)
                ExitEditMode(true, false);
            OnDispose();
            disposed = true;
        }

        protected virtual void OnDispose() { }
    }

    /// <summary>The UI element an editor shows its owner's value in.</summary>
    public abstract class EmbeddableUIElementBase : UIElement
    {
        private EmbeddableEditorOwnerBase owner;
        private EmbeddableEditorBase editor;
        private object ownerContext;
        private bool includeEditElements;
        private bool reserveSpaceForEditElements;
        private bool drawOuterBorders;
        private bool isToolTip;
        private bool isHotTracking;

        protected EmbeddableUIElementBase(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
            : base(parent)
        {
            Initialize(owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
        }

        /// <summary>Points the element at another owner, editor or context, and lays it out again.</summary>
        public virtual void Initialize(EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
        {
            this.owner = owner;
            this.editor = editor;
            this.ownerContext = ownerContext;
            this.includeEditElements = includeEditElements;
            this.reserveSpaceForEditElements = reserveSpaceForEditElements;
            this.drawOuterBorders = drawOuterBorders;
            this.isToolTip = isToolTip;
            DirtyChildElements(false);
        }

        public EmbeddableEditorOwnerBase Owner { get { return owner; } }
        public EmbeddableEditorBase Editor { get { return editor; } }
        public object OwnerContext { get { return ownerContext; } }
        public bool IncludeEditElements { get { return includeEditElements; } }
        public bool ReserveSpaceForEditElements { get { return reserveSpaceForEditElements; } }
        public bool DrawOuterBorders { get { return drawOuterBorders; } }
        public bool IsToolTip { get { return isToolTip; } }

        public bool IsHotTracking
        {
            get { return isHotTracking; }
            set
            {
                if (isHotTracking != value)
                {
                    isHotTracking = value;
                    Invalidate();
                }
            }
        }

        public bool IsInEditMode { get { return editor != null && editor.ElementBeingEdited == this; } }

        public override Control Control
        {
            get
            {
                Control control = base.Control;
                if (control == null && owner != null)
                    control = owner.GetControl(ownerContext);
                return control;
            }
        }

        public override object PrimaryContext { get { return owner == null ? null : owner.GetExternalContext(ownerContext); } }

        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                UIElementBorderStyle style;
                if (drawOuterBorders && owner != null && owner.GetBorderStyle(ownerContext, out style))
                    return style;
                return UIElementBorderStyle.None;
            }
            set { }
        }

        /// <summary>True when the shown text fits the element.</summary>
        public virtual bool IsDataFullyVisible
        {
            get
            {
                if (editor == null || owner == null)
                    return true;
                Size size = editor.GetSize(owner, ownerContext, false, owner.IsMultiLine(ownerContext) ? RectInsideBorders.Width : 0);
                return size.Width <= RectInsideBorders.Width + 4 && size.Height <= RectInsideBorders.Height + 4;
            }
        }

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags flags)
        {
            if (owner == null)
                return;
            if (!owner.ResolveAppearance(ownerContext, ref appearance, ref flags, EmbeddableEditorArea.Text, IsHotTracking))
                owner.ResolveDefaultAppearance(ownerContext, ref appearance, ref flags, EmbeddableEditorArea.Text, false, null);
            if (editor != null)
                editor.ApplyValueAppearance(ref appearance, ref flags, owner.GetValue(ownerContext), owner, ownerContext);
        }
    }
}
