// Working replacement for the small types of the library's embeddable-editor framework, written from this project's
// callers: enums, event arguments and the value conversion hook (data filter) an editor runs its values through.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    public enum EmbeddableElementDisplayStyle { Default, Standard, Office2000, OfficeXP, Office2003, VisualStudio2005, Office2007, WindowsVista }
    public enum EmbeddableEditorArea { Default, Text, Button, DropDownButton, CheckBox, Image }
    public enum AutoCompleteMode { Default, None, Append, Suggest, SuggestAppend }
    public enum DropDownStyle { Default, DropDown, DropDownList }
    public enum AlphaBlendMode { Default, Disabled, Optimized, Standard }
    public enum ScaleImage { Default, Never, Always, OnlyWhenNeeded }
    public enum ShowInkButton { Default, Always, Never, WhenInkAvailable }
    public enum TextRenderingMode { Default, GDI, GDIPlus }
    public enum ActionableArea { Default, Button, CheckBox, DropDownButton, SpinButton, Text }
    public enum GlyphType { Default, CheckBox, RadioButton, DropDownButton, SpinButton }
    public enum ConversionDirection { EditorToOwner, OwnerToEditor, EditorToDisplay, DisplayToEditor }

    /// <summary>Converts values on their way between owner, editor and display; Handled says the filter did it.</summary>
    public interface IEditorDataFilter
    {
        object Convert(EditorDataFilterConvertArgs conversionArgs);
    }

    public class EditorDataFilterConvertArgs : EventArgs
    {
        private readonly EmbeddableEditorBase editor;
        private readonly ConversionDirection direction;
        private readonly object value;
        private readonly Type destinationType;
        private readonly object context;
        private bool handled;
        private bool isValid = true;

        public EditorDataFilterConvertArgs(EmbeddableEditorBase editor, ConversionDirection direction, object value, Type destinationType, object context)
        {
            this.editor = editor;
            this.direction = direction;
            this.value = value;
            this.destinationType = destinationType;
            this.context = context;
        }

        public EmbeddableEditorBase Editor { get { return editor; } }
        public ConversionDirection Direction { get { return direction; } }
        public object Value { get { return value; } }
        public Type DestinationType { get { return destinationType; } }
        public object Context { get { return context; } }
        public bool Handled { get { return handled; } set { handled = value; } }
        public bool IsValid { get { return isValid; } set { isValid = value; } }
    }

    public class BeforeExitEditModeEventArgs : CancelEventArgs
    {
        private bool forceExit;
        private bool applyChanges;

        public BeforeExitEditModeEventArgs(bool forceExit, bool applyChanges)
        {
            this.forceExit = forceExit;
            this.applyChanges = applyChanges;
        }

        public bool ForceExit { get { return forceExit; } }
        public bool ApplyChanges { get { return applyChanges; } set { applyChanges = value; } }
    }

    public delegate void BeforeExitEditModeEventHandler(object sender, BeforeExitEditModeEventArgs e);

    public class EmbeddableMouseEventArgs : EventArgs
    {
        private readonly MouseEventArgs mouseArgs;
        private bool handled;

        public EmbeddableMouseEventArgs(MouseEventArgs mouseArgs)
        {
            this.mouseArgs = mouseArgs;
        }

        public MouseEventArgs MouseArgs { get { return mouseArgs; } }
        public Point Location { get { return mouseArgs == null ? Point.Empty : mouseArgs.Location; } }
        public MouseButtons Button { get { return mouseArgs == null ? MouseButtons.None : mouseArgs.Button; } }
        public bool Handled { get { return handled; } set { handled = value; } }
    }

    public class EmbeddableMouseDownEventArgs : EmbeddableMouseEventArgs
    {
        private readonly bool isInEditMode;

        public EmbeddableMouseDownEventArgs(MouseEventArgs mouseArgs, bool isInEditMode)
            : base(mouseArgs)
        {
            this.isInEditMode = isInEditMode;
        }

        public bool IsInEditMode { get { return isInEditMode; } }
    }

    public class EmbeddableClickEventArgs : EventArgs
    {
        private readonly bool isDoubleClick;
        private bool forceEnterEditMode;

        public EmbeddableClickEventArgs(bool isDoubleClick)
        {
            this.isDoubleClick = isDoubleClick;
        }

        public bool IsDoubleClick { get { return isDoubleClick; } }
        public bool ForceEnterEditMode { get { return forceEnterEditMode; } set { forceEnterEditMode = value; } }
    }

    /// <summary>Limits a value: the range it must lie in and how long its text may be.</summary>
    public class ValueConstraint
    {
        private object minInclusive;
        private object maxInclusive;
        private int maxLength;

        public object MinInclusive { get { return minInclusive; } set { minInclusive = value; } }
        public object MaxInclusive { get { return maxInclusive; } set { maxInclusive = value; } }
        public int MaxLength { get { return maxLength; } set { maxLength = value; } }

        /// <summary>True when value lies within the limits set.</summary>
        public bool Validate(object value)
        {
            if (value == null || value is DBNull)
                return true;
            if (maxLength > 0 && value.ToString().Length > maxLength)
                return false;
            IComparable comparable = value as IComparable;
            if (comparable == null)
                return true;
            if (minInclusive != null && minInclusive.GetType() == value.GetType() && comparable.CompareTo(minInclusive) < 0)
                return false;
            if (maxInclusive != null && maxInclusive.GetType() == value.GetType() && comparable.CompareTo(maxInclusive) > 0)
                return false;
            return true;
        }
    }

    /// <summary>How an editor shows a checked list of value list items.</summary>
    public class EditorCheckedListSettings
    {
        private string listSeparator = ", ";
        private DefaultableBoolean checkBoxes = DefaultableBoolean.Default;

        public string ListSeparator { get { return listSeparator; } set { listSeparator = value; } }
        public DefaultableBoolean CheckBoxes { get { return checkBoxes; } set { checkBoxes = value; } }
    }

    /// <summary>The picture an owner gives for a glyph (check box, button ...) an editor draws.</summary>
    public abstract class GlyphInfoBase
    {
        public abstract Size GlyphSize { get; }
        public abstract void DrawGlyph(Graphics graphics, Rectangle rect, bool enabled);
    }

    /// <summary>Draws edit areas with the operating system theme.</summary>
    public class ThemedEdit
    {
        public enum EditState { Normal, Hot, Focused, ReadOnly, Disabled }

        /// <summary>Draws the themed edit box over rect; false when the system draws no themes.</summary>
        public bool DrawEditArea(EditState state, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle invalidRect)
        {
            if (!System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsSupported || rect.Width <= 0 || rect.Height <= 0)
                return false;
            System.Windows.Forms.VisualStyles.TextBoxState textBoxState;
            switch (state)
            {
                case EditState.Hot: textBoxState = System.Windows.Forms.VisualStyles.TextBoxState.Hot; break;
                case EditState.Focused: textBoxState = System.Windows.Forms.VisualStyles.TextBoxState.Selected; break;
                case EditState.ReadOnly: textBoxState = System.Windows.Forms.VisualStyles.TextBoxState.Readonly; break;
                case EditState.Disabled: textBoxState = System.Windows.Forms.VisualStyles.TextBoxState.Disabled; break;
                default: textBoxState = System.Windows.Forms.VisualStyles.TextBoxState.Normal; break;
            }
            Region oldClip = drawParams.Graphics.Clip;
            try
            {
                if (!invalidRect.IsEmpty)
                    drawParams.Graphics.SetClip(invalidRect, System.Drawing.Drawing2D.CombineMode.Intersect);
                TextBoxRenderer.DrawTextBox(drawParams.Graphics, rect, textBoxState);
            }
            finally
            {
                drawParams.Graphics.Clip = oldClip;
                oldClip.Dispose();
            }
            return true;
        }
    }

    /// <summary>The themed painters of the operating system.</summary>
    public static class XPThemes
    {
        private static readonly ThemedEdit edit = new ThemedEdit();

        public static ThemedEdit Edit { get { return edit; } }

        public static bool ThemesSupported { get { return System.Windows.Forms.VisualStyles.VisualStyleRenderer.IsSupported; } }
    }

    /// <summary>A component that hands an embeddable editor to the controls that use it.</summary>
    public interface IProvidesEmbeddableEditor
    {
        EmbeddableEditorBase Editor { get; }
    }

    /// <summary>What the editing text box tells its editor.</summary>
    public interface IEmbeddableTextBoxListener
    {
        void OnTextChanged();
    }
}

namespace Infragistics.Win.AppStyling
{
    /// <summary>The role a component plays in an application style; the style's settings for that role apply to it.</summary>
    public class ComponentRole
    {
        private readonly string roleName;

        public ComponentRole(string roleName)
        {
            this.roleName = roleName;
        }

        public string RoleName { get { return roleName; } }
    }
}

namespace Infragistics.Win.UltraWinScrollBar
{
    public enum ScrollBarViewStyle { Default, Standard, Office2007, XP }

    /// <summary>How a scroll bar looks: its view style and appearance.</summary>
    public class ScrollBarLook
    {
        private ScrollBarViewStyle viewStyle = ScrollBarViewStyle.Default;
        private Appearance appearance;

        public ScrollBarViewStyle ViewStyle { get { return viewStyle; } set { viewStyle = value; } }

        public Appearance Appearance
        {
            get
            {
                if (appearance == null)
                    appearance = new Appearance();
                return appearance;
            }
        }
    }
}

namespace Infragistics.Win.UltraWinSpellChecker
{
    /// <summary>A spell checker an editor can check its text with.</summary>
    public interface IUltraSpellChecker
    {
        /// <summary>The words of text the checker does not know.</summary>
        string[] GetMisspelledWords(string text);
    }
}
