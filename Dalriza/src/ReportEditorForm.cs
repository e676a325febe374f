/*
 * A report viewer window that shows reports in a read-only text control and handles save, print
 * and close commands through a router shared by all instances. RegisterCommands must run once per
 * process to register the shortcut context and three command ids. The context id matches
 * GetCommandContextId, and the command ids match the Command attributes on the handlers. The
 * constructor builds the controls and then hands the toolbar manager to the shortcut router.
 * ViewReport replaces the shown document, while AddReport appends to it and may write a separator
 * first.
 */
using System;



using System.Windows.Forms;

using System.Drawing;


using System.ComponentModel;




using Infragistics.Win.UltraWinToolbars;

using Infragistics.Win.UltraWinStatusBar;

using TXTextControl;


using Dalriza.Command;

public class ReportEditorForm : Form, ICommandRouter, ICommandContext, IReportHost
{
	/// <summary>
	/// One router per type, shared by all instances. It dispatches to the methods carrying Command
	/// attributes.
	/// </summary>
	static AttributeCommandRouter commandRouter; static ReportEditorForm(){ commandRouter = new AttributeCommandRouter(typeof(ReportEditorForm), null, null); }
/// <summary>
/// Passes this instance to the shared router, so the Command-marked handlers run against this
/// form's own controls.
/// </summary>
public virtual bool RouteCommand( CommandInfo commandObject, CommandHandleCode commandCode, object e)
{
	return commandRouter.Handle(this, commandObject, commandCode, e);
}

	public virtual long GetCommandContextId()
	{
		// Must equal the context id registered in RegisterCommands so the shortcuts apply to this
		// form.
		return 0x10000000AL;
	}
	/// <summary>
	/// Set only by ViewReport, to the same label as the window title. PrintReport passes it to
	/// Print.
	/// </summary>
	private string fileName = string.Empty;

	/// <summary>
	/// Starts true and is exposed through GetSeparateReports and SetSeparateReports. AddReport
	/// reads it on each call.
	/// </summary>
	private bool prependBreak = true;

	private UltraStatusBar statusBar;
	private UltraToolbarsManager toolBar;
	private Panel panel;
	private TextControl text;
	private UltraToolbarsDockArea ultraToolbarsDockArea2;
	private UltraToolbarsDockArea ultraToolbarsDockArea3;
	private UltraToolbarsDockArea ultraToolbarsDockArea6;
	private UltraToolbarsDockArea ultraToolbarsDockArea7;

	private System.ComponentModel.IContainer components;

	public ReportEditorForm()
	{
		InitializeComponent();
		RegisterToolbarsManager();
	}

	/// <summary>
	/// Guarded by the lock in RegisterCommands. Once true, later calls only fetch the router and
	/// register nothing.
	/// </summary>
	private static Boolean IsOneOffInitialization;
	/// <summary>
	/// The lock only decides which caller flips the flag. Registration then runs outside the lock,
	/// once per process, by that caller.
	/// </summary>
	public static void RegisterCommands()
	{
		Boolean OneOff = false;

		lock (typeof(ReportEditorForm))
		{
			if (!IsOneOffInitialization)
			{
				OneOff = true;
				IsOneOffInitialization = true;
			}
		}

		ShortcutRouter ext = ShortcutRouter.GetInstance();
		if (OneOff)
		{
			ext.RegisterContext(0x10000000AL, StringDecryptor.Decrypt("ᒻᓎᓙᓘᓛᓝᒉᒿᓒᓎᓠᓎᓛ"));
			// Push and pop bracket the additions so the three commands belong to this context.
			// Their ids must match the Command attributes below.
			ext.PushContext(0x10000000AL);
			ext.AddCommandWithShortcut(StringDecryptor.Decrypt("ᒻᓎᓙᓘᓛᓝᒿᓒᓎᓠᓎᓛᒗᒼᓊᓟᓎ"), 0x100011170L,
				StringDecryptor.Decrypt("ᒼᓊᓟᓎᒉᓝᓑᓎᒉᓛᓎᓙᓘᓛᓝᒉᓒᓗᒉᓊᒉᓜᓙᓎᓌᓒᓏᓒᓌᒉᓏᓘᓛᓖᓊᓝ"),
				Keys.Control | Keys.S);
			ext.AddCommandWithShortcut(StringDecryptor.Decrypt("ᒻᓎᓙᓘᓛᓝᒿᓒᓎᓠᓎᓛᒗᒹᓛᓒᓗᓝ"), 0x100011171L,
				StringDecryptor.Decrypt("ᒹᓛᓒᓗᓝᒉᓝᓑᓎᒉᓛᓎᓙᓘᓛᓝ"),
				Keys.Control | Keys.P);
			ext.AddCommandWithShortcut(StringDecryptor.Decrypt("ᒻᓎᓙᓘᓛᓝᒿᓒᓎᓠᓎᓛᒗᒬᓕᓘᓜᓎ"), 0x100011172L,
				StringDecryptor.Decrypt("ᒬᓕᓘᓜᓎᒉᓝᓑᓎᒉᓛᓎᓙᓘᓛᓝᒉᓟᓒᓎᓠᓎᓛ"),
				Keys.Control | Keys.W);
			ext.PopContext();
		}
	}

	/// <summary>
	/// The report's content is copied through an in-memory InternalFormat buffer and replaces
	/// everything shown. Reports of other types are ignored.
	/// </summary>
	public virtual void ViewReport(IReport report, String labelText)
	{
		// If no window handle exists yet, the form is shown first, so a report passed in before
		// Show also displays the viewer.
		if (!IsHandleCreated)
		{
			this.Show();
		}
		if (report is TextControlReport)
		{
			byte[] bytes; ((TextControlReport)report).TextControl.Save(out bytes, BinaryStreamType.InternalFormat);
			text.Load(bytes, BinaryStreamType.InternalFormat);

			// The label sets both the window title and the name later used for printing.
			this.Text = labelText;
			this.fileName = labelText;
		}
	}

	public virtual void AddReport(IReport report)
	{
		if (!IsHandleCreated)
		{
			this.Show();
		}
		if (report is TextControlReport)
		{
			// Moves the selection to the end so Selection.Load appends the report. When separation
			// is on, the separator is written before every report, including the first into an
			// empty document.
			text.Selection.Start = text.Text.Length;
			if (prependBreak)
			{
				text.Selection.Text = StringDecryptor.Decrypt("ᑵᒉ");
			}
			byte[] bytes; ((TextControlReport)report).TextControl.Save(out bytes, BinaryStreamType.InternalFormat);
			text.Selection.Load(bytes, BinaryStreamType.InternalFormat);
		}
	}

	protected virtual void RegisterToolbarsManager()
	{
		ShortcutRouter utility = ShortcutRouter.GetInstance();
		// Must run after InitializeComponent, because toolBar is created there. The constructor
		// keeps that order.
		utility.RegisterManager(toolBar);

		ToolCommandTranslator config = new ToolCommandTranslator(typeof(Dalriza.Common.StandardCommands), true, false);

		utility.ForEachTool(toolBar, config.GetTools());

	}

	[Command(0x100011170L)]
	protected virtual void FileSaveAsCH( CommandInfo commandObject)
	{

		using (SaveFileDialog dlgSave = new SaveFileDialog())

		{
			// When the typed name has no extension, the extension of the selected filter entry is
			// added.
			dlgSave.AddExtension = true;

			dlgSave.Filter = StringDecryptor.Decrypt("ᒻᓒᓌᓑᒉᒽᓎᓡᓝᒉᒯᓘᓛᓖᓊᓝᒉᒑᒓᒗᓛᓝᓏᒒᓥᒓᒗᓛᓝᓏᓥᒱᓢᓙᓎᓛᓝᓎᓡᓝᒉᒶᓊᓛᓔᓞᓙᒉᒵᓊᓗᓐᓞᓊᓐᓎᒉᒑᒓᒗᓑᓝᓖᒒᓥᒓᒗᓑᓝᓖᓥᒶᓒᓌᓛᓘᓜᓘᓏᓝᒉᓀᓘᓛᓍᒉᒑᒓᒗᓍᓘᓌᒒᓥᒓᒗᓍᓘᓌᓥᒪᓍᓘᓋᓎᒉᒹᒭᒯᒉᒑᒓᒗᓙᓍᓏᒒᓥᒓᒗᓙᓍᓏᓥᒹᓕᓊᓒᓗᒉᒽᓎᓡᓝᒉᒑᒓᒗᓝᓡᓝᒒᓥᒓᒗᓝᓡᓝ");

			// FilterIndex is 1-based. The switch below maps indexes to formats in the same order
			// as the filter entries, so the two must change together.
			dlgSave.FilterIndex = 1;

			dlgSave.OverwritePrompt = true;

			dlgSave.Title = StringDecryptor.Decrypt("ᒼᓊᓟᓎᒉᒻᓎᓙᓘᓛᓝᒉᒪᓜᒗᒗᒗ");

			// Any result other than OK saves nothing.
			if (AppInfo.ShowDialog(dlgSave, null) == DialogResult.OK)
			{
				// Any index outside 1..5 saves as rich text.
				StreamType saveFormat = StreamType.RichTextFormat;

				switch (dlgSave.FilterIndex)
				{
					case 1:
						saveFormat = StreamType.RichTextFormat;
						break;
					case 2:
						saveFormat = StreamType.PlainText;
						break;
					case 3:
						saveFormat = StreamType.InternalUnicodeFormat;
						break;
					case 4:
						saveFormat = StreamType.WordprocessingML;
						break;
					case 5:
						saveFormat = StreamType.XMLFormat;
						break;
				}

				// This call has no try block, so an exception thrown by Save reaches the caller of
				// the handler.
				this.text.Save(dlgSave.FileName, saveFormat);
			}
		}
	}
	[Command(0x100011171L)]
	protected void PrintReport( CommandInfo commandObject)
	{
		try
		{
			// fileName is the label from the last ViewReport, or empty if none was viewed. Print
			// failures are reported to the user and not rethrown.
			text.Print(fileName);
		}
		catch (Exception ex)
		{
			string messageKey = StringDecryptor.Decrypt("ᒽᓁᒻᓎᓙᓘᓛᓝᒿᓒᓎᓠᓎᓛᒹᓛᓒᓗᓝᒹᓛᓘᓋᓕᓎᓖ");
			string messageFormat = StringDecryptor.Decrypt("ᒽᓑᓎᓛᓎᒉᓠᓊᓜᒉᓊᒉᓙᓛᓘᓋᓕᓎᓖᒉᓙᓛᓒᓗᓝᓒᓗᓐᒉᓝᓑᓎᒉᓛᓎᓙᓘᓛᓝᒣᒉᓤᒙᓦ");
			// The exception's message is the only argument passed to the formatter.
			object[] messageArgs = new object[1];
			messageArgs[0] = ex.Message;
			AppInfo.ShowError(MessageFormatter.Format(messageKey, messageFormat, messageArgs), StringDecryptor.Decrypt("ᒹᓛᓒᓗᓝᒉᒹᓛᓘᓋᓕᓎᓖ"));
		}
	}	[Command(0x100011172L)]
	protected void CloseForm( CommandInfo commandObject)
	{
		// This is reached through the routed command id, whether it comes from the shortcut or
		// from the toolbar.
		Close();
	}	protected override void Dispose(Boolean disposing)
	{
		// toolBar was created with this container, so disposing the container also covers the
		// toolbar manager.
		if (disposing && (components != null))
		{
			components.Dispose();			
		}
		base.Dispose(disposing);
	}

	public Boolean GetSeparateReports()
	{
		return prependBreak;
	}

	/// <summary>
	/// Only AddReport calls made afterwards use the new value. Reports already appended stay as
	/// they are.
	/// </summary>
	public void SetSeparateReports(Boolean value)
	{
		prependBreak = value;
	}

	/// <summary>
	/// Designer-style setup. The text control is read-only and in page view. Toolbar setup sits
	/// between BeginInit and EndInit, and layout stays suspended until every control has been
	/// added.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
		Infragistics.Win.UltraWinToolbars.UltraToolbar toolbar = new Infragistics.Win.UltraWinToolbars.UltraToolbar(StringDecryptor.Decrypt("ᒶᓊᓒᓗᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool1 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecryptor.Decrypt("ᒯᓒᓕᓎᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.PopupMenuTool popupMenuTool2 = new Infragistics.Win.UltraWinToolbars.PopupMenuTool(StringDecryptor.Decrypt("ᒯᓒᓕᓎᒶᓎᓗᓞ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool4 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecryptor.Decrypt("ᒻᓎᓙᓘᓛᓝᒿᓒᓎᓠᓎᓛᒯᓒᓕᓎᒼᓊᓟᓎ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool3 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecryptor.Decrypt("ᒻᓎᓙᓘᓛᓝᒿᓒᓎᓠᓎᓛᒯᓒᓕᓎᒹᓛᓒᓗᓝ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool1 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecryptor.Decrypt("ᒻᓎᓙᓘᓛᓝᒿᓒᓎᓠᓎᓛᒯᓒᓕᓎᒬᓕᓘᓜᓎ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool5 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecryptor.Decrypt("ᒻᓎᓙᓘᓛᓝᒿᓒᓎᓠᓎᓛᒯᓒᓕᓎᒬᓕᓘᓜᓎ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool2 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecryptor.Decrypt("ᒻᓎᓙᓘᓛᓝᒿᓒᓎᓠᓎᓛᒯᓒᓕᓎᒼᓊᓟᓎ"));
		Infragistics.Win.UltraWinToolbars.ButtonTool buttonTool6 = new Infragistics.Win.UltraWinToolbars.ButtonTool(StringDecryptor.Decrypt("ᒻᓎᓙᓘᓛᓝᒿᓒᓎᓠᓎᓛᒯᓒᓕᓎᒹᓛᓒᓗᓝ"));
		this.statusBar = new Infragistics.Win.UltraWinStatusBar.UltraStatusBar();
		this.toolBar = new Infragistics.Win.UltraWinToolbars.UltraToolbarsManager(this.components);
		this.panel = new System.Windows.Forms.Panel();
		this.text = new TXTextControl.TextControl();
		this.ultraToolbarsDockArea2 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.ultraToolbarsDockArea3 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.ultraToolbarsDockArea6 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		this.ultraToolbarsDockArea7 = new Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea();
		((System.ComponentModel.ISupportInitialize)(this.toolBar)).BeginInit();
		this.panel.SuspendLayout();
		this.SuspendLayout();



		this.statusBar.Location = new System.Drawing.Point(0, 412);
		this.statusBar.Name = StringDecryptor.Decrypt("ᓖᒼᓝᓊᓝᓞᓜᒫᓊᓛ");
		this.statusBar.Size = new System.Drawing.Size(504, 23);
		this.statusBar.TabIndex = 0;
		this.statusBar.Text = StringDecryptor.Decrypt("ᒻᓎᓊᓍᓢ");



		this.toolBar.DockWithinContainer = this;
		this.toolBar.ShowFullMenusDelay = 500;

		toolbar.DockedColumn = 0;
		toolbar.DockedRow = 0;
		toolbar.IsMainMenuBar = true;
		toolbar.Text = StringDecryptor.Decrypt("ᒶᓊᓒᓗᒶᓎᓗᓞ");
		toolbar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
					popupMenuTool1});
		this.toolBar.Toolbars.AddRange(new Infragistics.Win.UltraWinToolbars.UltraToolbar[] {
					toolbar});
		popupMenuTool2.SharedProps.Caption = StringDecryptor.Decrypt("ᒏᒯᓒᓕᓎ");
		popupMenuTool2.SharedProps.Category = StringDecryptor.Decrypt("ᒯᓒᓕᓎ");
		popupMenuTool2.SharedProps.CustomizerCaption = StringDecryptor.Decrypt("ᒯᓒᓕᓎᒉᒶᓎᓗᓞ");
		buttonTool1.InstanceProps.IsFirstInGroup = true;
		popupMenuTool2.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
					buttonTool4,
					buttonTool3,
					buttonTool1});
		buttonTool5.SharedProps.Caption = StringDecryptor.Decrypt("ᒏᒬᓕᓘᓜᓎ");
		buttonTool5.SharedProps.Category = StringDecryptor.Decrypt("ᒯᓒᓕᓎ");
		buttonTool5.SharedProps.CustomizerCaption = StringDecryptor.Decrypt("ᒬᓕᓘᓜᓎ");
		buttonTool2.SharedProps.Caption = StringDecryptor.Decrypt("ᒏᒼᓊᓟᓎᒗᒗᒗ");
		buttonTool2.SharedProps.Category = StringDecryptor.Decrypt("ᒯᓒᓕᓎ");
		buttonTool2.SharedProps.CustomizerCaption = StringDecryptor.Decrypt("ᒼᓊᓟᓎ");
		buttonTool6.SharedProps.Caption = StringDecryptor.Decrypt("ᒏᒹᓛᓒᓗᓝᒗᒗᒗ");
		buttonTool6.SharedProps.Category = StringDecryptor.Decrypt("ᒯᓒᓕᓎ");
		buttonTool6.SharedProps.CustomizerCaption = StringDecryptor.Decrypt("ᒹᓛᓒᓗᓝ");
		this.toolBar.Tools.AddRange(new Infragistics.Win.UltraWinToolbars.ToolBase[] {
					popupMenuTool2,
					buttonTool5,
					buttonTool2,
					buttonTool6});

	
		this.panel.Controls.Add(this.text);
		this.panel.Cursor = System.Windows.Forms.Cursors.Default;
		this.panel.Dock = System.Windows.Forms.DockStyle.Fill;
		this.panel.Location = new System.Drawing.Point(0, 22);
		this.panel.Name = StringDecryptor.Decrypt("ᒻᓎᓙᓘᓛᓝᒿᓒᓎᓠᓎᓛᒯᓘᓛᓖᓈᒯᓒᓕᓕᓈᒹᓊᓗᓎᓕ");
		this.panel.Size = new System.Drawing.Size(504, 390);
		this.panel.TabIndex = 1;

		this.text.Dock = System.Windows.Forms.DockStyle.Fill;
		this.text.EditMode = TXTextControl.EditMode.ReadOnly;

		this.text.Font = new System.Drawing.Font(StringDecryptor.Decrypt("ᒪᓛᓒᓊᓕ"), 10F);
		this.text.Location = new System.Drawing.Point(0, 0);
		this.text.Name = StringDecryptor.Decrypt("ᓖᒽᓎᓡᓝᒬᓘᓗᓝᓛᓘᓕ");
		this.text.Size = new System.Drawing.Size(504, 390);
		this.text.TabIndex = 0;
		this.text.ViewMode = TXTextControl.ViewMode.PageView;

		this.ultraToolbarsDockArea2.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.ultraToolbarsDockArea2.BackColor = System.Drawing.SystemColors.Control;
		this.ultraToolbarsDockArea2.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Left;
		this.ultraToolbarsDockArea2.ForeColor = System.Drawing.SystemColors.ControlText;
		this.ultraToolbarsDockArea2.Location = new System.Drawing.Point(0, 22);
		this.ultraToolbarsDockArea2.Name = StringDecryptor.Decrypt("ᓈᒽᓁᒻᓎᓙᓘᓛᓝᒿᓒᓎᓠᓎᓛᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒵᓎᓏᓝ");
		this.ultraToolbarsDockArea2.Size = new System.Drawing.Size(0, 390);
		this.ultraToolbarsDockArea2.ToolbarsManager = this.toolBar;

		this.ultraToolbarsDockArea3.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.ultraToolbarsDockArea3.BackColor = System.Drawing.SystemColors.Control;
		this.ultraToolbarsDockArea3.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Right;
		this.ultraToolbarsDockArea3.ForeColor = System.Drawing.SystemColors.ControlText;
		this.ultraToolbarsDockArea3.Location = new System.Drawing.Point(504, 22);
		this.ultraToolbarsDockArea3.Name = StringDecryptor.Decrypt("ᓈᒽᓁᒻᓎᓙᓘᓛᓝᒿᓒᓎᓠᓎᓛᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒻᓒᓐᓑᓝ");
		this.ultraToolbarsDockArea3.Size = new System.Drawing.Size(0, 390);
		this.ultraToolbarsDockArea3.ToolbarsManager = this.toolBar;

		this.ultraToolbarsDockArea6.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.ultraToolbarsDockArea6.BackColor = System.Drawing.SystemColors.Control;
		this.ultraToolbarsDockArea6.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Top;
		this.ultraToolbarsDockArea6.ForeColor = System.Drawing.SystemColors.ControlText;
		this.ultraToolbarsDockArea6.Location = new System.Drawing.Point(0, 0);
		this.ultraToolbarsDockArea6.Name = StringDecryptor.Decrypt("ᓈᒽᓁᒻᓎᓙᓘᓛᓝᒿᓒᓎᓠᓎᓛᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒽᓘᓙ");
		this.ultraToolbarsDockArea6.Size = new System.Drawing.Size(504, 22);
		this.ultraToolbarsDockArea6.ToolbarsManager = this.toolBar;

		this.ultraToolbarsDockArea7.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
		this.ultraToolbarsDockArea7.BackColor = System.Drawing.SystemColors.Control;
		this.ultraToolbarsDockArea7.DockedPosition = Infragistics.Win.UltraWinToolbars.DockedPosition.Bottom;
		this.ultraToolbarsDockArea7.ForeColor = System.Drawing.SystemColors.ControlText;
		this.ultraToolbarsDockArea7.Location = new System.Drawing.Point(0, 412);
		this.ultraToolbarsDockArea7.Name = StringDecryptor.Decrypt("ᓈᒽᓁᒻᓎᓙᓘᓛᓝᒿᓒᓎᓠᓎᓛᒯᓘᓛᓖᓈᒽᓘᓘᓕᓋᓊᓛᓜᓈᒭᓘᓌᓔᓈᒪᓛᓎᓊᓈᒫᓘᓝᓝᓘᓖ");
		this.ultraToolbarsDockArea7.Size = new System.Drawing.Size(504, 0);
		this.ultraToolbarsDockArea7.ToolbarsManager = this.toolBar;

		this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
		this.ClientSize = new System.Drawing.Size(504, 435);
		
		this.Controls.Add(this.panel);
		this.Controls.Add(this.ultraToolbarsDockArea2);
		this.Controls.Add(this.ultraToolbarsDockArea3);
		this.Controls.Add(this.ultraToolbarsDockArea6);
		this.Controls.Add(this.ultraToolbarsDockArea7);
		this.Controls.Add(this.statusBar);
		this.Name = StringDecryptor.Decrypt("ᒽᓁᒻᓎᓙᓘᓛᓝᒿᓒᓎᓠᓎᓛᒯᓘᓛᓖ");
		this.Text = StringDecryptor.Decrypt("ᒻᓎᓙᓘᓛᓝᒉᒿᓒᓎᓠᓎᓛ");
		this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
		((System.ComponentModel.ISupportInitialize)(this.toolBar)).EndInit();
		this.panel.ResumeLayout(false);
		this.ResumeLayout(false);

	}

}
