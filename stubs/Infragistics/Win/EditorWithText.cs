// Working replacement for the library's text editors, written from this project's callers: EditorWithText shows
// the owner's value as text and edits it in a text box placed over its element; DateTimeEditor and EditorWithCombo
// build on it for dates and for values picked from a value list.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>The text box an editor places over its element while it is in edit mode.</summary>
    public class EmbeddableTextBox : TextBox
    {
        private IEmbeddableTextBoxListener listener;

        public EmbeddableTextBox(IEmbeddableTextBoxListener listener)
        {
            this.listener = listener;
            BorderStyle = BorderStyle.None;
            Visible = false;
        }

        /// <summary>Moves the text box to bounds (in its parent's coordinates) and shows it.</summary>
        public void PositionControl(Rectangle bounds)
        {
            Bounds = bounds;
            if (!Visible)
                Visible = true;
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (listener != null)
                listener.OnTextChanged();
        }
    }

    /// <summary>An editor that shows the value as text and edits it in a text box.</summary>
    public class EditorWithText : EmbeddableEditorBase, IEmbeddableTextBoxListener
    {
        private EmbeddableTextBox textBox;
        private bool settingText;

        public EditorWithText()
        {
        }

        public EditorWithText(EmbeddableEditorOwnerBase defaultOwner)
            : base(defaultOwner)
        {
        }

        /// <summary>The edit-mode text box, created on first use.</summary>
        public EmbeddableTextBox TextBox
        {
            get
            {
                if (textBox == null)
                    textBox = new EmbeddableTextBox(this);
                return textBox;
            }
        }

        public override bool SupportsSelectableText { get { return true; } }

        public override bool Focused { get { return textBox != null && textBox.Focused; } }

        public override string SelectedText
        {
            get { return IsInEditMode ? TextBox.SelectedText : string.Empty; }
            set
            {
                if (!IsInEditMode)
                    throw new NotSupportedException("The editor is not in edit mode.");
                TextBox.SelectedText = value;
            }
        }

        /// <summary>The text being edited; outside edit mode the text shown for the default owner.</summary>
        public string CurrentEditText
        {
            get
            {
                if (IsInEditMode)
                    return TextBox.Text;
                return DefaultOwner == null ? string.Empty : GetDisplayText(DefaultOwner, null);
            }
        }

        /// <summary>Replaces the edited text.</summary>
        public void SetText(string text)
        {
            TextBox.Text = text ?? string.Empty;
        }

        public override Type GetEmbeddableElementType()
        {
            return typeof(EditorWithTextUIElement);
        }

        public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase existingElement)
        {
            if (existingElement != null && existingElement.GetType() == typeof(EditorWithTextUIElement) && existingElement.Parent == parent)
            {
                existingElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
                return existingElement;
            }
            return new EditorWithTextUIElement(parent, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
        }

        /// <summary>The type the edited text is turned into: ExpectedType, else the owner's data type.</summary>
        protected Type TargetType
        {
            get
            {
                if (ExpectedType != null)
                    return ExpectedType;
                EmbeddableUIElementBase element = ElementBeingEdited;
                if (element != null && element.Owner != null)
                    return element.Owner.GetDataType(element.OwnerContext);
                return typeof(string);
            }
        }

        /// <summary>The edited value: in edit mode the text turned into the owner's type through the data filter.</summary>
        public override object Value
        {
            get
            {
                if (EditorValue == null && IsInEditMode)
                {
                    bool isValid;
                    return TextToValue(TextBox.Text, out isValid);
                }
                return EditorValue;
            }
            set
            {
                EditorValue = value;
                if (IsInEditMode)
                {
                    settingText = true;
                    try
                    {
                        TextBox.Text = ValueToText(value);
                    }
                    finally
                    {
                        settingText = false;
                    }
                }
                RaiseValueChangedEvent();
            }
        }

        /// <summary>True when the edited text turns into a value the owner accepts.</summary>
        public override bool IsValid
        {
            get
            {
                if (!IsInEditMode)
                    return true;
                bool isValid;
                object value = TextToValue(TextBox.Text, out isValid);
                if (!isValid)
                    return false;
                EmbeddableUIElementBase element = ElementBeingEdited;
                if ((value == null || value is DBNull) && !element.Owner.IsNullable(element.OwnerContext))
                    return false;
                ValueConstraint constraint = element.Owner.GetConstraints(element.OwnerContext);
                return constraint == null || constraint.Validate(value);
            }
        }

        protected virtual string ValueToText(object value)
        {
            EmbeddableUIElementBase element = ElementBeingEdited;
            EmbeddableEditorOwnerBase owner = element == null ? DefaultOwner : element.Owner;
            object context = element == null ? null : element.OwnerContext;
            if (DataFilter != null)
            {
                EditorDataFilterConvertArgs args = new EditorDataFilterConvertArgs(this, ConversionDirection.EditorToDisplay, value, typeof(string), context);
                object shown = DataFilter.Convert(args);
                if (args.Handled)
                    return shown == null ? string.Empty : shown.ToString();
            }
            return FormatValue(value, owner, context);
        }

        /// <summary>Turns edited text into a value of the target type: data filter first, then the value list, then a type conversion.</summary>
        protected virtual object TextToValue(string text, out bool isValid)
        {
            EmbeddableUIElementBase element = ElementBeingEdited;
            object context = element == null ? null : element.OwnerContext;
            Type type = TargetType;
            isValid = true;
            if (DataFilter != null)
            {
                EditorDataFilterConvertArgs args = new EditorDataFilterConvertArgs(this, ConversionDirection.DisplayToEditor, text, type, context);
                object converted = DataFilter.Convert(args);
                if (args.Handled)
                {
                    isValid = args.IsValid;
                    return ConvertValue(ConversionDirection.EditorToOwner, converted, type, context, out isValid);
                }
            }
            object value = ParseText(text, type, element, out isValid);
            bool filterValid;
            object result = ConvertValue(ConversionDirection.EditorToOwner, value, type, context, out filterValid);
            isValid = isValid && filterValid;
            return result;
        }

        private static object ParseText(string text, Type type, EmbeddableUIElementBase element, out bool isValid)
        {
            isValid = true;
            if (element != null && element.Owner != null)
            {
                IValueList valueList = element.Owner.GetValueList(element.OwnerContext);
                if (valueList != null)
                {
                    int index = -1;
                    object listValue = valueList.GetValue(text, ref index);
                    if (index >= 0)
                        return listValue;
                }
            }
            if (type == null || type == typeof(string) || type == typeof(object))
                return text;
            if (string.IsNullOrEmpty(text))
                return null;
            Type underlying = Nullable.GetUnderlyingType(type) ?? type;
            try
            {
                if (underlying == typeof(DateTime))
                    return DateTime.Parse(text, CultureInfo.CurrentCulture);
                if (underlying.IsEnum)
                    return Enum.Parse(underlying, text, true);
                return Convert.ChangeType(text, underlying, CultureInfo.CurrentCulture);
            }
            catch (FormatException)
            {
            }
            catch (InvalidCastException)
            {
            }
            catch (OverflowException)
            {
            }
            catch (ArgumentException)
            {
            }
            isValid = false;
            return text;
        }

        protected override void OnAfterEnterEditMode()
        {
            EmbeddableUIElementBase element = ElementBeingEdited;
            settingText = true;
            try
            {
                TextBox.Text = ValueToText(EditorValue);
            }
            finally
            {
                settingText = false;
            }
            if (element != null && element.Owner != null)
            {
                TextBox.Multiline = element.Owner.IsMultiLine(element.OwnerContext);
                TextBox.ReadOnly = element.Owner.IsReadOnly(element.OwnerContext);
                TextBox.CharacterCasing = element.Owner.GetCharacterCasing(element.OwnerContext);
                int maxLength;
                TextBox.MaxLength = element.Owner.GetMaxLength(element.OwnerContext, out maxLength) && maxLength > 0 ? maxLength : 32767;
                char passwordChar;
                TextBox.PasswordChar = element.Owner.GetPasswordChar(element.OwnerContext, out passwordChar) ? passwordChar : '\0';
            }
            DisplayTextBox();
            base.OnAfterEnterEditMode();
        }

        /// <summary>Puts the text box on the control of the element being edited, styled like the element.</summary>
        protected virtual void DisplayTextBox()
        {
            EmbeddableUIElementBase element = ElementBeingEdited;
            if (element == null)
                return;
            Control control = element.Control;
            if (control == null)
                return;
            if (TextBox.Parent != control)
                control.Controls.Add(TextBox);
            AppearanceData appearance = new AppearanceData();
            AppearancePropFlags flags = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.FontData | AppearancePropFlags.TextHAlign;
            if (element.Owner != null)
                element.Owner.ResolveAppearance(element.OwnerContext, ref appearance, ref flags, EmbeddableEditorArea.Text, false, null);
            if (!appearance.BackColor.IsEmpty && appearance.BackColor.A == 255)
                TextBox.BackColor = appearance.BackColor;
            if (!appearance.ForeColor.IsEmpty)
                TextBox.ForeColor = appearance.ForeColor;
            Font font = appearance.CreateFont(control.Font);
            TextBox.Font = font ?? control.Font;
            TextBox.TextAlign = appearance.TextHAlign == HAlign.Center ? HorizontalAlignment.Center
                : appearance.TextHAlign == HAlign.Right ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            RepositionTextBox();
            TextBox.BringToFront();
            TextBox.SelectAll();
        }

        /// <summary>Places the text box over the inner area of the element being edited.</summary>
        protected virtual void RepositionTextBox()
        {
            EmbeddableUIElementBase element = ElementBeingEdited;
            if (element == null)
                return;
            Rectangle bounds = element.RectInsideBorders;
            bounds.Intersect(element.ClipRect);
            TextBox.PositionControl(bounds);
        }

        protected override void OnExitEditMode(bool applyChanges)
        {
            if (applyChanges && EditorValue == null)
            {
                bool isValid;
                EditorValue = TextToValue(TextBox.Text, out isValid);
            }
            if (textBox != null)
            {
                bool hadFocus = textBox.Focused;
                Control parent = textBox.Parent;
                textBox.Visible = false;
                if (parent != null)
                {
                    parent.Controls.Remove(textBox);
                    if (hadFocus)
                        parent.Focus();
                }
            }
        }

        void IEmbeddableTextBoxListener.OnTextChanged()
        {
            if (settingText || !IsInEditMode)
                return;
            EditorValue = null;
            RaiseValueChangedEvent();
        }

        protected override void OnDispose()
        {
            if (textBox != null)
            {
                textBox.Dispose();
                textBox = null;
            }
            base.OnDispose();
        }
    }

    /// <summary>The element an EditorWithText shows its value in: its text sits in a display-text child.</summary>
    public class EditorWithTextUIElement : EmbeddableUIElementBase
    {
        public EditorWithTextUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
            : base(parent, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
        {
        }

        /// <summary>The text shown for the owner's value.</summary>
        public virtual string DisplayText
        {
            get { return Editor == null ? string.Empty : Editor.GetDisplayText(Owner, OwnerContext); }
        }

        protected override void PositionChildElements()
        {
            UIElementsCollection oldElements = childElementsCollection;
            childElementsCollection = null;
            if (IsInEditMode)
                return;
            EditorWithTextDisplayTextUIElement textElement = (EditorWithTextDisplayTextUIElement)ExtractExistingElement(oldElements, typeof(EditorWithTextDisplayTextUIElement), true);
            if (textElement == null)
                textElement = new EditorWithTextDisplayTextUIElement(this);
            textElement.Rect = RectInsideBorders;
            ChildElements.Add(textElement);
        }
    }

    /// <summary>The text of an editor element.</summary>
    public class EditorWithTextDisplayTextUIElement : TextUIElement
    {
        private Size padding = new Size(2, 1);

        public EditorWithTextDisplayTextUIElement(UIElement parent)
            : base(parent, null)
        {
        }

        private EmbeddableUIElementBase EditorElement
        {
            get { return GetAncestor(typeof(EmbeddableUIElementBase)) as EmbeddableUIElementBase; }
        }

        public override string Text
        {
            get
            {
                string text = base.Text;
                if (text != null)
                    return text;
                EmbeddableUIElementBase element = EditorElement;
                if (element == null || element.Editor == null)
                    return string.Empty;
                return element.Editor.GetDisplayText(element.Owner, element.OwnerContext);
            }
            set { base.Text = value; }
        }

        public override bool MultiLine
        {
            get
            {
                EmbeddableUIElementBase element = EditorElement;
                if (element != null && element.Owner != null)
                    return element.Owner.IsMultiLine(element.OwnerContext);
                return base.MultiLine;
            }
            set { base.MultiLine = value; }
        }

        /// <summary>The room left between the text and the element's edges.</summary>
        public Size Padding { get { return padding; } set { padding = value; } }

        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
        {
            EmbeddableUIElementBase element = EditorElement;
            if (element != null && element.Owner != null)
            {
                if (!element.Owner.ResolveAppearance(element.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Text, element.IsHotTracking))
                    element.Owner.ResolveDefaultAppearance(element.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Text, false, null);
            }
        }

        protected override void DrawForeground(ref UIElementDrawParams drawParams)
        {
            Rectangle rect = RectInsideBorders;
            rect.Inflate(-padding.Width, -padding.Height);
            drawParams.DrawText(Text, rect, MultiLine);
        }
    }

    /// <summary>An editor for dates: values are DateTime, shown with the owner's format or the short date pattern.</summary>
    public class DateTimeEditor : EditorWithText
    {
        /// <summary>
        /// This stub edits dates as plain text in the element's text box and offers no drop-down
        /// calendar, unlike the library's DateTimeEditor, which can drop down a calendar to pick
        /// the date.
        /// </summary>
        private Type expectedType = typeof(DateTime);

        public DateTimeEditor()
        {
        }

        public DateTimeEditor(EmbeddableEditorOwnerBase defaultOwner)
            : base(defaultOwner)
        {
        }

        public override Type ExpectedType
        {
            get { return expectedType; }
            set { expectedType = value; }
        }

        public override bool CanEditType(Type dataType)
        {
            Type type = Nullable.GetUnderlyingType(dataType) ?? dataType;
            return type == typeof(DateTime) || type == typeof(string) || type == typeof(object);
        }

        public override bool CanRenderType(Type dataType)
        {
            return CanEditType(dataType);
        }

        public override string GetDisplayText(EmbeddableEditorOwnerBase owner, object ownerContext)
        {
            if (DataFilter == null && owner != null)
            {
                object value = owner.GetValue(ownerContext);
                if (value is DateTime)
                {
                    string format;
                    IFormatProvider provider;
                    owner.GetFormatInfo(ownerContext, out format, out provider);
                    return ((DateTime)value).ToString(string.IsNullOrEmpty(format) ? "d" : format, provider);
                }
            }
            return base.GetDisplayText(owner, ownerContext);
        }

        protected override string ValueToText(object value)
        {
            if (DataFilter == null && value is DateTime)
            {
                EmbeddableUIElementBase element = ElementBeingEdited;
                string format = null;
                IFormatProvider provider = null;
                if (element != null && element.Owner != null)
                    element.Owner.GetFormatInfo(element.OwnerContext, out format, out provider);
                return ((DateTime)value).ToString(string.IsNullOrEmpty(format) ? "d" : format, provider);
            }
            return base.ValueToText(value);
        }
    }

    /// <summary>A text editor with a drop-down list of the owner's value list items.</summary>
    public class EditorWithCombo : EditorWithText
    {
        private bool isDroppedDown;

        public EditorWithCombo()
        {
        }

        public EditorWithCombo(EmbeddableEditorOwnerBase defaultOwner)
            : base(defaultOwner)
        {
        }

        public virtual bool IsDroppedDown { get { return isDroppedDown; } }

        /// <summary>
        /// In this stub, DropDown only sets the IsDroppedDown flag and shows no list; the library's
        /// EditorWithCombo opens a drop-down list of the owner's value list items.
        /// </summary>
        public virtual void DropDown()
        {
            if (!isDroppedDown)
                isDroppedDown = true;
        }

        public virtual void CloseUp()
        {
            isDroppedDown = false;
        }

        public override Type GetEmbeddableElementType()
        {
            return typeof(EditorWithComboUIElement);
        }

        public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parent, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase existingElement)
        {
            if (existingElement != null && existingElement.GetType() == typeof(EditorWithComboUIElement) && existingElement.Parent == parent)
            {
                existingElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
                return existingElement;
            }
            return new EditorWithComboUIElement(parent, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
        }

        protected override void OnExitEditMode(bool applyChanges)
        {
            CloseUp();
            base.OnExitEditMode(applyChanges);
        }
    }

    /// <summary>The element an EditorWithCombo shows its value in.</summary>
    public class EditorWithComboUIElement : EditorWithTextUIElement
    {
        public EditorWithComboUIElement(UIElement parent)
            : this(parent, null, null, null, true, true, true, false)
        {
        }

        /// <summary>
        /// In this stub, the element lays out only the display-text child it inherits and has no
        /// drop-down button element; the library's combo editor element also shows a button that
        /// opens the list.
        /// </summary>
        public EditorWithComboUIElement(UIElement parent, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
            : base(parent, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
        {
        }
    }
}
