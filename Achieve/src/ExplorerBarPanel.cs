/*
 * A user control that fills itself with an explorer bar of five item groups and turns item clicks
 * into commands. The constructor builds the bar, then fills a table from item key to command
 * identifier. On a click, the handler looks the item's key up in that table and passes the
 * identifier, plus the child view of the enclosing form, to the shortcut router.
 */
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data.SqlClient;


using Microsoft.Win32;

public partial class ExplorerBarPanel : System.Windows.Forms.UserControl
{
	System.ComponentModel.Container components = null;

	public ExplorerBarPanel()
	{
		// Builds the bar and wires ItemClick before the table below is filled; no click can be
		// handled until the constructor returns.
		InitializeComponent();

		// Keys here must match the Key strings given to the items in InitializeComponent, or a
		// clicked item finds no entry. Assigning through the indexer replaces any earlier value
		// for the same key.
		commandIds[StringDecoder.Decode("ᒬᓛᓎᓊᓝᓎᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊ")] = 4534L;
		commandIds[StringDecoder.Decode("ᒬᓛᓎᓊᓝᓎᒹᓛᓘᓓᓎᓌᓝ")] = 4535L;
		commandIds[StringDecoder.Decode("ᒬᓛᓎᓊᓝᓎᒽᓊᓜᓔ")] = 4536L;
		commandIds[StringDecoder.Decode("ᒲᓗᓜᓎᓛᓝᒫᓎᓏᓘᓛᓎ")] = 4295047298L;
		commandIds[StringDecoder.Decode("ᒲᓗᓜᓎᓛᓝᒪᓜᒬᓑᓒᓕᓍ")] = 4295047299L;
		commandIds[StringDecoder.Decode("ᒲᓗᓜᓎᓛᓝᒪᓏᓝᓎᓛ")] = 4295047316L;
		commandIds[StringDecoder.Decode("ᒮᓍᓒᓝᒭᓎᓕᓎᓝᓎ")] = 4538L;
		// Values are boxed longs, and several exceed the Int32 range, so unbox them as long rather
		// than int.
		commandIds[StringDecoder.Decode("ᒶᓘᓟᓎᒾᓙ")] = 4295047324L;
		commandIds[StringDecoder.Decode("ᒶᓘᓟᓎᒭᓘᓠᓗ")] = 4295047325L;
		commandIds[StringDecoder.Decode("ᒲᓗᓍᓎᓗᓝ")] = 4295047323L;
		commandIds[StringDecoder.Decode("ᒸᓞᓝᓍᓎᓗᓝ")] = 4295047297L;
		commandIds[StringDecoder.Decode("ᓃᓘᓘᓖᒲᓗ")] = 1031L;
		commandIds[StringDecoder.Decode("ᓃᓘᓘᓖᒸᓞᓝ")] = 1032L;
		commandIds[StringDecoder.Decode("ᓃᓘᓘᓖᒽᓘᒲᓝᓎᓖ")] = 1036L;
		commandIds[StringDecoder.Decode("ᒬᓛᓎᓊᓝᓎᒹᓛᓘᓓᓎᓌᓝᒯᓛᓘᓖᒽᓎᓖᓙᓕᓊᓝᓎ")] = 4539L;
		commandIds[StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒫᓕᓘᓌᓔ")] = 4540L;
	}

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		// Managed children are released only when disposing; the base class still runs in both
		// cases.
		if( disposing )
		{
			// Nothing in this class assigns components, so this check is what lets Dispose pass
			// over it.
			if(components != null)
			{
				components.Dispose();
			}
		}
		base.Dispose( disposing );
	}

	#region Component Designer generated code
	/// <summary> 
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup exgroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem exitem1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
        Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExplorerBarPanel));
        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem exitem2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
        Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem exitem3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
        Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem exitem4 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
        Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup exgroup2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem exitem5 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
        Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem exitem6 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
        Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem exitem7 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
        Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup exgroup3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem exitem8 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
        Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem exitem9 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
        Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup exgroup4 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem exitem10 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
        Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem exitem11 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
        Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem exitem12 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
        Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem exitem13 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
        Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup exgroup5 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem exitem14 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
        Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem exitem15 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
        Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
        Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem exitem16 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
        Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
        this.excalendar = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
        ((System.ComponentModel.ISupportInitialize)(this.excalendar)).BeginInit();
        this.SuspendLayout();
        // 
        // excalendar
        // 
        this.excalendar.AcceptsFocus = Infragistics.Win.DefaultableBoolean.False;
        this.excalendar.Dock = System.Windows.Forms.DockStyle.Fill;
        exitem1.Key = StringDecoder.Decode("ᒬᓛᓎᓊᓝᓎᒻᓎᓜᓞᓕᓝᒪᓛᓎᓊ");
        appearance1.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒚᒗᒲᓖᓊᓐᓎ"));
        exitem1.Settings.AppearancesSmall.Appearance = appearance1;
        exitem1.Text = StringDecoder.Decode("ᒷᓎᓠᒉᒻᓎᓜᓞᓕᓝᒉᒪᓛᓎᓊ");
        exitem2.Key = StringDecoder.Decode("ᒬᓛᓎᓊᓝᓎᒹᓛᓘᓓᓎᓌᓝ");
        appearance2.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒛᒗᒲᓖᓊᓐᓎ"));
        exitem2.Settings.AppearancesSmall.Appearance = appearance2;
        exitem2.Text = StringDecoder.Decode("ᒷᓎᓠᒉᒹᓛᓘᓓᓎᓌᓝ");
        exitem3.Key = StringDecoder.Decode("ᒬᓛᓎᓊᓝᓎᒽᓊᓜᓔ");
        appearance3.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒜᒗᒲᓖᓊᓐᓎ"));
        exitem3.Settings.AppearancesSmall.Appearance = appearance3;
        exitem3.Text = StringDecoder.Decode("ᒷᓎᓠᒉᒽᓊᓜᓔ");
        exitem4.Key = StringDecoder.Decode("ᒬᓛᓎᓊᓝᓎᒹᓛᓘᓓᓎᓌᓝᒯᓛᓘᓖᒽᓎᓖᓙᓕᓊᓝᓎ");
        appearance4.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒝᒗᒲᓖᓊᓐᓎ"));
        exitem4.Settings.AppearancesSmall.Appearance = appearance4;
        exitem4.Text = StringDecoder.Decode("ᒷᓎᓠᒉᒹᓛᓘᓓᓎᓌᓝᒉᓏᓛᓘᓖᒉᒽᓎᓖᓙᓕᓊᓝᓎ");
        exitem4.ToolTipText = StringDecoder.Decode("ᒷᓎᓠᒉᒹᓛᓘᓓᓎᓌᓝᒉᓏᓛᓘᓖᒉᒽᓎᓖᓙᓕᓊᓝᓎ");
        exgroup1.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
        exitem1,
        exitem2,
        exitem3,
        exitem4});
        exgroup1.Text = StringDecoder.Decode("ᒷᓎᓠ");
        exitem5.Key = StringDecoder.Decode("ᒲᓗᓜᓎᓛᓝᒫᓎᓏᓘᓛᓎ");
        appearance5.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒞᒗᒲᓖᓊᓐᓎ"));
        exitem5.Settings.AppearancesSmall.Appearance = appearance5;
        exitem5.Text = StringDecoder.Decode("ᒲᓗᓜᓎᓛᓝᒉᒻᓘᓠᒉᒫᓎᓏᓘᓛᓎ");
        exitem6.Key = StringDecoder.Decode("ᒲᓗᓜᓎᓛᓝᒪᓜᒬᓑᓒᓕᓍ");
        appearance6.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒟᒗᒲᓖᓊᓐᓎ"));
        exitem6.Settings.AppearancesSmall.Appearance = appearance6;
        exitem6.Text = StringDecoder.Decode("ᒲᓗᓜᓎᓛᓝᒉᒬᓑᓒᓕᓍᒉᒻᓘᓠ");
        exitem7.Key = StringDecoder.Decode("ᒲᓗᓜᓎᓛᓝᒪᓏᓝᓎᓛ");
        appearance7.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒠᒗᒲᓖᓊᓐᓎ"));
        exitem7.Settings.AppearancesSmall.Appearance = appearance7;
        exitem7.Text = StringDecoder.Decode("ᒲᓗᓜᓎᓛᓝᒉᒻᓘᓠᒉᒪᓏᓝᓎᓛ");
        exgroup2.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
        exitem5,
        exitem6,
        exitem7});
        exgroup2.Text = StringDecoder.Decode("ᒲᓗᓜᓎᓛᓝᒉᒻᓘᓠ");
        exitem8.Key = StringDecoder.Decode("ᒮᓍᓒᓝᒭᓎᓕᓎᓝᓎ");
        appearance8.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒡᒗᒲᓖᓊᓐᓎ"));
        exitem8.Settings.AppearancesSmall.Appearance = appearance8;
        exitem8.Text = StringDecoder.Decode("ᒭᓎᓕᓎᓝᓎᒉᒻᓘᓠ");
        exitem9.Key = StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒫᓕᓘᓌᓔ");
        appearance9.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒢᒗᒲᓖᓊᓐᓎ"));
        exitem9.Settings.AppearancesSmall.Appearance = appearance9;
        exitem9.Text = StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒉᒹᓛᓘᓓᓎᓌᓝᒉᒫᓕᓘᓌᓔ");
        exitem9.ToolTipText = StringDecoder.Decode("ᒼᓌᓑᓎᓍᓞᓕᓎᒉᒹᓛᓘᓓᓎᓌᓝᒉᒫᓕᓘᓌᓔ");
        exgroup3.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
        exitem8,
        exitem9});
        exgroup3.Text = StringDecoder.Decode("ᒪᓌᓝᓒᓘᓗᓜ");
        exitem10.Key = StringDecoder.Decode("ᒶᓘᓟᓎᒾᓙ");
        appearance10.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒚᒙᒗᒲᓖᓊᓐᓎ"));
        exitem10.Settings.AppearancesSmall.Appearance = appearance10;
        exitem10.Text = StringDecoder.Decode("ᒶᓘᓟᓎᒉᒾᓙ");
        exitem11.Key = StringDecoder.Decode("ᒶᓘᓟᓎᒭᓘᓠᓗ");
        appearance11.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒚᒚᒗᒲᓖᓊᓐᓎ"));
        exitem11.Settings.AppearancesSmall.Appearance = appearance11;
        exitem11.Text = StringDecoder.Decode("ᒶᓘᓟᓎᒉᒭᓘᓠᓗ");
        exitem12.Key = StringDecoder.Decode("ᒲᓗᓍᓎᓗᓝ");
        appearance12.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒚᒛᒗᒲᓖᓊᓐᓎ"));
        exitem12.Settings.AppearancesSmall.Appearance = appearance12;
        exitem12.Text = StringDecoder.Decode("ᒲᓗᓍᓎᓗᓝ");
        exitem13.Key = StringDecoder.Decode("ᒸᓞᓝᓍᓎᓗᓝ");
        appearance13.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒚᒜᒗᒲᓖᓊᓐᓎ"));
        exitem13.Settings.AppearancesSmall.Appearance = appearance13;
        exitem13.Text = StringDecoder.Decode("ᒸᓞᓝᓍᓎᓗᓝ");
        exgroup4.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
        exitem10,
        exitem11,
        exitem12,
        exitem13});
        exgroup4.Text = StringDecoder.Decode("ᒶᓘᓟᓎ");
        exitem14.Key = StringDecoder.Decode("ᓃᓘᓘᓖᒲᓗ");
        appearance14.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒚᒝᒗᒲᓖᓊᓐᓎ"));
        exitem14.Settings.AppearancesSmall.Appearance = appearance14;
        exitem14.Text = StringDecoder.Decode("ᓃᓘᓘᓖᒉᒲᓗ");
        exitem15.Key = StringDecoder.Decode("ᓃᓘᓘᓖᒸᓞᓝ");
        appearance15.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒚᒞᒗᒲᓖᓊᓐᓎ"));
        exitem15.Settings.AppearancesSmall.Appearance = appearance15;
        exitem15.Text = StringDecoder.Decode("ᓃᓘᓘᓖᒉᒸᓞᓝ");
        exitem16.Key = StringDecoder.Decode("ᓃᓘᓘᓖᒽᓘᒲᓝᓎᓖ");
        appearance16.Image = resources.GetObject(StringDecoder.Decode("ᓊᓙᓙᓎᓊᓛᓊᓗᓌᓎᒚᒟᒗᒲᓖᓊᓐᓎ"));
        exitem16.Settings.AppearancesSmall.Appearance = appearance16;
        exitem16.Text = StringDecoder.Decode("ᓃᓘᓘᓖᒉᓝᓘᒉᒲᓝᓎᓖ");
        exgroup5.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
        exitem14,
        exitem15,
        exitem16});
        exgroup5.Text = StringDecoder.Decode("ᒸᓞᓝᓕᓒᓗᓎᒉᓃᓘᓘᓖ");
        this.excalendar.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
        exgroup1,
        exgroup2,
        exgroup3,
        exgroup4,
        exgroup5});
        this.excalendar.GroupSettings.Style = Infragistics.Win.UltraWinExplorerBar.GroupStyle.ListView;
        this.excalendar.Location = new System.Drawing.Point(0, 0);
        this.excalendar.Name = StringDecoder.Decode("ᓖᒮᓡᓙᓕᓘᓛᓎᓛᒫᓊᓛ");
        this.excalendar.Size = new System.Drawing.Size(256, 528);
        this.excalendar.TabIndex = 0;
        this.excalendar.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.Office2007;
        this.excalendar.ItemClick += new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(this.exitemClickHandler);
        // 
        // ExplorerBarPanel
        // 
        this.Controls.Add(this.excalendar);
        this.Name = StringDecoder.Decode("ᒬᓘᓖᓖᓊᓗᓍᓜᒹᓊᓗᓎᓕ");
        this.Size = new System.Drawing.Size(256, 528);
        ((System.ComponentModel.ISupportInitialize)(this.excalendar)).EndInit();
        this.ResumeLayout(false);

    }
	#endregion


    /// <summary>
    /// Added to this control's Controls collection, so it is disposed along with the control.
    /// </summary>
    private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar excalendar;

    /// <summary>
    /// Maps item Key to command identifier; filled once in the constructor.
    /// </summary>
    Hashtable commandIds = new Hashtable();

    /// <summary>
    /// Runs the command of the clicked item through the shortcut router, on the view of the window
    /// that holds the pane.
    /// </summary>
    private void exitemClickHandler(object sender, Infragistics.Win.UltraWinExplorerBar.ItemEventArgs e)
    {
        // Hashtable returns null for an absent key rather than throwing, so an unmapped item does
        // nothing.
        object commandId = commandIds[e.Item.Key];
        // FindForm gives null when the pane is not on a form, and the as-cast gives null for any
        // other form type; either way the command runs with a null view.
        ViewContainerForm container = FindForm() as ViewContainerForm;
        if (commandId != null)
        {
            ShortcutRouter.GetInstance().TryExecuteCommand((long)commandId, container != null ? container.ChildView : null, true);
        }
    }
}
