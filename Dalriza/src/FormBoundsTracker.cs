/*
 * Records a form's last normal-state bounds, and forwards an embeddable editor owner's members to
 * another owner. FormBoundsTracker listens to a form's Move and Resize events and copies its
 * location and size only while the window state is Normal, so the recorded bounds survive
 * minimizing and maximizing. int.MinValue in either field marks a value not yet seen.
 * EditorOwnerForwarder wraps an existing editor owner and answers its other overrides by calling
 * the same member on it. OnEditorBeforeEnterEditMode is reached by reflection instead, and the
 * wrapped owner's key events are re-raised as the forwarder's own.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;

/* maintains the last location and size the form had while
 * in its normal window state.
 */
public class FormBoundsTracker
{
    /// <summary>
    /// The tracked form; the constructor subscribes to its Move and Resize and nothing here
    /// unsubscribes, so the form's event lists keep this tracker reachable for the form's lifetime.
    /// </summary>
    private Form form;
    /// <summary>
    /// int.MinValue is the "never recorded" marker; HasLocation compares X against it, so any real
    /// screen coordinate, even a negative one on a left-hand monitor, counts as recorded.
    /// </summary>
    private Point loc = new Point(int.MinValue, int.MinValue);
    /// <summary>
    /// Same marker as loc; HasLocation tests Width against it.
    /// </summary>
    private Size size = new Size(int.MinValue, int.MinValue);
    /// <summary>
    /// Defaults to true, so a new tracker starts with bounds saving switched on.
    /// </summary>
    private bool enabled = true;
    /// <summary>
    /// Defaults to true alongside alwaysSaveLocation; both are plain flags for whoever saves and
    /// restores the layout.
    /// </summary>
    private bool alwaysSaveSize = true;
    private bool alwaysSaveLocation = true;

    /// <summary>
    /// Only moves and resizes after this call are seen; the form's current bounds are not copied
    /// here, so HasLocation stays false until both a Move and a Resize have fired in the Normal
    /// state or the Saved properties are set.
    /// </summary>
    public FormBoundsTracker(Form form)
    {
        this.form = form;
        this.form.Move += new EventHandler(OnMove);
        this.form.Resize += new EventHandler(OnResize);
    }

    /// <summary>
    /// The setter only stores the value, for example one restored from a saved layout; it does not
    /// move the form, and the next normal-state Move overwrites it.
    /// </summary>
    public Point SavedLocation
    {
        get 
        {
            return loc;
        }
        set 
        {
            loc = value;
        }
    }

    /// <summary>
    /// Like SavedLocation, setting this does not resize the form; the next normal-state Resize
    /// replaces it.
    /// </summary>
    public Size SavedSize 
    {
        get 
        {
            return size;
        }
        set 
        {
            size = value;
        }
    }

    /// <summary>
    /// Whether the form's bounds are saved with its layout at all; off, only its window state is
    /// kept.
    /// </summary>
    public bool Enabled
    {
        get { return enabled; }
        set { enabled = value; }
    }

    /// <summary>
    /// Whether the saved layout gives the form back its size.
    /// </summary>
    public bool AlwaysSaveSize
    {
        get { return alwaysSaveSize; }
        set { alwaysSaveSize = value; }
    }

    /// <summary>
    /// Whether the saved layout gives the form back its location.
    /// </summary>
    public bool AlwaysSaveLocation
    {
        get { return alwaysSaveLocation; }
        set { alwaysSaveLocation = value; }
    }

    /// <summary>
    /// Needs both a recorded X and a recorded Width; for example, loc (100, 50) with size still at
    /// int.MinValue gives false. Y and Height are not tested.
    /// </summary>
    public bool HasLocation 
    {
        get 
        {
            return loc.X > int.MinValue && size.Width > int.MinValue;
        }
    }

    /// <summary>
    /// While minimized or maximized the form's Location is not its normal position, so the event is
    /// ignored and loc keeps the last normal value; restoring to Normal raises Move again and
    /// records the position then.
    /// </summary>
    private void OnMove(object sender, EventArgs e)
    {
        if (form.WindowState == FormWindowState.Normal)
            loc = form.Location;
    }

    /// <summary>
    /// Mirrors OnMove: a maximized or minimized Size is skipped, so size holds the last size the
    /// user had in the Normal state.
    /// </summary>
    private void OnResize(object sender, EventArgs e)
    {
        if (form.WindowState == FormWindowState.Normal)
            size = form.Size;
    }
}

public class EditorOwnerForwarder: EmbeddableEditorOwnerBase
{
    /// <summary>
    /// The owner every delegated call goes to; the forwarder keeps a reference to it rather than
    /// copying its settings, so later changes to it show through at once.
    /// </summary>
    private EmbeddableEditorOwnerBase editorOwner;
    /// <summary>
    /// Cached result of the reflection lookup in OnEditorBeforeEnterEditMode. null doubles as "not
    /// looked up yet", so if the method is not found the lookup is repeated on each call.
    /// </summary>
    private System.Reflection.MethodInfo mi = null;

    /// <summary>
    /// Subscribes to the wrapped owner's key events so that keys from its editors are passed on
    /// through this forwarder.
    /// </summary>
    public EditorOwnerForwarder(EmbeddableEditorOwnerBase editorOwner)
    {
        this.editorOwner = editorOwner;
        this.editorOwner.KeyDown += new KeyEventHandler(EditorKeyDown);
        this.editorOwner.KeyPress += new KeyPressEventHandler(EditorKeyPress);
        this.editorOwner.KeyUp += new KeyEventHandler(EditorKeyUp);
    }

    /// <summary>
    /// Each member from here on returns the wrapped owner's answer for the same context, with no
    /// filtering or defaults of its own.
    /// </summary>
    public override bool DesignMode { get { return editorOwner.DesignMode; } }
    public override bool EnterEditModeOnClick(object context) { return editorOwner.EnterEditModeOnClick(context); }
    public override Control GetControl(object context) { return editorOwner.GetControl(context); }
    public override Type GetDataType(object context) { return editorOwner.GetDataType(context); }
    public override void GetFormatInfo(object context, out string format, out IFormatProvider provider) { editorOwner.GetFormatInfo(context, out format, out provider); }
    public override object GetValue(object context) { return editorOwner.GetValue(context); }
    public override bool IsEnabled(object context) { return editorOwner.IsEnabled(context); }
    public override bool IsNullable(object context) { return editorOwner.IsNullable(context); }
    /// <summary>
    /// appData and flags are passed by ref, so whatever the wrapped owner resolves or clears in
    /// them reaches the caller unchanged.
    /// </summary>
    public override bool ResolveAppearance(object context, ref AppearanceData appData, ref AppearancePropFlags flags, EmbeddableEditorArea editorArea, bool allowNull, string hotTrackKey) { return editorOwner.ResolveAppearance(context, ref appData, ref flags, editorArea, allowNull, hotTrackKey); }
    public override bool ShouldDrawFocus(object context) { return editorOwner.ShouldDrawFocus(context); }

    public override EmbeddableEditorBase GetEditor(object context) { return editorOwner.GetEditor(context); }
    public override bool CanProcessMouseWheel(object context) { return editorOwner.CanProcessMouseWheel(context); }
    public override CharacterCasing GetCharacterCasing(object context) { return editorOwner.GetCharacterCasing(context); }
    /// <summary>
    /// The out parameters are filled by the wrapped owner; the forwarder adds nothing to mask or
    /// the three modes.
    /// </summary>
    public override bool GetMaskInfo(object context, out string mask, out Infragistics.Win.UltraWinMaskedEdit.MaskMode clipMode, out Infragistics.Win.UltraWinMaskedEdit.MaskMode literalsMode, out Infragistics.Win.UltraWinMaskedEdit.MaskMode promptMode) { return editorOwner.GetMaskInfo(context, out mask, out clipMode, out literalsMode, out promptMode); }
    public override bool GetMaxLength(object context, out int maxLength) { return editorOwner.GetMaxLength(context, out maxLength); }
    public override bool GetMaxLines(object context, out int maxLines) { return editorOwner.GetMaxLines(context, out maxLines); }
    public override object GetMaxValue(object context) { return editorOwner.GetMaxValue(context); }
    public override object GetMinValue(object context) { return editorOwner.GetMinValue(context); }
    public override bool GetNullText(object context, out string nullText) { return editorOwner.GetNullText(context, out nullText); }
    public override bool GetPadChar(object context, out char padChar) { return editorOwner.GetPadChar(context, out padChar); }
    public override bool GetPromptChar(object context, out char promptChar) { return editorOwner.GetPromptChar(context, out promptChar); }
    public override bool GetPasswordChar(object context, out char passwordChar) { return editorOwner.GetPasswordChar(context, out passwordChar); }
    public override Infragistics.Win.UltraWinSpellChecker.IUltraSpellChecker GetSpellChecker(object context) { return editorOwner.GetSpellChecker(context); }
    public override IValueList GetValueList(object context) { return editorOwner.GetValueList(context); }
    public override bool IsEditorAlwaysInEditMode(EmbeddableEditorBase editor) { return editorOwner.IsEditorAlwaysInEditMode(editor); }
    public override bool IsKeyMapped(Keys key, EmbeddableUIElementBase element) { return editorOwner.IsKeyMapped(key, element); }
    public override bool IsMultiLine(object context) { return editorOwner.IsMultiLine(context); }
    public override bool IsVertical(object context) { return editorOwner.IsVertical(context); }
    public override bool IsReadOnly(object context) { return editorOwner.IsReadOnly(context); }
    public override bool MustSelectFromList(object context) { return editorOwner.MustSelectFromList(context); }
    public override bool MustDisplayFromList(object context) { return editorOwner.MustDisplayFromList(context); }
    public override bool EnsureValueIsInList(object context) { return editorOwner.EnsureValueIsInList(context); }
    public override bool WrapText(object context) { return editorOwner.WrapText(context); }
    public override Size GetDropDownListOffset(object context) { return editorOwner.GetDropDownListOffset(context); }
    public override int GetDropDownListAdditionalWidth(object context) { return editorOwner.GetDropDownListAdditionalWidth(context); }
    public override object GetExternalContext(object context) { return editorOwner.GetExternalContext(context); }
    public override ImageList GetImageList(object context) { return editorOwner.GetImageList(context); }
    public override ValueListsCollection GetValueListsCollection(object context) { return editorOwner.GetValueListsCollection(context); }
    public override bool GetSizeOfImages(object context, out Size imageSize) { return editorOwner.GetSizeOfImages(context, out imageSize); }
    public override bool GetBorderStyle(object context, out UIElementBorderStyle style) { return editorOwner.GetBorderStyle(context, out style); }
    public override bool GetButtonStyle(object context, out UIElementButtonStyle style) { return editorOwner.GetButtonStyle(context, out style); }
    public override EmbeddableElementDisplayStyle GetDisplayStyle(object context) { return editorOwner.GetDisplayStyle(context); }
    public override bool IsHotTrackingEnabled(object context) { return editorOwner.IsHotTrackingEnabled(context); }
    public override DefaultableBoolean DrawAsActive(object context) { return editorOwner.DrawAsActive(context); }
    public override bool GetAutoEdit(object context) { return editorOwner.GetAutoEdit(context); }
    public override Infragistics.Win.AutoCompleteMode GetAutoCompleteMode(object context) { return editorOwner.GetAutoCompleteMode(context); }
    public override bool GetPadding(object context, out Size size) { return editorOwner.GetPadding(context, out size); }

    public override void OnEnterEditor(EmbeddableEditorBase editor) { editorOwner.OnEnterEditor(editor); }
    public override void OnLeaveEditor(EmbeddableEditorBase editor) { editorOwner.OnLeaveEditor(editor); }
    public override void OnEditorGotFocus(EmbeddableEditorBase editor) { editorOwner.OnEditorGotFocus(editor); }
    public override void OnEditorLostFocus(EmbeddableEditorBase editor) { editorOwner.OnEditorLostFocus(editor); }
    public override void OnEditorMouseDown(EmbeddableUIElementBase element, EmbeddableMouseDownEventArgs args) { editorOwner.OnEditorMouseDown(element, args); }
    public override void OnEditorMouseUp(EmbeddableUIElementBase element, EmbeddableMouseEventArgs args) { editorOwner.OnEditorMouseUp(element, args); }
    public override void OnEditorDoubleClick(EmbeddableUIElementBase element, EmbeddableClickEventArgs args) { editorOwner.OnEditorDoubleClick(element, args); }
    /// <summary>
    /// Unlike the surrounding members this one cannot be called directly on editorOwner, so the
    /// wrapped owner's implementation is found by name and invoked through reflection.
    /// </summary>
    protected override bool OnEditorBeforeEnterEditMode(EmbeddableEditorBase editor, EmbeddableUIElementBase element)
    {
        if (mi == null)
        {
            // The lookup runs against the wrapped owner's runtime type and includes non-public
            // instance members, which is what lets it reach a protected member.
            mi = editorOwner.GetType().GetMethod(StringDecryptor.Decrypt("ᒸᓗᒮᓍᓒᓝᓘᓛᒫᓎᓏᓘᓛᓎᒮᓗᓝᓎᓛᒮᓍᓒᓝᒶᓘᓍᓎ"),
              System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
        }
        if (mi != null)
        {
            // Arguments go in declaration order, editor then element, and the boxed result is
            // unboxed to bool; an exception thrown inside the target reaches the caller wrapped in
            // a TargetInvocationException.
            return (bool)mi.Invoke(editorOwner,
                new object[2]{ editor, element });
        }        
        // Reached only when the lookup found nothing; the forwarder then answers true itself
        // instead of consulting the wrapped owner.
        return true;
    }

    public override void ShouldShowOverflowIndicator(object context, out bool showOnList, out bool showInInputField, out Image image) { editorOwner.ShouldShowOverflowIndicator(context, out showOnList, out showInInputField, out image); }
    public override ValueConstraint GetConstraints(object context) { return editorOwner.GetConstraints(context); }
    public override bool GetGlyphInfo(GlyphType glyphType, object context, out GlyphInfoBase glyphInfo) { return editorOwner.GetGlyphInfo(glyphType, context, out glyphInfo); }
    public override bool ResolveDefaultAppearance(object context, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea editorArea, bool allowNull, string hotTrackKey) { return editorOwner.ResolveDefaultAppearance(context, ref appearance, ref requestedProps, editorArea, allowNull, hotTrackKey); }
    public override bool OnEditorClick(EmbeddableUIElementBase element, EmbeddableClickEventArgs args) { return editorOwner.OnEditorClick(element, args); }
    public override Color GetImageTransparentColor(object context) { return editorOwner.GetImageTransparentColor(context); }
    public override ContextMenu GetContextMenu(object context) { return editorOwner.GetContextMenu(context); }
    public override ContextMenuStrip GetContextMenuStrip(object context) { return editorOwner.GetContextMenuStrip(context); }
    public override bool GetAutoSizeEditInfo(object context, out bool allowAutoSize, out Size initialSize, out Size minimumSize) { return editorOwner.GetAutoSizeEditInfo(context, out allowAutoSize, out initialSize, out minimumSize); }
    /// <summary>
    /// extendedInfo is by ref, so the wrapped owner can both read the caller's value and replace
    /// it.
    /// </summary>
    public override bool GetExtendedInfo(object context, ref Object extendedInfo) { return editorOwner.GetExtendedInfo(context, ref extendedInfo); }
    public override bool UseDefaultEditorCursor(object context) { return editorOwner.UseDefaultEditorCursor(context); }
    public override System.Windows.Forms.ScrollBars GetTextBoxScrollBars(object context) { return editorOwner.GetTextBoxScrollBars(context); }
    public override object GetEditorContext(object key) { return editorOwner.GetEditorContext(key); }
    /// <summary>
    /// Context values are stored in the wrapped owner, so GetEditorContext on either object returns
    /// what was set through either.
    /// </summary>
    public override void SetEditorContext(object key, object value) { editorOwner.SetEditorContext(key, value); }
    public override bool ShowHotkeyPrefix(object context) { return editorOwner.ShowHotkeyPrefix(context); }
    public override EmbeddableUIElementBase GetEditorElement(object context) { return editorOwner.GetEditorElement(context); }
    public override ShowInkButton GetShowInkButton(object context) { return editorOwner.GetShowInkButton(context); }

    public override void AccessibilityNotifyClients(object context, System.Windows.Forms.AccessibleEvents accEvent) { editorOwner.AccessibilityNotifyClients(context, accEvent); }
    /// <summary>
    /// Paired with ReleaseCachedGraphics: both go to the wrapped owner, so a Graphics obtained
    /// through the forwarder is released back to the owner that issued it.
    /// </summary>
    public override Graphics GetCachedGraphics(object context) { return editorOwner.GetCachedGraphics(context); }
    public override void ReleaseCachedGraphics(Graphics graphics) { editorOwner.ReleaseCachedGraphics(graphics); }
    public override bool IsPrinting(object context) { return editorOwner.IsPrinting(context); }
    public override TextRenderingMode GetTextRenderingMode(object context) { return editorOwner.GetTextRenderingMode(context); }
    public override bool IsActionableAreaSupported(object context, ActionableArea actionableArea) { return editorOwner.IsActionableAreaSupported(context, actionableArea); }
    public override Infragistics.Win.AppStyling.ComponentRole GetComponentRole(object context) { return editorOwner.GetComponentRole(context); }
    public override Infragistics.Win.UltraWinScrollBar.ScrollBarLook GetScrollBarLook(object context) { return editorOwner.GetScrollBarLook(context); }
    public override bool AlwaysRaiseEditorButtonEvents(object context) { return editorOwner.AlwaysRaiseEditorButtonEvents(context); }
    public override Infragistics.Win.UltraWinScrollBar.ScrollBarViewStyle GetScrollBarViewStyle(object context) { return editorOwner.GetScrollBarViewStyle(context); }
    public override bool SuppressEnterLeaveInvalidation(object context) { return editorOwner.SuppressEnterLeaveInvalidation(context); }
    public override bool ShowKeyboardCues(object context) { return editorOwner.ShowKeyboardCues(context); }
    /// <summary>
    /// handled is set by the wrapped owner and tells the caller whether its returned converter
    /// should be used.
    /// </summary>
    public override System.ComponentModel.TypeConverter GetTypeConverter(object key, out bool handled) { return editorOwner.GetTypeConverter(key, out handled); }
    public override EditorCheckedListSettings GetCheckedListSettings(object context) { return editorOwner.GetCheckedListSettings(context); }
    public override ImeMode GetImeMode(object context) { return editorOwner.GetImeMode(context); }

    /// <summary>
    /// Each of these handlers drops the wrapped owner as sender and passes only the event args on
    /// through this forwarder's Raise method.
    /// </summary>
    private void EditorKeyDown(object sender, KeyEventArgs args) { RaiseKeyDown(args); }
    private void EditorKeyPress(object sender, KeyPressEventArgs args) { RaiseKeyPress(args); }
    private void EditorKeyUp(object sender, KeyEventArgs args) { RaiseKeyUp(args); }
}
