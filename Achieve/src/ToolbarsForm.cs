/*
 * Hosts a task grid view inside a form whose menus come from an Infragistics toolbars manager. The
 * constructor runs InitializeComponent, which builds a main menu bar and a hidden second toolbar
 * with their popup menus and buttons. It then adds six task-action buttons after a fixed tool in
 * two menus, each at the anchor's index plus one plus its own position, so their order is kept.
 * The manager is then handed to the base form; CreateChildView later builds the grid that
 * GetChildView returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinToolbars;

/// MDI form class
public partial class ToolbarsForm : ViewContainerForm
{
    #region Construction

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="controller"></param>
    /// <param name="makeContainer"></param>
    public ToolbarsForm(DocumentModel controller, bool makeContainer) : base(controller, makeContainer)
    {
        // InitializeComponent must run first because it creates toolbarsManager; registering
        // before it would pass an unset field.
        InitializeComponent();

        // Hands the designer-built toolbars manager to the base form so it can work with this
        // form's menus and tools.
        this.RegisterToolbarsManager(toolbarsManager);
    }

    /// <summary>
    /// Build the specialized view
    /// </summary>
    /// <param name="controller"></param>
    /// <returns></returns>
    protected override ChildViewBase CreateChildView(DocumentModel controller)
    {
        // The view is kept in a field so GetChildView can hand the same grid instance back later.
        this.childView = new GridTaskView(controller);
        // Making the form the parent places the grid among its controls, beside the four toolbar
        // dock areas added in InitializeComponent.
        this.childView.Parent = this;
        // Fill takes the client space left over by the four toolbar dock areas.
        this.childView.Dock = DockStyle.Fill;
        // Each call replaces the stored view, so GetChildView returns the one built most recently.
        return this.childView;
    } // CreateChildView(DocumentModel)

    /// <summary>
    /// Control the allocation and release of the form's resources
    /// </summary>
    /// <param name="disposing">
    /// Indicates whether the Dispose method was called from the 
    /// program or from the finalization process     
    /// </param>
    protected override void Dispose(Boolean disposing)
    {
        // Perform the disposal logic based on the source of the invocation
        if (disposing == true && components != null)
            components.Dispose();

        // Let the base form release its resources
        base.Dispose(disposing);

    } // Dispose(Boolean)

    #endregion Construction

    #region Properties

    /// <summary>
    /// The enum value is returned boxed as an int, so callers get an int, not a
    /// DocumentViewContainerId.
    /// </summary>
    public override object ModelViewContainerId
    {
        get
        {
            // A fixed value, the same for every instance of this form.
            return (int)DocumentViewContainerId.Tasks;
        }
    }

    /// <summary>
    /// Provides access to the form's task grid view
    /// </summary>
    public GridTaskView GetChildView()
    {
        // Returns null until CreateChildView has run.
        return childView;
    }

    #endregion

    #region Private code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar1 = new Infragistics.Win.UltraWinToolbars.UltraToolbar(StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ"));
        Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒿᓒᓎᓠᒶᓎᓗᓞ"));
        Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ"));
        Infragistics.Win.UltraWinToolbars.UltraToolbar ultraToolbar2 = new Infragistics.Win.UltraWinToolbars.UltraToolbar(StringDecoder.Decode("ᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞᓜ"));
        Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool3 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒰᓛᓒᓍᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"));
        Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool4 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒯᓒᓕᓎᒷᓎᓠᒽᓊᓜᓔ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒸᓙᓎᓗᒹᓛᓘᓓᓎᓌᓝ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒹᓛᓘᓓᓎᓌᓝ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒮᓜᓝᓒᓖᓊᓝᓒᓘᓗ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒻᓎᓌᓘᓛᓍᓀᓘᓛᓔᒮᓡᓙᓎᓗᓜᓎᓜ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒬᓘᓖᓙᓕᓎᓝᓎᒽᓊᓜᓔ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool7 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒶᓘᓟᓎᒽᓘᒹᓛᓘᓓᓎᓌᓝ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool8 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒬᓑᓊᓗᓐᓎᒹᓛᓘᓓᓎᓌᓝ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool9 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒰᓛᓘᓞᓙ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool10 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒬᓘᓗᓟᓎᓛᓝᒽᓘᒹᓛᓘᓓᓎᓌᓝ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool11 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒮᓖᓊᓒᓕ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool12 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒪᓝᓝᓊᓌᓑᓖᓎᓗᓝᓜ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool13 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒸᓙᓎᓗᒹᓛᓘᓓᓎᓌᓝ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool14 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒻᓎᓌᓘᓛᓍᓀᓘᓛᓔᒮᓡᓙᓎᓗᓜᓎᓜ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool15 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒬᓘᓖᓙᓕᓎᓝᓎᒽᓊᓜᓔ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool16 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒶᓘᓟᓎᒽᓘᒹᓛᓘᓓᓎᓌᓝ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool17 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒯᓒᓕᓎᒷᓎᓠᒽᓊᓜᓔ"));
        Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
        System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ToolbarsForm));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool18 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒮᓜᓝᓒᓖᓊᓝᓒᓘᓗ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool19 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒬᓘᓗᓟᓎᓛᓝᒽᓘᒹᓛᓘᓓᓎᓌᓝ"));
        Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool5 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒿᓒᓎᓠᒶᓎᓗᓞ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool20 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒽᓊᓜᓔᒪᓌᓝᓒᓟᓎᒽᓊᓜᓔᓜ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool21 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒽᓊᓜᓔᒼᓌᓑᓎᓍᓞᓕᓎᒽᓊᓜᓔᓜ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool22 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒽᓊᓜᓔᒪᓌᓝᓒᓟᓎᒽᓊᓜᓔᒼᓌᓑᓎᓍᓞᓕᓎᒭᓎᓝᓊᓒᓕᓜ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool23 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒽᓊᓜᓔᒬᓘᓖᓙᓕᓎᓝᓎᓍᒽᓊᓜᓔᓜ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool24 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒽᓊᓜᓔᒪᓕᓕᒽᓊᓜᓔᓜ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool25 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒽᓊᓜᓔᒪᓌᓝᓒᓟᓎᒽᓊᓜᓔᓜ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool26 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒽᓊᓜᓔᒼᓌᓑᓎᓍᓞᓕᓎᒽᓊᓜᓔᓜ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool27 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒽᓊᓜᓔᒮᓜᓝᓒᓖᓊᓝᓎᒽᓊᓜᓔᓜ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool28 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒽᓊᓜᓔᒫᓞᓍᓐᓎᓝᒽᓊᓜᓔᓜ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool29 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒽᓊᓜᓔᒬᓘᓖᓙᓕᓎᓝᓎᓍᒽᓊᓜᓔᓜ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool30 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒽᓊᓜᓔᒪᓕᓕᒽᓊᓜᓔᓜ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool31 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒮᓖᓊᓒᓕ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool32 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒽᓊᓜᓔᒪᓌᓝᓒᓟᓎᒽᓊᓜᓔᒭᓎᓝᓊᓒᓕᓜ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool33 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒰᓛᓘᓞᓙ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool34 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒬᓑᓊᓗᓐᓎᒹᓛᓘᓓᓎᓌᓝ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool35 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒿᓒᓎᓠᒽᓊᓜᓔᒪᓌᓝᓒᓟᓎᒽᓊᓜᓔᒼᓌᓑᓎᓍᓞᓕᓎᒭᓎᓝᓊᓒᓕᓜ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool36 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒪᓝᓝᓊᓌᓑᓖᓎᓗᓝᓜ"));
        Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool6 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒰᓛᓒᓍᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool37 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓈᓈᒬᓁᓈᓈᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒻᓎᓌᓘᓛᓍᓀᓘᓛᓔᒮᓡᓙᓎᓗᓜᓎᓜ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool38 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓈᓈᒬᓁᓈᓈᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒬᓘᓖᓙᓕᓎᓝᓎᒽᓊᓜᓔ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool39 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓈᓈᒬᓁᓈᓈᒪᓌᓝᓒᓘᓗᓜᒼᓌᓑᓎᓍᓞᓕᓎᒫᓕᓘᓌᓔ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool40 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓈᓈᒬᓁᓈᓈᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒹᓛᓘᓓᓎᓌᓝ"));
        Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool7 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒰᓛᓒᓍᒬᓘᓗᓝᓎᓡᓝᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ"));
        Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool8 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecoder.Decode("ᒰᓛᓒᓍᒬᓘᓗᓝᓎᓡᓝᒪᓌᓝᓒᓘᓗᓜᒶᓎᓗᓞ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool41 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒯᓒᓕᓎᒷᓎᓠᒽᓊᓜᓔ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool42 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒸᓙᓎᓗᒹᓛᓘᓓᓎᓌᓝ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool43 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒮᓜᓝᓒᓖᓊᓝᓒᓘᓗ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool44 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒻᓎᓌᓘᓛᓍᓀᓘᓛᓔᒮᓡᓙᓎᓗᓜᓎᓜ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool45 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒬᓘᓖᓙᓕᓎᓝᓎᒽᓊᓜᓔ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool46 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒶᓘᓟᓎᒽᓘᒹᓛᓘᓓᓎᓌᓝ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool47 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒬᓑᓊᓗᓐᓎᒹᓛᓘᓓᓎᓌᓝ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool48 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒰᓛᓘᓞᓙ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool49 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒬᓘᓗᓟᓎᓛᓝᒽᓘᒹᓛᓘᓓᓎᓌᓝ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool50 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒮᓖᓊᓒᓕ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool51 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒪᓝᓝᓊᓌᓑᓖᓎᓗᓝᓜ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool52 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓈᓈᒬᓁᓈᓈᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒻᓎᓌᓘᓛᓍᓀᓘᓛᓔᒮᓡᓙᓎᓗᓜᓎᓜ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool53 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓈᓈᒬᓁᓈᓈᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒬᓘᓖᓙᓕᓎᓝᓎᒽᓊᓜᓔ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool54 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓈᓈᒬᓁᓈᓈᒪᓌᓝᓒᓘᓗᓜᒼᓌᓑᓎᓍᓞᓕᓎᒫᓕᓘᓌᓔ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool55 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒹᓛᓘᓓᓎᓌᓝ"));
        Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool56 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecoder.Decode("ᓈᓈᒬᓁᓈᓈᒽᓊᓜᓔᒪᓌᓝᓒᓘᓗᓜᒿᓒᓎᓠᒹᓛᓘᓓᓎᓌᓝ"));
        this.toolbarsManager = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
        this.leftDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this.rightDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this.topDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        this.bottomDockArea = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
        ((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).BeginInit();
        this.SuspendLayout();
        // 
        // toolbarsManager
        // 
        this.toolbarsManager.DesignerFlags = 1;
        this.toolbarsManager.DockWithinContainer = this;
        this.toolbarsManager.DockWithinContainerBaseType = typeof(ViewContainerForm);
        this.toolbarsManager.ShowFullMenusDelay = 500;
        // 
        // ultraToolbar1
        // 
        ultraToolbar1.DockedColumn = 0;
        ultraToolbar1.DockedRow = 0;
        ultraToolbar1.IsMainMenuBar = true;
        ultraToolbar1.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool1,
            popupMenuTool2});
        ultraToolbar1.Text = StringDecoder.Decode("ᒶᓊᓒᓗᒶᓎᓗᓞ");
        // 
        // ultraToolbar2
        // 
        ultraToolbar2.DockedColumn = 0;
        ultraToolbar2.DockedRow = 1;
        ultraToolbar2.NonInheritedTools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool3});
        ultraToolbar2.Text = StringDecoder.Decode("ᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞᓜ");
        ultraToolbar2.Visible = false;
        this.toolbarsManager.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
            ultraToolbar1,
            ultraToolbar2});
        // 
        // popupMenuTool4
        // 
        popupMenuTool4.SharedProps.Caption = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        popupMenuTool4.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        popupMenuTool4.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        buttonTool2.InstanceProps.IsFirstInGroup = true;
        buttonTool4.InstanceProps.IsFirstInGroup = true;
        buttonTool7.InstanceProps.IsFirstInGroup = true;
        buttonTool9.InstanceProps.IsFirstInGroup = true;
        buttonTool10.InstanceProps.IsFirstInGroup = true;
        buttonTool11.InstanceProps.IsFirstInGroup = true;
        popupMenuTool4.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool1,
            buttonTool2,
            buttonTool3,
            buttonTool4,
            buttonTool5,
            buttonTool6,
            buttonTool7,
            buttonTool8,
            buttonTool9,
            buttonTool10,
            buttonTool11,
            buttonTool12});
        // 
        // buttonTool13
        // 
        buttonTool13.SharedProps.Caption = StringDecoder.Decode("ᒸᓙᓎᓗᒉᒹᓛᓘᒏᓓᓎᓌᓝᒗᒗᒗ");
        buttonTool13.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        buttonTool13.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒸᓙᓎᓗᒉᒹᓛᓘᓓᓎᓌᓝ");
        buttonTool13.SharedProps.MergeOrder = 5;
        // 
        // buttonTool14
        // 
        buttonTool14.SharedProps.Caption = StringDecoder.Decode("ᒻᓎᓌᓘᓛᓍᒉᒏᓀᓘᓛᓔᒘᒮᓡᓙᓎᓗᓜᓎᓜᒗᒗᒗ");
        buttonTool14.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        buttonTool14.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒻᓎᓌᓘᓛᓍᒉᓀᓘᓛᓔᒉᒏᒉᒮᓡᓙᓎᓗᓜᓎᓜ");
        buttonTool14.SharedProps.MergeOrder = 5;
        // 
        // buttonTool15
        // 
        buttonTool15.SharedProps.Caption = StringDecoder.Decode("ᒏᒬᓘᓖᓙᓕᓎᓝᓎᒉᒽᓊᓜᓔᒗᒗᒗ");
        buttonTool15.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        buttonTool15.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒬᓘᓖᓙᓕᓎᓝᓎᒉᒽᓊᓜᓔ");
        buttonTool15.SharedProps.MergeOrder = 5;
        // 
        // buttonTool16
        // 
        buttonTool16.SharedProps.Caption = StringDecoder.Decode("ᒶᓘᒏᓟᓎᒉᓝᓘᒉᒹᓛᓘᓓᓎᓌᓝᒗᒗᒗ");
        buttonTool16.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        buttonTool16.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒶᓘᓟᓎᒉᒽᓊᓜᓔᒉᓝᓘᒉᒹᓛᓘᓓᓎᓌᓝ");
        buttonTool16.SharedProps.MergeOrder = 5;
        // 
        // buttonTool17
        // 
        appearance1.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒚᒗᒲᓖᓊᓐᓎ"));
        buttonTool17.SharedProps.AppearancesSmall.Appearance = appearance1;
        buttonTool17.SharedProps.Caption = StringDecoder.Decode("ᒏᒷᓎᓠᒉᒽᓊᓜᓔᒗᒗᒗ");
        buttonTool17.SharedProps.Category = StringDecoder.Decode("ᒯᓒᓕᓎ");
        buttonTool17.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒷᓎᓠᒉᒽᓊᓜᓔ");
        buttonTool17.SharedProps.MergeOrder = 3;
        // 
        // buttonTool18
        // 
        buttonTool18.SharedProps.Caption = StringDecoder.Decode("ᒏᒮᓜᓝᓒᓖᓊᓝᓎᒉᒮᓏᓏᓘᓛᓝᒘᒬᓘᓜᓝᒗᒗᒗ");
        buttonTool18.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        buttonTool18.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒮᓜᓝᓒᓖᓊᓝᓎᒉᒽᓊᓜᓔᒉᒮᓏᓏᓘᓛᓝᒉᓊᓗᓍᒉᒬᓘᓜᓝ");
        buttonTool18.SharedProps.MergeOrder = 7;
        // 
        // buttonTool19
        // 
        buttonTool19.SharedProps.Caption = StringDecoder.Decode("ᒬᓘᓗᓟᓎᓛᓝᒉᓒᓗᓝᓘᒉᒏᒹᓛᓘᓓᓎᓌᓝ");
        buttonTool19.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        buttonTool19.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒬᓘᓗᓟᓎᓛᓝᒉᓒᓗᓝᓘᒉᒹᓛᓘᓓᓎᓌᓝ");
        buttonTool19.SharedProps.MergeOrder = 7;
        // 
        // popupMenuTool5
        // 
        popupMenuTool5.SharedProps.Caption = StringDecoder.Decode("ᒏᒿᓒᓎᓠ");
        popupMenuTool5.SharedProps.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
        popupMenuTool5.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒶᓎᓗᓞ");
        popupMenuTool5.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool20,
            buttonTool21,
            buttonTool22,
            buttonTool23,
            buttonTool24});
        // 
        // buttonTool25
        // 
        buttonTool25.SharedProps.Caption = StringDecoder.Decode("ᒏᒪᓌᓝᓒᓟᓎᒉᒽᓊᓜᓔᓜ");
        buttonTool25.SharedProps.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
        buttonTool25.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒪᓌᓝᓒᓟᓎᒉᒽᓊᓜᓔᓜ");
        buttonTool25.SharedProps.MergeOrder = 1;
        // 
        // buttonTool26
        // 
        buttonTool26.SharedProps.Caption = StringDecoder.Decode("ᒽᓊᓜᓔᒉᒏᒼᓌᓑᓎᓍᓞᓕᓎ");
        buttonTool26.SharedProps.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
        buttonTool26.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒽᓊᓜᓔᒉᒼᓌᓑᓎᓍᓞᓕᓎ");
        buttonTool26.SharedProps.MergeOrder = 2;
        // 
        // buttonTool27
        // 
        buttonTool27.SharedProps.Caption = StringDecoder.Decode("ᒽᓊᓜᓔᒉᒏᒮᓜᓝᓒᓖᓊᓝᓒᓘᓗ");
        buttonTool27.SharedProps.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
        buttonTool27.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒽᓊᓜᓔᒉᒮᓜᓝᓒᓖᓊᓝᓒᓘᓗ");
        buttonTool27.SharedProps.MergeOrder = 3;
        // 
        // buttonTool28
        // 
        buttonTool28.SharedProps.Caption = StringDecoder.Decode("ᒽᓊᓜᓔᒉᒏᒫᓞᓍᓐᓎᓝ");
        buttonTool28.SharedProps.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
        buttonTool28.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒽᓊᓜᓔᒉᒫᓞᓍᓐᓎᓝ");
        buttonTool28.SharedProps.MergeOrder = 4;
        // 
        // buttonTool29
        // 
        buttonTool29.SharedProps.Caption = StringDecoder.Decode("ᒏᒬᓘᓖᓙᓕᓎᓝᓎᓍᒉᒽᓊᓜᓔᓜ");
        buttonTool29.SharedProps.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
        buttonTool29.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒬᓘᓖᓙᓕᓎᓝᓎᓍᒉᒽᓊᓜᓔᓜ");
        buttonTool29.SharedProps.MergeOrder = 4;
        // 
        // buttonTool30
        // 
        buttonTool30.SharedProps.Caption = StringDecoder.Decode("ᒪᓕᓕᒉᒏᒽᓊᓜᓔᓜ");
        buttonTool30.SharedProps.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
        buttonTool30.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒪᓕᓕᒉᒽᓊᓜᓔᓜ");
        buttonTool30.SharedProps.MergeOrder = 4;
        // 
        // buttonTool31
        // 
        buttonTool31.SharedProps.Caption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒮᓖᓊᓒᒏᓕᒗᒗᒗ");
        buttonTool31.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        buttonTool31.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒽᓊᓜᓔᒉᒮᓖᓊᓒᓕ");
        buttonTool31.SharedProps.MergeOrder = 7;
        // 
        // buttonTool32
        // 
        buttonTool32.SharedProps.Caption = StringDecoder.Decode("ᒪᓌᓝᓒᓟᓎᒉᒽᓊᓜᓔᒉᒏᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗ");
        buttonTool32.SharedProps.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
        buttonTool32.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒪᓌᓝᓒᓟᓎᒉᒽᓊᓜᓔᒉᒭᓎᓜᓌᓛᓒᓙᓝᓒᓘᓗ");
        buttonTool32.SharedProps.MergeOrder = 1;
        // 
        // buttonTool33
        // 
        buttonTool33.SharedProps.Caption = StringDecoder.Decode("ᒏᒰᓛᓘᓞᓙᒉᒽᓊᓜᓔᓜᒗᒗᒗ");
        buttonTool33.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        buttonTool33.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒰᓛᓘᓞᓙᒉᒽᓊᓜᓔᓜ");
        buttonTool33.SharedProps.MergeOrder = 5;
        // 
        // buttonTool34
        // 
        buttonTool34.SharedProps.Caption = StringDecoder.Decode("ᒼᒏᓠᓒᓝᓌᓑᒉᒹᓛᓘᓓᓎᓌᓝᒗᒗᒗ");
        buttonTool34.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        buttonTool34.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒬᓑᓊᓗᓐᓎᒉᒹᓛᓘᓓᓎᓌᓝ");
        buttonTool34.SharedProps.MergeOrder = 5;
        // 
        // buttonTool35
        // 
        buttonTool35.SharedProps.Caption = StringDecoder.Decode("ᒽᓊᓜᓔᒉᒼᓌᒏᓑᓎᓍᓞᓕᓎᒉᒭᓎᓝᓊᓒᓕᓜ");
        buttonTool35.SharedProps.Category = StringDecoder.Decode("ᒿᓒᓎᓠ");
        buttonTool35.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒪᓌᓝᓒᓟᓎᒉᒽᓊᓜᓔᒉᒼᓌᓑᓎᓍᓞᓕᓎᒉᒭᓎᓝᓊᓒᓕᓜ");
        buttonTool35.SharedProps.MergeOrder = 2;
        // 
        // buttonTool36
        // 
        buttonTool36.SharedProps.Caption = StringDecoder.Decode("ᒏᒪᓝᓝᓊᓌᓑᓖᓎᓗᓝᓜᒗᒗᒗ");
        buttonTool36.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        buttonTool36.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒽᓊᓜᓔᒉᒪᓝᓝᓊᓌᓑᓖᓎᓗᓝᓜ");
        buttonTool36.SharedProps.MergeOrder = 7;
        // 
        // popupMenuTool6
        // 
        popupMenuTool6.SharedProps.Caption = StringDecoder.Decode("ᒰᓛᓒᓍᒬᓘᓗᓝᓎᓡᓝᒶᓎᓗᓞ");
        popupMenuTool6.SharedProps.ShowInCustomizer = false;
        buttonTool37.InstanceProps.IsFirstInGroup = true;
        popupMenuTool6.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool37,
            buttonTool38,
            buttonTool39,
            buttonTool40,
            popupMenuTool7});
        // 
        // popupMenuTool8
        // 
        popupMenuTool8.SharedProps.Caption = StringDecoder.Decode("ᒏᒪᓌᓝᓒᓘᓗᓜ");
        popupMenuTool8.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        popupMenuTool8.SharedProps.ShowInCustomizer = false;
        buttonTool42.InstanceProps.IsFirstInGroup = true;
        popupMenuTool8.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            buttonTool41,
            buttonTool42,
            buttonTool43,
            buttonTool44,
            buttonTool45,
            buttonTool46,
            buttonTool47,
            buttonTool48,
            buttonTool49,
            buttonTool50,
            buttonTool51});
        // 
        // buttonTool52
        // 
        buttonTool52.SharedProps.Caption = StringDecoder.Decode("ᒻᓎᓌᓘᓛᓍᒉᒏᓀᓘᓛᓔᒘᒮᓡᓙᓎᓗᓜᓎᓜᒗᒗᒗ");
        buttonTool52.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        buttonTool52.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒻᓎᓌᓘᓛᓍᒉᓀᓘᓛᓔᒉᒏᒉᒮᓡᓙᓎᓗᓜᓎᓜ");
        buttonTool52.SharedProps.MergeOrder = 1;
        buttonTool52.SharedProps.ShowInCustomizer = false;
        // 
        // buttonTool53
        // 
        buttonTool53.SharedProps.Caption = StringDecoder.Decode("ᒬᓘᓖᓙᒏᓕᓎᓝᓎᒉᒽᓊᓜᓔᒗᒗᒗ");
        buttonTool53.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        buttonTool53.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒬᓘᓖᓙᓕᓎᓝᓎᒉᒽᓊᓜᓔ");
        buttonTool53.SharedProps.MergeOrder = 1;
        buttonTool53.SharedProps.ShowInCustomizer = false;
        // 
        // buttonTool54
        // 
        buttonTool54.SharedProps.Caption = StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒉᒏᒫᓕᓘᓌᓔᒉᓒᓗᒉᒬᓊᓕᓎᓗᓍᓊᓛᒗᒗᒗ");
        buttonTool54.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        buttonTool54.SharedProps.MergeOrder = 1;
        buttonTool54.SharedProps.ShowInCustomizer = false;
        // 
        // buttonTool55
        // 
        buttonTool55.SharedProps.Caption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒏᒹᓛᓘᓓᓎᓌᓝᒗᒗᒗ");
        buttonTool55.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        buttonTool55.SharedProps.CustomizerCaption = StringDecoder.Decode("ᒿᓒᓎᓠᒉᒽᓊᓜᓔᒐᓜᒉᒹᓛᓘᓓᓎᓌᓝ");
        buttonTool55.SharedProps.MergeOrder = 5;
        // 
        // buttonTool56
        // 
        buttonTool56.SharedProps.Caption = StringDecoder.Decode("ᒏᒿᓒᓎᓠᒉᒹᓛᓘᓓᓎᓌᓝᒗᒗᒗ");
        buttonTool56.SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        buttonTool56.SharedProps.MergeOrder = 1;
        buttonTool56.SharedProps.ShowInCustomizer = false;
        // 
        // toolbarsManager
        // 
        this.toolbarsManager.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
            popupMenuTool4,
            buttonTool13,
            buttonTool14,
            buttonTool15,
            buttonTool16,
            buttonTool17,
            buttonTool18,
            buttonTool19,
            popupMenuTool5,
            buttonTool25,
            buttonTool26,
            buttonTool27,
            buttonTool28,
            buttonTool29,
            buttonTool30,
            buttonTool31,
            buttonTool32,
            buttonTool33,
            buttonTool34,
            buttonTool35,
            buttonTool36,
            popupMenuTool6,
            popupMenuTool8,
            buttonTool52,
            buttonTool53,
            buttonTool54,
            buttonTool55,
            buttonTool56});
        // 
        // Set Recurrence, Skip Recurrence, Defer, Link Tasks, View in Outline and Set Context, after Group Tasks in both Actions menus
        // 
        Infragistics.Win.UltraWinToolbars.ButtonTool setRecurrence = new Infragistics.Win.UltraWinToolbars.ButtonTool(Dalriza.Achieve.Commands.ActionsSetRecurrence.ToString());
        Infragistics.Win.UltraWinToolbars.ButtonTool skipRecurrence = new Infragistics.Win.UltraWinToolbars.ButtonTool(Dalriza.Achieve.Commands.ActionsSkipRecurrence.ToString());
        Infragistics.Win.UltraWinToolbars.ButtonTool defer = new Infragistics.Win.UltraWinToolbars.ButtonTool(Dalriza.Achieve.Commands.ActionsDefer.ToString());
        Infragistics.Win.UltraWinToolbars.ButtonTool linkTasks = new Infragistics.Win.UltraWinToolbars.ButtonTool(Dalriza.Achieve.Commands.ActionsLinkTasks.ToString());
        Infragistics.Win.UltraWinToolbars.ButtonTool viewInOutline = new Infragistics.Win.UltraWinToolbars.ButtonTool(Dalriza.Achieve.Commands.ActionsViewInOutline.ToString());
        Infragistics.Win.UltraWinToolbars.ButtonTool setContext = new Infragistics.Win.UltraWinToolbars.ButtonTool(Dalriza.Achieve.Commands.ActionsSetContext.ToString());
        setRecurrence.SharedProps.Caption = "Set &Recurrence...";
        skipRecurrence.SharedProps.Caption = "S&kip Recurrence";
        defer.SharedProps.Caption = "&Defer...";
        linkTasks.SharedProps.Caption = "&Link Tasks";
        viewInOutline.SharedProps.Caption = "View in &Outline";
        setContext.SharedProps.Caption = "Set Conte&xt...";
        Infragistics.Win.UltraWinToolbars.ButtonTool[] taskActions = { setRecurrence, skipRecurrence, defer, linkTasks, viewInOutline, setContext };
        for (int i = 0; i < taskActions.Length; i++)
        {
            taskActions[i].SharedProps.Category = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
            this.toolbarsManager.Tools.Add(taskActions[i]);
            popupMenuTool4.Tools.InsertTool(popupMenuTool4.Tools.IndexOf(buttonTool9) + 1 + i, taskActions[i].Key);
            popupMenuTool8.Tools.InsertTool(popupMenuTool8.Tools.IndexOf(buttonTool48) + 1 + i, taskActions[i].Key);
        }
        // 
        // Task Estimation and Task Budget, after Task Schedule Details in the View menu
        // 
        popupMenuTool5.Tools.InsertTool(popupMenuTool5.Tools.IndexOf(buttonTool22) + 1, buttonTool27.Key);
        popupMenuTool5.Tools.InsertTool(popupMenuTool5.Tools.IndexOf(buttonTool22) + 2, buttonTool28.Key);
        // 
        // leftDockArea
        // 
        this.leftDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.leftDockArea.BackColor = System.Drawing.SystemColors.Control;
        this.leftDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
        this.leftDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
        this.leftDockArea.Location = new System.Drawing.Point(0, 51);
        this.leftDockArea.Name = StringDecoder.Decode("ᓈᒽᓊᓜᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒵᓎᓏᓝ");
        this.leftDockArea.Size = new System.Drawing.Size(0, 212);
        this.leftDockArea.ToolbarsManager = this.toolbarsManager;
        // 
        // rightDockArea
        // 
        this.rightDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.rightDockArea.BackColor = System.Drawing.SystemColors.Control;
        this.rightDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
        this.rightDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
        this.rightDockArea.Location = new System.Drawing.Point(328, 51);
        this.rightDockArea.Name = StringDecoder.Decode("ᓈᒽᓊᓜᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒻᓒᓐᓑᓝ");
        this.rightDockArea.Size = new System.Drawing.Size(0, 212);
        this.rightDockArea.ToolbarsManager = this.toolbarsManager;
        // 
        // topDockArea
        // 
        this.topDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.topDockArea.BackColor = System.Drawing.SystemColors.Control;
        this.topDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
        this.topDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
        this.topDockArea.Location = new System.Drawing.Point(0, 0);
        this.topDockArea.Name = StringDecoder.Decode("ᓈᒽᓊᓜᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒽᓘᓙ");
        this.topDockArea.Size = new System.Drawing.Size(328, 51);
        this.topDockArea.ToolbarsManager = this.toolbarsManager;
        // 
        // bottomDockArea
        // 
        this.bottomDockArea.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
        this.bottomDockArea.BackColor = System.Drawing.SystemColors.Control;
        this.bottomDockArea.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
        this.bottomDockArea.ForeColor = System.Drawing.SystemColors.ControlText;
        this.bottomDockArea.Location = new System.Drawing.Point(0, 263);
        this.bottomDockArea.Name = StringDecoder.Decode("ᓈᒽᓊᓜᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒫᓘᓝᓝᓘᓖ");
        this.bottomDockArea.Size = new System.Drawing.Size(328, 0);
        this.bottomDockArea.ToolbarsManager = this.toolbarsManager;
        // 
        // ToolbarsForm
        // 
        this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
        this.ClientSize = new System.Drawing.Size(328, 263);
        this.Controls.Add(this.leftDockArea);
        this.Controls.Add(this.rightDockArea);
        this.Controls.Add(this.topDockArea);
        this.Controls.Add(this.bottomDockArea);
        this.Name = StringDecoder.Decode("ᒽᓊᓜᓔᒿᓒᓎᓠᒬᓘᓗᓝᓊᓒᓗᓎᓛ");
        this.Text = StringDecoder.Decode("ᒽᓊᓜᓔᓜ");
        ((System.ComponentModel.ISupportInitialize)(this.toolbarsManager)).EndInit();
        this.ResumeLayout(false);

    } // InitializeComponent()

    /// <summary>
    /// Owns toolbarsManager; Dispose releases it only when disposing is true.
    /// </summary>
    private System.ComponentModel.IContainer components;
    /// <summary>
    /// Built in InitializeComponent and passed to the base form by the constructor.
    /// </summary>
    private UltraToolbarsManager toolbarsManager;
    /// <summary>
    /// Each dock area is bound to toolbarsManager; in the designed layout only the top one has a
    /// nonzero size on both axes, 328 by 51.
    /// </summary>
    private UltraToolbarsDockArea leftDockArea;
    private UltraToolbarsDockArea rightDockArea;
    private UltraToolbarsDockArea topDockArea;
    private UltraToolbarsDockArea bottomDockArea;
    private GridTaskView childView;
    #endregion Private Code
}//class ToolbarsForm
