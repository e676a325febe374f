/*
 * Builds a document form's standard command set into its toolbars manager so that the tools, the
 * menus and their placements match the flags passed in. Button tools are created first, then the
 * popup menus that list them by key, then the images. Last come the placement of menus on the
 * standard or main menu toolbar and of tools on the data-entry and font toolbars. Every step is
 * guarded by a test on its key, so a repeated call adds only what is missing. Command tools take
 * their keys from GetMenuToolKey and menus use fixed strings, so a menu and the tools it lists
 * must use the same lookup.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

using Dalriza.Common;

public partial class BaseDocumentForm : Form, ICommandRouter, IChordNotifier, ICommandContext {

    /// <summary>
    /// Adds the standard File, Edit, Help, Format, Structure, Add Item and Actions tools, menus and
    /// toolbar entries to this form's toolbars manager. Every tool, menu and toolbar entry is
    /// created only when its key is not already present, so the method can run more than once. It
    /// also leaves in place any tool that a derived form or the designer has already defined under
    /// the same key. formatToolPosition places the Format menu on the standard toolbar when it is
    /// zero or more; a negative value puts it in the next free slot.
    /// </summary>
    protected virtual void AddStandardMenus(
           bool enableFormatTools, int formatToolPosition,
           bool enableActionTools, bool enableActionStateTools,
           bool enableOutlineToolsAsMenu, bool enableOutlineToolsAsToolbar) {

        // With no toolbars manager, the method does nothing at all.
        UltraToolbarsManager _mgr = this.ToolbarsManager;

        if (_mgr != null) {

            #region File Menu

            ButtonTool mtIFFileToolsCommit;
            // This check-then-create pattern repeats for every tool. A tool that already exists
            // keeps its caption, category and other settings untouched, so edits to the properties
            // below have no effect on forms that predefine the key.
            if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.IFCommit))) {
                // The same GetMenuToolKey call is made for the existence test, the constructor and
                // every later AddTool. The File menu's reference to this command therefore
                // resolves to the key checked here.
                mtIFFileToolsCommit = new ButtonTool(this.GetMenuToolKey(StandardCommands.IFCommit));
                // The ampersand marks the access key in menus. CustomizerCaption carries the plain
                // name shown in the customizer, and Category decides which customizer group lists
                // the tool.
                mtIFFileToolsCommit.SharedProps.Caption = "&Save";
                mtIFFileToolsCommit.SharedProps.Category = "File Tools";
                mtIFFileToolsCommit.SharedProps.CustomizerCaption = "Save";
                _mgr.Tools.Add(mtIFFileToolsCommit);
            }

            // Save and Close is the only File tool placed outside the menus in this method. Its
            // shared properties therefore also shape the data-entry toolbar button, except for the
            // caption, which that instance overrides.
            ButtonTool mtIFFileToolsCommitAndClose;
            if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.IFCommitAndClose))) {
                mtIFFileToolsCommitAndClose = new ButtonTool(this.GetMenuToolKey(StandardCommands.IFCommitAndClose));
                mtIFFileToolsCommitAndClose.SharedProps.Caption = "Save and Clo&se";
                mtIFFileToolsCommitAndClose.SharedProps.Category = "File Tools";
                mtIFFileToolsCommitAndClose.SharedProps.CustomizerCaption = "Save and Close";
                // Only this File tool shows image and text together. It is also the one placed
                // directly on the data-entry toolbar further down.
                mtIFFileToolsCommitAndClose.SharedProps.DisplayStyle = ToolDisplayStyle.ImageAndText;
                _mgr.Tools.Add(mtIFFileToolsCommitAndClose);
            }

            ButtonTool mtIFFileToolsClose;
            if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.IFClose))) {
                // Close gets no display style, so it keeps the manager's default, unlike Save and
                // Close above it.
                mtIFFileToolsClose = new ButtonTool(this.GetMenuToolKey(StandardCommands.IFClose));
                mtIFFileToolsClose.SharedProps.Caption = "&Close";
                mtIFFileToolsClose.SharedProps.Category = "File Tools";
                mtIFFileToolsClose.SharedProps.CustomizerCaption = "Close";

                _mgr.Tools.Add(mtIFFileToolsClose);
            }

            #endregion File Menu

            #region Edit Menu

            // The Edit tools are created whatever the flags are, because the Edit menu built later
            // always lists Undo, Redo, Cut, Copy, Paste, Clear, Select All and Delete.
            ButtonTool mtEditToolsUndo;
            if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.EditUndo))) {
                mtEditToolsUndo = new ButtonTool(this.GetMenuToolKey(StandardCommands.EditUndo));
                mtEditToolsUndo.SharedProps.Caption = "&Undo";
                mtEditToolsUndo.SharedProps.Category = "Edit Tools";
                mtEditToolsUndo.SharedProps.CustomizerCaption = "Undo";
                _mgr.Tools.Add(mtEditToolsUndo);
            }

            // Redo follows Undo both here and in the Edit menu, where the two form the first
            // group, ahead of the separator set on Cut.
            ButtonTool mtEditToolsRedo;
            if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.EditRedo))) {
                mtEditToolsRedo = new ButtonTool(this.GetMenuToolKey(StandardCommands.EditRedo));
                mtEditToolsRedo.SharedProps.Caption = "&Redo";
                mtEditToolsRedo.SharedProps.Category = "Edit Tools";
                mtEditToolsRedo.SharedProps.CustomizerCaption = "Redo";
                _mgr.Tools.Add(mtEditToolsRedo);
            }

            ButtonTool mtEditToolsCut;
            if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.EditCut))) {
                mtEditToolsCut = new ButtonTool(this.GetMenuToolKey(StandardCommands.EditCut));
                mtEditToolsCut.SharedProps.Caption = "Cu&t";
                mtEditToolsCut.SharedProps.Category = "Edit Tools";
                mtEditToolsCut.SharedProps.CustomizerCaption = "Cut";
                _mgr.Tools.Add(mtEditToolsCut);
            }

            ButtonTool mtEditToolsCopy;
            if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.EditCopy))) {
                mtEditToolsCopy = new ButtonTool(this.GetMenuToolKey(StandardCommands.EditCopy));
                mtEditToolsCopy.SharedProps.Caption = "&Copy";
                mtEditToolsCopy.SharedProps.Category = "Edit Tools";
                mtEditToolsCopy.SharedProps.CustomizerCaption = "Copy";
                _mgr.Tools.Add(mtEditToolsCopy);
            }

            // With record tools, Paste ends the clipboard group and the record commands follow it
            // behind their own separator. Without them, Clear follows Paste, also behind a
            // separator.
            ButtonTool mtEditToolsPaste;
            if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.EditPaste))) {
                mtEditToolsPaste = new ButtonTool(this.GetMenuToolKey(StandardCommands.EditPaste));
                mtEditToolsPaste.SharedProps.Caption = "&Paste";
                mtEditToolsPaste.SharedProps.Category = "Edit Tools";
                mtEditToolsPaste.SharedProps.CustomizerCaption = "Paste";
                _mgr.Tools.Add(mtEditToolsPaste);
            }

            // Clear and Select All share one group in the Edit menu; only Delete, after them, gets
            // another separator.
            ButtonTool mtEditToolsClear;
            if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.EditClear))) {
                mtEditToolsClear = new ButtonTool(this.GetMenuToolKey(StandardCommands.EditClear));
                mtEditToolsClear.SharedProps.Caption = "&Clear";
                mtEditToolsClear.SharedProps.Category = "Edit Tools";
                mtEditToolsClear.SharedProps.CustomizerCaption = "Clear";
                _mgr.Tools.Add(mtEditToolsClear);
            }

            ButtonTool mtEditToolsSelectAll;
            if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.EditSelectAll))) {
                mtEditToolsSelectAll = new ButtonTool(this.GetMenuToolKey(StandardCommands.EditSelectAll));
                mtEditToolsSelectAll.SharedProps.Caption = "Select &All";
                mtEditToolsSelectAll.SharedProps.Category = "Edit Tools";
                mtEditToolsSelectAll.SharedProps.CustomizerCaption = "Select All";
                _mgr.Tools.Add(mtEditToolsSelectAll);
            }

            // Delete is created with the other Edit tools, but the Edit menu places it alone in
            // the last group.
            ButtonTool mtEditToolsDelete;
            if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.EditDelete))) {
                mtEditToolsDelete = new ButtonTool(this.GetMenuToolKey(StandardCommands.EditDelete));
                mtEditToolsDelete.SharedProps.Caption = "&Delete";
                mtEditToolsDelete.SharedProps.Category = "Edit Tools";
                mtEditToolsDelete.SharedProps.CustomizerCaption = "Delete";
                _mgr.Tools.Add(mtEditToolsDelete);
            }

            #endregion Edit Menu

            #region Help Menu

            // The Help tools are also created whatever the flags are. The HelpMenu that lists all
            // five is built under a fixed key below and is always appended last on the menu bar.
            ButtonTool mtHelpToolsHelp;
            if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.HelpHelp))) {
                mtHelpToolsHelp = new ButtonTool(this.GetMenuToolKey(StandardCommands.HelpHelp));
                mtHelpToolsHelp.SharedProps.Caption = "&Help";
                mtHelpToolsHelp.SharedProps.Category = "Help";
                mtHelpToolsHelp.SharedProps.CustomizerCaption = "Help";
                _mgr.Tools.Add(mtHelpToolsHelp);
            }

            ButtonTool mtHelpToolsContents;
            if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.HelpContents))) {
                mtHelpToolsContents = new ButtonTool(this.GetMenuToolKey(StandardCommands.HelpContents));
                // The customizer caption puts "Help" in front, for example "Help Contents", while
                // the menu caption is only "&Contents..."; the prefix appears only in the
                // customizer list.
                mtHelpToolsContents.SharedProps.Caption = "&Contents...";
                mtHelpToolsContents.SharedProps.Category = "Help";
                mtHelpToolsContents.SharedProps.CustomizerCaption = "Help Contents";
                _mgr.Tools.Add(mtHelpToolsContents);
            }

            ButtonTool mtHelpToolsIndex;
            if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.HelpIndex))) {
                mtHelpToolsIndex = new ButtonTool(this.GetMenuToolKey(StandardCommands.HelpIndex));
                mtHelpToolsIndex.SharedProps.Caption = "&Index...";
                mtHelpToolsIndex.SharedProps.Category = "Help";
                mtHelpToolsIndex.SharedProps.CustomizerCaption = "Help Index";
                _mgr.Tools.Add(mtHelpToolsIndex);
            }

            ButtonTool mtHelpToolsSearch;
            if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.HelpSearch))) {
                mtHelpToolsSearch = new ButtonTool(this.GetMenuToolKey(StandardCommands.HelpSearch));
                mtHelpToolsSearch.SharedProps.Caption = "&Search...";
                mtHelpToolsSearch.SharedProps.Category = "Help";
                mtHelpToolsSearch.SharedProps.CustomizerCaption = "Help Search";
                _mgr.Tools.Add(mtHelpToolsSearch);
            }

            // About is created last among the Help tools. It gets its own group through the
            // separator set when the Help menu is built.
            ButtonTool mtHelpToolsAbout;
            if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.HelpAbout))) {
                mtHelpToolsAbout = new ButtonTool(this.GetMenuToolKey(StandardCommands.HelpAbout));
                mtHelpToolsAbout.SharedProps.Caption = "&About...";
                mtHelpToolsAbout.SharedProps.Category = "Help";
                mtHelpToolsAbout.SharedProps.CustomizerCaption = "Help About";
                _mgr.Tools.Add(mtHelpToolsAbout);
            }

            #endregion Help Menu

            #region Composite Menu

            // Popup menus are filled only when they are created here. If a menu with this key
            // already exists, its contents are left exactly as they are, even if the flags passed
            // to this call would add more.
            PopupMenuTool mtIFFileMenu;
            // Menus use literal keys rather than GetMenuToolKey. The menu-bar placement further
            // down tests these same literals, so the strings must be changed together.
            if (!_mgr.Tools.Exists("IFFileMenu")) {
                mtIFFileMenu = new PopupMenuTool("IFFileMenu");
                mtIFFileMenu.SharedProps.Caption = "&File";
                mtIFFileMenu.SharedProps.Category = "File Tools";
                // For each menu, CustomizerCaption is the key string itself, so the customizer
                // lists this one as "IFFileMenu" rather than "File".
                mtIFFileMenu.SharedProps.CustomizerCaption = "IFFileMenu";
                // The menu is added to the manager before its items. Each AddTool call refers to a
                // tool key that must already be in the manager's collection, which is why all the
                // button sections come before the composite menus.
                _mgr.Tools.Add(mtIFFileMenu);

                mtIFFileMenu.Tools.AddTool(this.GetMenuToolKey(StandardCommands.IFCommit));
                mtIFFileMenu.Tools.AddTool(this.GetMenuToolKey(StandardCommands.IFCommitAndClose));
                mtIFFileMenu.Tools.AddTool(this.GetMenuToolKey(StandardCommands.IFClose));

                // Puts a separator before Close, so it stands apart from the two save commands.
                mtIFFileMenu.Tools[this.GetMenuToolKey(StandardCommands.IFClose)].InstanceProps.IsFirstInGroup = true;
            }

            PopupMenuTool mtHelpMenu;
            if (!_mgr.Tools.Exists("HelpMenu")) {
                mtHelpMenu = new PopupMenuTool("HelpMenu");
                mtHelpMenu.SharedProps.Caption = "&Help";
                mtHelpMenu.SharedProps.Category = "Help";
                mtHelpMenu.SharedProps.CustomizerCaption = "HelpMenu";
                _mgr.Tools.Add(mtHelpMenu);

                mtHelpMenu.Tools.AddTool(this.GetMenuToolKey(StandardCommands.HelpHelp));
                mtHelpMenu.Tools.AddTool(this.GetMenuToolKey(StandardCommands.HelpContents));
                mtHelpMenu.Tools.AddTool(this.GetMenuToolKey(StandardCommands.HelpIndex));
                mtHelpMenu.Tools.AddTool(this.GetMenuToolKey(StandardCommands.HelpSearch));
                mtHelpMenu.Tools.AddTool(this.GetMenuToolKey(StandardCommands.HelpAbout));

                // Groups the Help menu as three blocks: Help alone, then Contents, Index and
                // Search, then About.
                mtHelpMenu.Tools[this.GetMenuToolKey(StandardCommands.HelpContents)].InstanceProps.IsFirstInGroup = true;
                // InstanceProps changes only this menu's instance of the tool, so About keeps no
                // separator from this line on any other toolbar that holds it.
                mtHelpMenu.Tools[this.GetMenuToolKey(StandardCommands.HelpAbout)].InstanceProps.IsFirstInGroup = true;
            }

            #endregion Composite Menu

            #region Format Tools

            // When format tools are off, none of the Format tools or the Format menu are created
            // by this call. The font toolbar section further down is skipped as well.
            if (enableFormatTools) {

                #region Font Attributes

                // The three dialog commands are plain ButtonTools. The attribute, alignment and
                // list tools that follow are StateButtonTools, which hold a pressed state and are
                // cast back to that type when the Format menu is built.
                ButtonTool mtFormatToolsFont;
                if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatFont))) {
                    mtFormatToolsFont = new ButtonTool(this.GetMenuToolKey(StandardCommands.FormatFont));
                    mtFormatToolsFont.SharedProps.Caption = "&Font...";
                    mtFormatToolsFont.SharedProps.Category = "Format Tools";
                    mtFormatToolsFont.SharedProps.CustomizerCaption = "Font";
                    _mgr.Tools.Add(mtFormatToolsFont);
                }

                ButtonTool mtFormatToolsParagraph;
                if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatParagraph))) {
                    mtFormatToolsParagraph = new ButtonTool(this.GetMenuToolKey(StandardCommands.FormatParagraph));
                    mtFormatToolsParagraph.SharedProps.Caption = "&Paragraph...";
                    mtFormatToolsParagraph.SharedProps.Category = "Format Tools";
                    mtFormatToolsParagraph.SharedProps.CustomizerCaption = "Paragraph";
                    _mgr.Tools.Add(mtFormatToolsParagraph);
                }

                // The "Bullets and Numbering" dialog command is a separate key from the Bullets
                // and Numbering toggles created further down, so all three can exist side by side.
                ButtonTool mtFormatToolsBulletsAndNumbering;
                if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatBulletsAndNumbering))) {
                    mtFormatToolsBulletsAndNumbering = new ButtonTool(this.GetMenuToolKey(StandardCommands.FormatBulletsAndNumbering));
                    mtFormatToolsBulletsAndNumbering.SharedProps.Caption = "&Bullets and Numbering...";
                    mtFormatToolsBulletsAndNumbering.SharedProps.Category = "Format Tools";
                    mtFormatToolsBulletsAndNumbering.SharedProps.CustomizerCaption = "Bullets and Numbering";
                    _mgr.Tools.Add(mtFormatToolsBulletsAndNumbering);
                }

                // The Format menu later casts the instance under this key to StateButtonTool. A
                // tool of another type predefined under the key would make that cast throw, so a
                // derived form that predefines it must use the same type.
                StateButtonTool mtFormatToolsBold;
                if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatBold))) {
                    mtFormatToolsBold = new StateButtonTool(this.GetMenuToolKey(StandardCommands.FormatBold));
                    mtFormatToolsBold.SharedProps.Caption = "&Bold";
                    mtFormatToolsBold.SharedProps.Category = "Format Tools";
                    mtFormatToolsBold.SharedProps.CustomizerCaption = "Bold";
                    _mgr.Tools.Add(mtFormatToolsBold);
                }

                StateButtonTool mtFormatToolsItalic;
                if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatItalic))) {
                    mtFormatToolsItalic = new StateButtonTool(this.GetMenuToolKey(StandardCommands.FormatItalic));
                    mtFormatToolsItalic.SharedProps.Caption = "&Italic";
                    mtFormatToolsItalic.SharedProps.Category = "Format Tools";
                    mtFormatToolsItalic.SharedProps.CustomizerCaption = "Italic";
                    _mgr.Tools.Add(mtFormatToolsItalic);
                }

                StateButtonTool mtFormatToolsUnderline;
                if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatUnderline))) {
                    mtFormatToolsUnderline = new StateButtonTool(this.GetMenuToolKey(StandardCommands.FormatUnderline));
                    mtFormatToolsUnderline.SharedProps.Caption = "&Underline";
                    mtFormatToolsUnderline.SharedProps.Category = "Format Tools";
                    mtFormatToolsUnderline.SharedProps.CustomizerCaption = "Underline";
                    _mgr.Tools.Add(mtFormatToolsUnderline);
                }

                // Strikethrough is created like the other attributes and listed in the Format
                // menu, but the font toolbar section never adds it.
                StateButtonTool mtFormatToolsStrikethrough;
                if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatStrikethrough))) {
                    mtFormatToolsStrikethrough = new StateButtonTool(this.GetMenuToolKey(StandardCommands.FormatStrikethrough));
                    mtFormatToolsStrikethrough.SharedProps.Caption = "Strike&through";
                    mtFormatToolsStrikethrough.SharedProps.Category = "Format Tools";
                    mtFormatToolsStrikethrough.SharedProps.CustomizerCaption = "Strikethrough";
                    _mgr.Tools.Add(mtFormatToolsStrikethrough);
                }

                #endregion Font Attributes

                #region Paragraph Alignment

                // No option set is assigned to any of the state buttons in this method, so each
                // one toggles on its own. The four alignment tools are not made mutually exclusive
                // here.
                StateButtonTool mtFormatToolsAlignLeft;
                if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatAlignLeft))) {
                    mtFormatToolsAlignLeft = new StateButtonTool(this.GetMenuToolKey(StandardCommands.FormatAlignLeft));
                    mtFormatToolsAlignLeft.SharedProps.Caption = "Align &Left";
                    mtFormatToolsAlignLeft.SharedProps.Category = "Format Tools";
                    mtFormatToolsAlignLeft.SharedProps.CustomizerCaption = "Align Left";
                    _mgr.Tools.Add(mtFormatToolsAlignLeft);
                }

                StateButtonTool mtFormatToolsAlignCenter;
                if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatAlignCenter))) {
                    mtFormatToolsAlignCenter = new StateButtonTool(this.GetMenuToolKey(StandardCommands.FormatAlignCenter));
                    mtFormatToolsAlignCenter.SharedProps.Caption = "Align C&enter";
                    mtFormatToolsAlignCenter.SharedProps.Category = "Format Tools";
                    mtFormatToolsAlignCenter.SharedProps.CustomizerCaption = "Align Center";
                    _mgr.Tools.Add(mtFormatToolsAlignCenter);
                }

                StateButtonTool mtFormatToolsAlignRight;
                if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatAlignRight))) {
                    mtFormatToolsAlignRight = new StateButtonTool(this.GetMenuToolKey(StandardCommands.FormatAlignRight));
                    mtFormatToolsAlignRight.SharedProps.Caption = "Align &Right";
                    mtFormatToolsAlignRight.SharedProps.Category = "Format Tools";
                    mtFormatToolsAlignRight.SharedProps.CustomizerCaption = "Align Right";
                    _mgr.Tools.Add(mtFormatToolsAlignRight);
                }

                StateButtonTool mtFormatToolsAlignFull;
                if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatAlignFull))) {
                    mtFormatToolsAlignFull = new StateButtonTool(this.GetMenuToolKey(StandardCommands.FormatAlignFull));
                    mtFormatToolsAlignFull.SharedProps.Caption = "Align &Full";
                    mtFormatToolsAlignFull.SharedProps.Category = "Format Tools";
                    mtFormatToolsAlignFull.SharedProps.CustomizerCaption = "Align Full";
                    _mgr.Tools.Add(mtFormatToolsAlignFull);
                }

                #endregion Paragraph Alignment

                #region Bullets and Numbering

                StateButtonTool mtFormatToolsBullets;
                if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatBullets))) {
                    mtFormatToolsBullets = new StateButtonTool(this.GetMenuToolKey(StandardCommands.FormatBullets));
                    mtFormatToolsBullets.SharedProps.Caption = "Bulle&ts";
                    mtFormatToolsBullets.SharedProps.Category = "Format Tools";
                    mtFormatToolsBullets.SharedProps.CustomizerCaption = "Bullets";
                    _mgr.Tools.Add(mtFormatToolsBullets);
                }

                StateButtonTool mtFormatToolsNumbering;
                if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatNumbering))) {
                    mtFormatToolsNumbering = new StateButtonTool(this.GetMenuToolKey(StandardCommands.FormatNumbering));
                    mtFormatToolsNumbering.SharedProps.Caption = "Nu&mbering";
                    mtFormatToolsNumbering.SharedProps.Category = "Format Tools";
                    mtFormatToolsNumbering.SharedProps.CustomizerCaption = "Numbering";
                    _mgr.Tools.Add(mtFormatToolsNumbering);
                }

                // Increase Indent is created before Decrease Indent, but both the Format menu and
                // the font toolbar list Decrease first. Creation order does not decide display
                // order.
                ButtonTool mtFormatToolsIncreaseIndent;
                if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatIncreaseIndent))) {
                    mtFormatToolsIncreaseIndent = new ButtonTool(this.GetMenuToolKey(StandardCommands.FormatIncreaseIndent));
                    mtFormatToolsIncreaseIndent.SharedProps.Caption = "Incr&ease Indent";
                    mtFormatToolsIncreaseIndent.SharedProps.Category = "Format Tools";
                    mtFormatToolsIncreaseIndent.SharedProps.CustomizerCaption = "Increase Indent";
                    _mgr.Tools.Add(mtFormatToolsIncreaseIndent);
                }

                ButtonTool mtFormatToolsDecreaseIndent;
                if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatDecreaseIndent))) {
                    mtFormatToolsDecreaseIndent = new ButtonTool(this.GetMenuToolKey(StandardCommands.FormatDecreaseIndent));
                    mtFormatToolsDecreaseIndent.SharedProps.Caption = "De&crease Indent";
                    mtFormatToolsDecreaseIndent.SharedProps.Category = "Format Tools";
                    mtFormatToolsDecreaseIndent.SharedProps.CustomizerCaption = "Decrease Indent";
                    _mgr.Tools.Add(mtFormatToolsDecreaseIndent);
                }

                #endregion Bullets and Numbering

                #region Font and Font Color Selectors

                FontListTool mtFormatToolsFontSelector;
                if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatFontSelector))) {
                    // The selector's caption "Font" matches the Font dialog button's text apart
                    // from "&" and "...". The customizer captions "Font Selector" and "Font" are
                    // what tell the two apart there.
                    mtFormatToolsFontSelector = new FontListTool(this.GetMenuToolKey(StandardCommands.FormatFontSelector));
                    mtFormatToolsFontSelector.SharedProps.Caption = "Font";
                    mtFormatToolsFontSelector.SharedProps.Category = "Format Tools";
                    mtFormatToolsFontSelector.SharedProps.CustomizerCaption = "Font Selector";
                    // Fixed widths keep the font list and size box compact on the text toolbar.
                    // The size box and its drop-down list both use 65, so the list is never
                    // narrower than the box.
                    mtFormatToolsFontSelector.SharedProps.Width = 149;
                    _mgr.Tools.Add(mtFormatToolsFontSelector);
                }

                ComboBoxTool mtFormatToolsFontSizeEditor;
                if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatFontSizeEditor))) {
                    mtFormatToolsFontSizeEditor = new ComboBoxTool(this.GetMenuToolKey(StandardCommands.FormatFontSizeEditor));
                    mtFormatToolsFontSizeEditor.SharedProps.Caption = "Font S&ize";
                    mtFormatToolsFontSizeEditor.SharedProps.Category = "Format Tools";
                    mtFormatToolsFontSizeEditor.SharedProps.CustomizerCaption = "Font Size Editor";
                    mtFormatToolsFontSizeEditor.SharedProps.Width = 65;
                    mtFormatToolsFontSizeEditor.DropDownStyle = Infragistics.Win.DropDownStyle.Default;
                    // Font sizes are stored as strings. Whatever handles this tool has to parse
                    // the text, and the user may also enter a value that is not in this list.
                    ValueList fontSizeValueList = new ValueList(0);
                    // Sixteen sizes, 8 to 72 in ascending order, make up the drop-down: every step
                    // up to 12, then even steps to 28, then 36, 48 and 72.
                    fontSizeValueList.ValueListItems.Add("8");
                    fontSizeValueList.ValueListItems.Add("9");
                    fontSizeValueList.ValueListItems.Add("10");
                    fontSizeValueList.ValueListItems.Add("11");
                    fontSizeValueList.ValueListItems.Add("12");
                    fontSizeValueList.ValueListItems.Add("14");
                    fontSizeValueList.ValueListItems.Add("16");
                    fontSizeValueList.ValueListItems.Add("18");
                    fontSizeValueList.ValueListItems.Add("20");
                    fontSizeValueList.ValueListItems.Add("22");
                    fontSizeValueList.ValueListItems.Add("24");
                    fontSizeValueList.ValueListItems.Add("26");
                    fontSizeValueList.ValueListItems.Add("28");
                    fontSizeValueList.ValueListItems.Add("36");
                    fontSizeValueList.ValueListItems.Add("48");
                    fontSizeValueList.ValueListItems.Add("72");
                    fontSizeValueList.DropDownListMinWidth = 65;
                    // The value list is attached before the tool is added to the manager, so the
                    // tool enters the collection complete.
                    mtFormatToolsFontSizeEditor.ValueList = fontSizeValueList;
                    _mgr.Tools.Add(mtFormatToolsFontSizeEditor);
                }

                PopupColorPickerTool mtFormatToolsFontColorSelector;
                if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatColorSelector))) {
                    mtFormatToolsFontColorSelector = new PopupColorPickerTool(this.GetMenuToolKey(StandardCommands.FormatColorSelector));
                    mtFormatToolsFontColorSelector.SharedProps.Caption = "Font Colo&r";
                    mtFormatToolsFontColorSelector.SharedProps.Category = "Format Tools";
                    mtFormatToolsFontColorSelector.SharedProps.CustomizerCaption = "Font Color Selector";
                    // The colour picker starts with red selected. This is the colour applied
                    // before the user picks another one.
                    mtFormatToolsFontColorSelector.SelectedColor = System.Drawing.Color.Red;
                    _mgr.Tools.Add(mtFormatToolsFontColorSelector);
                }

                #endregion Font and Font Color Selectors

                #region Composite Format Tools

                // The Format menu is built only inside the enableFormatTools branch, and only when
                // FormatMenu is missing. Every AddTool below refers to a key created in the
                // sections above under the same flag.
                PopupMenuTool mtFormat;
                if (!_mgr.Tools.Exists("FormatMenu")) {
                    mtFormat = new PopupMenuTool("FormatMenu");
                    mtFormat.SharedProps.Caption = "F&ormat";
                    mtFormat.SharedProps.Category = "Format Tools";
                    mtFormat.SharedProps.CustomizerCaption = "FormatMenu";
                    _mgr.Tools.Add(mtFormat);

                    // The menu holds fifteen items: three dialogs, four font attributes, four
                    // alignments, two list styles and two indents. The font, size and colour
                    // selectors are not placed in it; this method puts them only on the font
                    // toolbar.
                    mtFormat.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatFont));
                    mtFormat.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatParagraph));
                    mtFormat.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatBulletsAndNumbering));

                    mtFormat.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatBold));
                    mtFormat.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatItalic));
                    mtFormat.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatUnderline));
                    mtFormat.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatStrikethrough));

                    mtFormat.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatAlignLeft));
                    mtFormat.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatAlignCenter));
                    mtFormat.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatAlignRight));
                    mtFormat.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatAlignFull));

                    mtFormat.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatBullets));
                    mtFormat.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatNumbering));
                    mtFormat.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatDecreaseIndent));
                    mtFormat.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatIncreaseIndent));

                    // Separates the Format menu into four groups: dialogs, font attributes,
                    // alignment, and bullets with indent. Increase Indent gets its own separator
                    // even though it follows Decrease Indent.
                    mtFormat.Tools[this.GetMenuToolKey(StandardCommands.FormatBold)].InstanceProps.IsFirstInGroup = true;
                    mtFormat.Tools[this.GetMenuToolKey(StandardCommands.FormatAlignLeft)].InstanceProps.IsFirstInGroup = true;
                    mtFormat.Tools[this.GetMenuToolKey(StandardCommands.FormatBullets)].InstanceProps.IsFirstInGroup = true;
                    mtFormat.Tools[this.GetMenuToolKey(StandardCommands.FormatIncreaseIndent)].InstanceProps.IsFirstInGroup = true;

                    ((StateButtonTool)mtFormat.Tools[this.GetMenuToolKey(StandardCommands.FormatBold)]).MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
                    ((StateButtonTool)mtFormat.Tools[this.GetMenuToolKey(StandardCommands.FormatItalic)]).MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
                    ((StateButtonTool)mtFormat.Tools[this.GetMenuToolKey(StandardCommands.FormatUnderline)]).MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
                    ((StateButtonTool)mtFormat.Tools[this.GetMenuToolKey(StandardCommands.FormatStrikethrough)]).MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
                    ((StateButtonTool)mtFormat.Tools[this.GetMenuToolKey(StandardCommands.FormatBullets)]).MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
                    ((StateButtonTool)mtFormat.Tools[this.GetMenuToolKey(StandardCommands.FormatNumbering)]).MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
                    ((StateButtonTool)mtFormat.Tools[this.GetMenuToolKey(StandardCommands.FormatAlignLeft)]).MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
                    ((StateButtonTool)mtFormat.Tools[this.GetMenuToolKey(StandardCommands.FormatAlignCenter)]).MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
                    ((StateButtonTool)mtFormat.Tools[this.GetMenuToolKey(StandardCommands.FormatAlignRight)]).MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
                    ((StateButtonTool)mtFormat.Tools[this.GetMenuToolKey(StandardCommands.FormatAlignFull)]).MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
                }

                #endregion Composite Format Tools
            }

            #endregion Format Tools

            #region Action Tools

            // This gate must stay identical to the one guarding the Structure menu insertion on
            // the standard toolbar. Otherwise that insertion would refer to a menu that was never
            // created.
            if (enableActionTools || enableActionStateTools || enableOutlineToolsAsMenu || enableOutlineToolsAsToolbar) {

                #region Structure Action Tools

                // Open Selected and all of the structure, record and insert tools exist only under
                // enableActionTools. The other three flags on their own never create them, which
                // is why every later reference to these keys sits behind the same flag.
                if (enableActionTools) {

                    #region Open Selected Action

                    // Open Selected Records is created only when undo is enabled. The Actions menu
                    // below uses the same test, so it never refers to a key that was not created.
                    if (this.IsUndoEnabled()) {
                        ButtonTool mtIFActionsOpenSelected;
                        if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.IFOpenSelectedItems))) {
                            mtIFActionsOpenSelected = new ButtonTool(this.GetMenuToolKey(StandardCommands.IFOpenSelectedItems));
                            mtIFActionsOpenSelected.SharedProps.Caption = "&Open Selected Records";
                            mtIFActionsOpenSelected.SharedProps.Category = "Action Tools";
                            mtIFActionsOpenSelected.SharedProps.CustomizerCaption = "Open Selected Items";
                            // Always shown as text only, even where other tools would show an
                            // image.
                            mtIFActionsOpenSelected.SharedProps.DisplayStyle = ToolDisplayStyle.TextOnlyAlways;
                            _mgr.Tools.Add(mtIFActionsOpenSelected);
                        }
                    }

                    #endregion Open Selected Action

                    #region Structure Actions

                    // Outdent is created before Indent and the move tools, but the Structure menu
                    // lists Move Up, Move Down, Outdent and Indent, in that order.
                    ButtonTool mtActionsOutdent;
                    if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsOutdent))) {
                        mtActionsOutdent = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsOutdent));
                        mtActionsOutdent.SharedProps.Caption = "&Outdent";
                        mtActionsOutdent.SharedProps.Category = "Structure Actions";
                        mtActionsOutdent.SharedProps.CustomizerCaption = "Outdent";
                        _mgr.Tools.Add(mtActionsOutdent);
                    }

                    ButtonTool mtActionsIndent;
                    if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsIndent))) {
                        mtActionsIndent = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsIndent));
                        mtActionsIndent.SharedProps.Caption = "&Indent";
                        mtActionsIndent.SharedProps.Category = "Structure Actions";
                        mtActionsIndent.SharedProps.CustomizerCaption = "Indent";
                        _mgr.Tools.Add(mtActionsIndent);
                    }

                    ButtonTool mtActionsMoveUp;
                    if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsMoveUp))) {
                        mtActionsMoveUp = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsMoveUp));
                        mtActionsMoveUp.SharedProps.Caption = "Move U&p";
                        mtActionsMoveUp.SharedProps.Category = "Structure Actions";
                        mtActionsMoveUp.SharedProps.CustomizerCaption = "Move Up";
                        _mgr.Tools.Add(mtActionsMoveUp);
                    }

                    ButtonTool mtActionsMoveDown;
                    if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsMoveDown))) {
                        mtActionsMoveDown = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsMoveDown));
                        mtActionsMoveDown.SharedProps.Caption = "Move Do&wn";
                        mtActionsMoveDown.SharedProps.Category = "Structure Actions";
                        mtActionsMoveDown.SharedProps.CustomizerCaption = "Move Down";
                        _mgr.Tools.Add(mtActionsMoveDown);
                    }

                    ButtonTool mtActionsRecordPickup;
                    if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsRecordPickup))) {
                        mtActionsRecordPickup = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsRecordPickup));
                        mtActionsRecordPickup.SharedProps.Caption = "Pickup Re&cord";
                        // The record pickup and drop tools are listed under Edit Tools in the
                        // customizer. This is because they appear in the Edit menu, not the
                        // Structure menu.
                        mtActionsRecordPickup.SharedProps.Category = "Edit Tools";

                        mtActionsRecordPickup.SharedProps.CustomizerCaption = "Pickup Record";
                        _mgr.Tools.Add(mtActionsRecordPickup);
                    }

                    // The four drop tools differ only in key, caption and customizer text. Same
                    // Level and As Child each come in a move form and a copy form.
                    ButtonTool mtActionsRecordDropAsChild;
                    if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsRecordDropAsChild))) {
                        mtActionsRecordDropAsChild = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsRecordDropAsChild));
                        mtActionsRecordDropAsChild.SharedProps.Caption = "Drop As &Child";
                        mtActionsRecordDropAsChild.SharedProps.Category = "Edit Tools";

                        mtActionsRecordDropAsChild.SharedProps.CustomizerCaption = "Drop As Child";
                        _mgr.Tools.Add(mtActionsRecordDropAsChild);
                    }

                    ButtonTool mtActionsRecordDropAtSameLevel;
                    if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsRecordDropAtSameLevel))) {
                        mtActionsRecordDropAtSameLevel = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsRecordDropAtSameLevel));
                        mtActionsRecordDropAtSameLevel.SharedProps.Caption = "&Drop at Same Level";
                        mtActionsRecordDropAtSameLevel.SharedProps.Category = "Edit Tools";

                        mtActionsRecordDropAtSameLevel.SharedProps.CustomizerCaption = "Drop at Same Level";
                        _mgr.Tools.Add(mtActionsRecordDropAtSameLevel);
                    }

                    ButtonTool mtActionsRecordDropCopyAsChild;
                    if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsRecordDropCopyAsChild))) {
                        mtActionsRecordDropCopyAsChild = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsRecordDropCopyAsChild));
                        mtActionsRecordDropCopyAsChild.SharedProps.Caption = "Drop Copy as Ch&ild";
                        mtActionsRecordDropCopyAsChild.SharedProps.Category = "Edit Tools";

                        mtActionsRecordDropCopyAsChild.SharedProps.CustomizerCaption = "Drop Copy as Child";
                        _mgr.Tools.Add(mtActionsRecordDropCopyAsChild);
                    }

                    ButtonTool mtActionsRecordDropCopyAtSameLevel;
                    if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsRecordDropCopyAtSameLevel))) {
                        mtActionsRecordDropCopyAtSameLevel = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsRecordDropCopyAtSameLevel));
                        mtActionsRecordDropCopyAtSameLevel.SharedProps.Caption = "Drop C&opy at Same Level";
                        mtActionsRecordDropCopyAtSameLevel.SharedProps.Category = "Edit Tools";

                        mtActionsRecordDropCopyAtSameLevel.SharedProps.CustomizerCaption = "Drop Copy at Same Level";
                        _mgr.Tools.Add(mtActionsRecordDropCopyAtSameLevel);
                    }

                    // The four insert tools carry the Insert Tools category. Within this method
                    // they are placed only in the Add Item menu built just below.
                    ButtonTool mtActionsInsertTopLevel;
                    if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsInsertTopLevel))) {
                        mtActionsInsertTopLevel = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsInsertTopLevel));
                        mtActionsInsertTopLevel.SharedProps.Caption = "Insert Top L&evel";
                        mtActionsInsertTopLevel.SharedProps.Category = "Insert Tools";
                        mtActionsInsertTopLevel.SharedProps.CustomizerCaption = "Insert Top Level";
                        _mgr.Tools.Add(mtActionsInsertTopLevel);
                    }

                    ButtonTool mtActionsInsertBefore;
                    if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsInsertBefore))) {
                        mtActionsInsertBefore = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsInsertBefore));
                        mtActionsInsertBefore.SharedProps.Caption = "Insert Be&fore";
                        mtActionsInsertBefore.SharedProps.Category = "Insert Tools";
                        mtActionsInsertBefore.SharedProps.CustomizerCaption = "Insert Before";
                        _mgr.Tools.Add(mtActionsInsertBefore);
                    }

                    ButtonTool mtActionsInsertAfter;
                    if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsInsertAfter))) {
                        mtActionsInsertAfter = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsInsertAfter));
                        mtActionsInsertAfter.SharedProps.Caption = "Insert Afte&r";
                        mtActionsInsertAfter.SharedProps.Category = "Insert Tools";
                        mtActionsInsertAfter.SharedProps.CustomizerCaption = "Insert After";
                        _mgr.Tools.Add(mtActionsInsertAfter);
                    }

                    ButtonTool mtActionsInsertAsChild;
                    if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsInsertAsChild))) {
                        mtActionsInsertAsChild = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsInsertAsChild));
                        mtActionsInsertAsChild.SharedProps.Caption = "Insert As Chi&ld";
                        mtActionsInsertAsChild.SharedProps.Category = "Insert Tools";
                        mtActionsInsertAsChild.SharedProps.CustomizerCaption = "Insert As Child";
                        _mgr.Tools.Add(mtActionsInsertAsChild);
                    }

                    // The Add Item menu exists only when action tools are enabled. The standard
                    // toolbar inserts it under that same flag.
                    if (!_mgr.Tools.Exists("ActionsAddItemMenu")) {
                        // The Add Item menu variable is declared inside its existence test, unlike
                        // the other menus, because nothing after this block uses it.
                        PopupMenuTool mtActionsAddItemMenu = new PopupMenuTool("ActionsAddItemMenu");
                        mtActionsAddItemMenu.SharedProps.Caption = "Add Item";
                        mtActionsAddItemMenu.SharedProps.Category = "Insert Tools";
                        mtActionsAddItemMenu.SharedProps.CustomizerCaption = "ActionsAddItemMenu";
                        // MergeOrder 10 controls where this menu is placed when toolbars are
                        // merged. The Structure and Groups menus use the same value.
                        mtActionsAddItemMenu.SharedProps.MergeOrder = 10;

                        _mgr.Tools.Add(mtActionsAddItemMenu);
                        // Add Item lists Top Level, Before, After and As Child, in that order and
                        // with no separators.
                        mtActionsAddItemMenu.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsInsertTopLevel));
                        mtActionsAddItemMenu.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsInsertBefore));
                        mtActionsAddItemMenu.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsInsertAfter));
                        mtActionsAddItemMenu.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsInsertAsChild));
                    }

                    #endregion Structure Actions
                }

                #endregion Structure Action Tools

                #region Composite Action Tools

                // The Structure menu is created whenever any action or outline flag is set. Its
                // contents depend on the flags of the call that first creates it; later calls with
                // different flags do not change it.
                if (!_mgr.Tools.Exists("StructureActionsMenu")) {
                    // Item groups follow the flags in a fixed order, each later group starting
                    // with a separator. With all four flags set on first creation, the menu reads:
                    // Move Up, Move Down, Outdent, Indent | Remove Gaps, Reprioritize Unique |
                    // Groups | Expand All Children, Collapse, Expand All | Expand To Level 1 to 9.
                    PopupMenuTool mtIFActions;
                    mtIFActions = new PopupMenuTool("StructureActionsMenu");
                    mtIFActions.SharedProps.Caption = "&Structure";
                    mtIFActions.SharedProps.Category = "Structure Actions";
                    mtIFActions.SharedProps.CustomizerCaption = "StructureActionsMenu";
                    mtIFActions.SharedProps.MergeOrder = 10;
                    _mgr.Tools.Add(mtIFActions);

                    if (enableActionTools) {
                        mtIFActions.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsMoveUp));
                        mtIFActions.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsMoveDown));
                        mtIFActions.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsOutdent));
                        mtIFActions.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsIndent));
                    }

                    // The priority tools are created here, inside Structure menu creation. If the
                    // Structure menu already exists, they are neither created nor added by this
                    // call.
                    if (enableActionStateTools) {
                        ButtonTool mtActionsRemovePriorityGaps;
                        if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsRemovePriorityGaps))) {
                            mtActionsRemovePriorityGaps = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsRemovePriorityGaps));
                            mtActionsRemovePriorityGaps.SharedProps.Caption = "Re&move Gaps in Priority Sequence";
                            mtActionsRemovePriorityGaps.SharedProps.Category = "Structure Actions";
                            mtActionsRemovePriorityGaps.SharedProps.CustomizerCaption = "Remove Gaps in Priority Sequence";
                            _mgr.Tools.Add(mtActionsRemovePriorityGaps);
                        }

                        ButtonTool mtActionsReprioritizeUnique;
                        if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsReprioritizeUnique))) {
                            mtActionsReprioritizeUnique = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsReprioritizeUnique));
                            mtActionsReprioritizeUnique.SharedProps.Caption = "&Reprioritize Unique";
                            mtActionsReprioritizeUnique.SharedProps.Category = "Structure Actions";
                            mtActionsReprioritizeUnique.SharedProps.CustomizerCaption = "Reprioritize Unique";
                            _mgr.Tools.Add(mtActionsReprioritizeUnique);
                        }

                        // These AddTool calls run whether the two tools were created just now or
                        // already existed, because AddTool needs only the key.
                        mtIFActions.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsRemovePriorityGaps));
                        mtIFActions.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsReprioritizeUnique));
                        // Separates the priority commands from the move and indent commands above
                        // them.
                        mtIFActions.Tools[this.GetMenuToolKey(StandardCommands.ActionsRemovePriorityGaps)].InstanceProps.IsFirstInGroup = true;
                    }

                    if (enableOutlineToolsAsMenu) {

                        #region Outline Actions Menu

                        // Expand All Groups and Collapse All Groups are created only under
                        // enableOutlineToolsAsMenu, and only while the Structure menu is being
                        // created for the first time.
                        if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsExpandAllGroups))) {
                            ButtonTool mtActionsExpandAllGroups = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsExpandAllGroups));
                            mtActionsExpandAllGroups.SharedProps.Caption = "E&xpand All Groups";
                            mtActionsExpandAllGroups.SharedProps.Category = "Action Tools";
                            mtActionsExpandAllGroups.SharedProps.CustomizerCaption = "Expand All Groups";
                            _mgr.Tools.Add(mtActionsExpandAllGroups);
                        }

                        if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsCollapseAllGroups))) {
                            ButtonTool mtActionsCollapseAllGroups = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsCollapseAllGroups));
                            mtActionsCollapseAllGroups.SharedProps.Caption = "&Collapse All Groups";
                            mtActionsCollapseAllGroups.SharedProps.Category = "Action Tools";
                            mtActionsCollapseAllGroups.SharedProps.CustomizerCaption = "Collapse All Groups";
                            _mgr.Tools.Add(mtActionsCollapseAllGroups);
                        }

                        // An existing ActionsGroupsMenu is reused as it stands. The Structure menu
                        // then receives an instance of it, whatever items that menu already holds.
                        if (!_mgr.Tools.Exists("ActionsGroupsMenu")) {
                            PopupMenuTool mtActionsGroups;
                            mtActionsGroups = new PopupMenuTool("ActionsGroupsMenu");
                            mtActionsGroups.SharedProps.Caption = "Gr&oups";
                            mtActionsGroups.SharedProps.Category = "Structure Actions";
                            mtActionsGroups.SharedProps.CustomizerCaption = "ActionsGroupsMenu";
                            mtActionsGroups.SharedProps.MergeOrder = 10;

                            _mgr.Tools.Add(mtActionsGroups);
                            mtActionsGroups.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsExpandAllGroups));
                            mtActionsGroups.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsCollapseAllGroups));
                        }

                        // The Groups submenu is nested in the Structure menu with a separator
                        // before it. Its expand and collapse buttons are reached only through this
                        // submenu.
                        mtIFActions.Tools.AddTool("ActionsGroupsMenu");
                        mtIFActions.Tools["ActionsGroupsMenu"].InstanceProps.IsFirstInGroup = true;

                        #endregion Outline Actions Menu
                    }

                    // Despite the flag's name, these outline tools are added to the Structure menu
                    // here. No toolbar in this method receives them.
                    if (enableOutlineToolsAsToolbar) {

                        #region Individual Outline Actions

                        // Twelve outline tools are created one at a time: Expand All Children,
                        // Collapse, Expand All, and Expand To Level 1 to 9. Each level uses its
                        // digit as its access key.
                        if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsExpandAllChildren))) {
                            ButtonTool mtActionsExpandAllChildren = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsExpandAllChildren));
                            mtActionsExpandAllChildren.SharedProps.Caption = "Expand All &Children";
                            mtActionsExpandAllChildren.SharedProps.Category = "Action Tools";
                            mtActionsExpandAllChildren.SharedProps.CustomizerCaption = "Expand All Children";
                            _mgr.Tools.Add(mtActionsExpandAllChildren);
                        }

                        if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsCollapse))) {
                            ButtonTool mtActionsCollapse = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsCollapse));
                            mtActionsCollapse.SharedProps.Caption = "Co&llapse";
                            mtActionsCollapse.SharedProps.Category = "Action Tools";
                            mtActionsCollapse.SharedProps.CustomizerCaption = "Collapse";
                            _mgr.Tools.Add(mtActionsCollapse);
                        }

                        if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsExpandAll))) {
                            ButtonTool mtActionsExpandAll = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsExpandAll));
                            mtActionsExpandAll.SharedProps.Caption = "Expand &All";
                            mtActionsExpandAll.SharedProps.Category = "Action Tools";
                            mtActionsExpandAll.SharedProps.CustomizerCaption = "Expand All";
                            _mgr.Tools.Add(mtActionsExpandAll);
                        }

                        // Each level has its own command, creation block and AddTool line below;
                        // nothing loops over the levels, so all three must be kept in step for
                        // every level.
                        if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel1))) {
                            ButtonTool mtActionsExpandToLevel1 = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel1));
                            mtActionsExpandToLevel1.SharedProps.Caption = "Expand To Level &1";
                            mtActionsExpandToLevel1.SharedProps.Category = "Action Tools";
                            mtActionsExpandToLevel1.SharedProps.CustomizerCaption = "Expand To Level 1";
                            _mgr.Tools.Add(mtActionsExpandToLevel1);
                        }

                        if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel2))) {
                            ButtonTool mtActionsExpandToLevel2 = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel2));
                            mtActionsExpandToLevel2.SharedProps.Caption = "Expand To Level &2";
                            mtActionsExpandToLevel2.SharedProps.Category = "Action Tools";
                            mtActionsExpandToLevel2.SharedProps.CustomizerCaption = "Expand To Level 2";
                            _mgr.Tools.Add(mtActionsExpandToLevel2);
                        }

                        if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel3))) {
                            ButtonTool mtActionsExpandToLevel3 = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel3));
                            mtActionsExpandToLevel3.SharedProps.Caption = "Expand To Level &3";
                            mtActionsExpandToLevel3.SharedProps.Category = "Action Tools";
                            mtActionsExpandToLevel3.SharedProps.CustomizerCaption = "Expand To Level 3";
                            _mgr.Tools.Add(mtActionsExpandToLevel3);
                        }

                        if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel4))) {
                            ButtonTool mtActionsExpandToLevel4 = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel4));
                            mtActionsExpandToLevel4.SharedProps.Caption = "Expand To Level &4";
                            mtActionsExpandToLevel4.SharedProps.Category = "Action Tools";
                            mtActionsExpandToLevel4.SharedProps.CustomizerCaption = "Expand To Level 4";
                            _mgr.Tools.Add(mtActionsExpandToLevel4);
                        }

                        if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel5))) {
                            ButtonTool mtActionsExpandToLevel5 = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel5));
                            mtActionsExpandToLevel5.SharedProps.Caption = "Expand To Level &5";
                            mtActionsExpandToLevel5.SharedProps.Category = "Action Tools";
                            mtActionsExpandToLevel5.SharedProps.CustomizerCaption = "Expand To Level 5";
                            _mgr.Tools.Add(mtActionsExpandToLevel5);
                        }

                        if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel6))) {
                            ButtonTool mtActionsExpandToLevel6 = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel6));
                            mtActionsExpandToLevel6.SharedProps.Caption = "Expand To Level &6";
                            mtActionsExpandToLevel6.SharedProps.Category = "Action Tools";
                            mtActionsExpandToLevel6.SharedProps.CustomizerCaption = "Expand To Level 6";
                            _mgr.Tools.Add(mtActionsExpandToLevel6);
                        }

                        if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel7))) {
                            ButtonTool mtActionsExpandToLevel7 = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel7));
                            mtActionsExpandToLevel7.SharedProps.Caption = "Expand To Level &7";
                            mtActionsExpandToLevel7.SharedProps.Category = "Action Tools";
                            mtActionsExpandToLevel7.SharedProps.CustomizerCaption = "Expand To Level 7";
                            _mgr.Tools.Add(mtActionsExpandToLevel7);
                        }

                        if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel8))) {
                            ButtonTool mtActionsExpandToLevel8 = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel8));
                            mtActionsExpandToLevel8.SharedProps.Caption = "Expand To Level &8";
                            mtActionsExpandToLevel8.SharedProps.Category = "Action Tools";
                            mtActionsExpandToLevel8.SharedProps.CustomizerCaption = "Expand To Level 8";
                            _mgr.Tools.Add(mtActionsExpandToLevel8);
                        }

                        if (!_mgr.Tools.Exists(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel9))) {
                            ButtonTool mtActionsExpandToLevel9 = new ButtonTool(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel9));
                            mtActionsExpandToLevel9.SharedProps.Caption = "Expand To Level &9";
                            mtActionsExpandToLevel9.SharedProps.Category = "Action Tools";
                            mtActionsExpandToLevel9.SharedProps.CustomizerCaption = "Expand To Level 9";
                            _mgr.Tools.Add(mtActionsExpandToLevel9);
                        }

                        // The AddTool calls run whether or not the tools above were created in
                        // this call, so keys predefined by a derived form are listed too.
                        mtIFActions.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsExpandAllChildren));
                        mtIFActions.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsCollapse));
                        mtIFActions.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsExpandAll));
                        mtIFActions.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel1));
                        mtIFActions.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel2));
                        mtIFActions.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel3));
                        mtIFActions.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel4));
                        mtIFActions.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel5));
                        mtIFActions.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel6));
                        mtIFActions.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel7));
                        mtIFActions.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel8));
                        mtIFActions.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel9));

                        // Two separators split the outline commands: Expand All Children, Collapse
                        // and Expand All form one group, and levels 1 to 9 form the next.
                        mtIFActions.Tools[this.GetMenuToolKey(StandardCommands.ActionsExpandAllChildren)].InstanceProps.IsFirstInGroup = true;
                        mtIFActions.Tools[this.GetMenuToolKey(StandardCommands.ActionsExpandToLevel1)].InstanceProps.IsFirstInGroup = true;

                        #endregion Individual Outline Actions
                    }
                }

                #endregion Composite Action Tools
            }

            #endregion Action Tools

            #region Quick Access Composite Tools

            // Record tools and the Actions menu depend only on enableActionTools. The record
            // pickup and drop tools are created only under that flag, so the Edit menu must not
            // refer to them otherwise.
            bool useRecordTools = false;
            // mtQuickActions is assigned only inside the enableActionTools branch, and it is read
            // only there.
            PopupMenuTool mtQuickActions;

            // useRecordTools is set only here, so everything below that reads it follows
            // enableActionTools exactly.
            if (enableActionTools) {
                useRecordTools = true;

                // On a new Actions menu, the only item this method adds is Open Selected Records,
                // and only when undo is enabled. With undo disabled, the menu is created empty but
                // is still placed on the menu bar further down.
                if (!_mgr.Tools.Exists("IFActionsMenu")) {
                    mtQuickActions = new PopupMenuTool("IFActionsMenu");
                    mtQuickActions.SharedProps.Caption = "&Actions";
                    mtQuickActions.SharedProps.Category = "Action Tools";
                    mtQuickActions.SharedProps.CustomizerCaption = "IFActionsMenu";
                    _mgr.Tools.Add(mtQuickActions);
                } else {
                    // Reuses an existing Actions menu, which must be a PopupMenuTool for this cast
                    // to succeed. This lets Open Selected Records be added to a menu that was
                    // defined elsewhere.
                    mtQuickActions = (PopupMenuTool)_mgr.Tools["IFActionsMenu"];
                }

                // Checking the menu's own items stops a second call from adding Open Selected
                // Records twice.
                if (this.IsUndoEnabled() && !mtQuickActions.Tools.Exists(this.GetMenuToolKey(StandardCommands.IFOpenSelectedItems))) {
                    mtQuickActions.Tools.AddTool(this.GetMenuToolKey(StandardCommands.IFOpenSelectedItems));
                }
            }

            PopupMenuTool mtQuickEdits;
            // The Edit menu is created whatever the flags are, but its record group is fixed by
            // useRecordTools at first creation. A later call with enableActionTools set does not
            // add the record commands to an Edit menu that already exists.
            if (!_mgr.Tools.Exists("EditMenu")) {
                mtQuickEdits = new PopupMenuTool("EditMenu");
                mtQuickEdits.SharedProps.Caption = "&Edit";
                mtQuickEdits.SharedProps.Category = "Edit Tools";
                // Unlike the other menus, the customizer text here, "QuickEditsMenu", is not the
                // same as the key "EditMenu".
                mtQuickEdits.SharedProps.CustomizerCaption = "QuickEditsMenu";
                _mgr.Tools.Add(mtQuickEdits);

                // Undo and Redo open the menu with no separator before them; the first separator
                // is set on Cut below.
                mtQuickEdits.Tools.AddTool(this.GetMenuToolKey(StandardCommands.EditUndo));
                mtQuickEdits.Tools.AddTool(this.GetMenuToolKey(StandardCommands.EditRedo));
                mtQuickEdits.Tools.AddTool(this.GetMenuToolKey(StandardCommands.EditCut));
                mtQuickEdits.Tools.AddTool(this.GetMenuToolKey(StandardCommands.EditCopy));
                mtQuickEdits.Tools.AddTool(this.GetMenuToolKey(StandardCommands.EditPaste));

                // The record commands sit between Paste and Clear, behind their own separator.
                if (useRecordTools) {
                    // Drop at Same Level is added before Drop as Child. The record group therefore
                    // reads Pickup, Drop at Same Level, Drop as Child, Drop Copy at Same Level,
                    // Drop Copy as Child, which differs from the creation order above.
                    mtQuickEdits.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsRecordPickup));
                    mtQuickEdits.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsRecordDropAtSameLevel));
                    mtQuickEdits.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsRecordDropAsChild));
                    mtQuickEdits.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsRecordDropCopyAtSameLevel));
                    mtQuickEdits.Tools.AddTool(this.GetMenuToolKey(StandardCommands.ActionsRecordDropCopyAsChild));

                    // The record group needs its own separator because nothing marks Paste as
                    // ending a group. Clear, added after it, starts the next group.
                    mtQuickEdits.Tools[this.GetMenuToolKey(StandardCommands.ActionsRecordPickup)].InstanceProps.IsFirstInGroup = true;
                }

                mtQuickEdits.Tools.AddTool(this.GetMenuToolKey(StandardCommands.EditClear));
                mtQuickEdits.Tools.AddTool(this.GetMenuToolKey(StandardCommands.EditSelectAll));
                mtQuickEdits.Tools.AddTool(this.GetMenuToolKey(StandardCommands.EditDelete));
                // With record tools the Edit menu reads: Undo, Redo | Cut, Copy, Paste | Pickup
                // and the four drops | Clear, Select All | Delete. Without them, the record group
                // is left out.
                mtQuickEdits.Tools[this.GetMenuToolKey(StandardCommands.EditCut)].InstanceProps.IsFirstInGroup = true;
                mtQuickEdits.Tools[this.GetMenuToolKey(StandardCommands.EditClear)].InstanceProps.IsFirstInGroup = true;
                mtQuickEdits.Tools[this.GetMenuToolKey(StandardCommands.EditDelete)].InstanceProps.IsFirstInGroup = true;
            }

            #endregion Quick Access Composite Tools

            // Images are assigned after every tool has been created, so tools added in any section
            // above can receive one. This happens before the tools are placed on toolbars.
            this.AddStandardMenuToolImages(_mgr);

            #region Toolbars

            // The menus go on the standard toolbar, or on the main menu bar of a form that has no
            // standard toolbar (the note and file-item forms' "MenuBarToolbar").
            UltraToolbar menuBar = _mgr.Toolbars.Exists("StandardToolbar") ? _mgr.Toolbars["StandardToolbar"] : null;
            // The loop keeps the first main menu bar it meets, because menuBar is no longer null
            // after that. When StandardToolbar exists, the loop changes nothing.
            foreach (UltraToolbar toolbar in _mgr.Toolbars) {
                if (menuBar == null && toolbar.IsMainMenuBar) {
                    menuBar = toolbar;
                }
            }
            // When neither toolbar exists, the menus still exist in the manager, but none of them
            // is placed on any toolbar.
            if (menuBar != null) {

                // Each placement is skipped when the menu is already on this toolbar. A second
                // call therefore neither duplicates a menu nor moves it back to its default slot.
                if (!menuBar.Tools.Exists("IFFileMenu")) {
                    // File and Edit always take slots 0 and 1 when they are inserted. Other menus
                    // are inserted after them by position.
                    menuBar.Tools.InsertTool(0, "IFFileMenu");
                }

                if (!menuBar.Tools.Exists("EditMenu")) {
                    // Edit is inserted at slot 1 to follow File at slot 0. If a derived form
                    // already placed File elsewhere, Edit lands after whatever tool is first.
                    menuBar.Tools.InsertTool(1, "EditMenu");
                }

                // The running slot advances for each enabled menu even when that menu is already
                // on the toolbar. This keeps later menus in the same relative order. For example,
                // with actions and format enabled: Add Item goes to 2, Structure to 3, Format to
                // 4, Actions to 5, and Help at the end.
                int _nextToolPosition = 2;

                if (enableActionTools) {

                    if (!menuBar.Tools.Exists("ActionsAddItemMenu")) {
                        // With action tools on, Add Item goes to slot 2, directly after File and
                        // Edit, unless an earlier call already placed it.
                        menuBar.Tools.InsertTool(_nextToolPosition, "ActionsAddItemMenu");
                    }

                    _nextToolPosition++;
                }

                if (enableActionTools || enableActionStateTools || enableOutlineToolsAsMenu || enableOutlineToolsAsToolbar) {

                    if (!menuBar.Tools.Exists("StructureActionsMenu")) {
                        menuBar.Tools.InsertTool(_nextToolPosition, "StructureActionsMenu");
                    }

                    _nextToolPosition++;
                }

                if (enableFormatTools) {
                    if (!menuBar.Tools.Exists("FormatMenu")) {
                        // An explicit position replaces only the Format menu's own slot. The
                        // running counter still advances, so later menus keep their slots as if
                        // Format were at its default.
                        if (formatToolPosition >= 0) {
                            // For example, take action and format tools enabled and
                            // formatToolPosition 0. Format is inserted before File, giving Format,
                            // File, Edit, Add Item, Structure. The counter then reaches 5, so
                            // Actions goes after Structure, and Help is appended last.
                            menuBar.Tools.InsertTool(formatToolPosition, "FormatMenu");
                        } else {
                            // With a negative formatToolPosition and only format tools enabled,
                            // the counter is still 2, so Format takes slot 2, right after File and
                            // Edit.
                            menuBar.Tools.InsertTool(_nextToolPosition, "FormatMenu");
                        }
                    }

                    _nextToolPosition++;
                }

                if (useRecordTools) {
                    // useRecordTools is true exactly when enableActionTools is, so Actions is
                    // placed only when IFActionsMenu was created or fetched above.
                    if (!menuBar.Tools.Exists("IFActionsMenu")) {
                        menuBar.Tools.InsertTool(_nextToolPosition, "IFActionsMenu");
                    }

                    _nextToolPosition++;
                }

                // Help is always created above, so every form with a menu bar gets this append,
                // whatever the flags are.
                if (!menuBar.Tools.Exists("HelpMenu")) {
                    // Help is appended rather than inserted, so it always follows every menu
                    // placed by position.
                    menuBar.Tools.AddTool("HelpMenu");
                }
            }

            #endregion Toolbars

            #region Data Entry Control Toolbar Items

            // Adds Save and Close to the front of the data-entry toolbar, if that toolbar exists.
            if (_mgr.Toolbars.Exists("qbt_dataentrycontrol_toolmenus")) {
                // The toolbar is looked up by a fixed key. Forms without it get no Save and Close
                // button outside the File menu.
                UltraToolbar tbEntryCommit;
                tbEntryCommit = _mgr.Toolbars["qbt_dataentrycontrol_toolmenus"];

                if (!tbEntryCommit.Tools.Exists(this.GetMenuToolKey(StandardCommands.IFCommitAndClose))) {
                    // Inserting at slot 0 puts Save and Close before every tool the toolbar
                    // already holds. The Exists test above keeps repeated calls from adding a
                    // second copy.
                    tbEntryCommit.Tools.InsertTool(0, this.GetMenuToolKey(StandardCommands.IFCommitAndClose));

                    // Checks again after inserting, so the caption is changed only if the tool
                    // actually landed on the toolbar.
                    if (tbEntryCommit.Tools.Exists(this.GetMenuToolKey(StandardCommands.IFCommitAndClose))) {
                        // The as-cast yields null if the tool under this key is not a ButtonTool,
                        // and the caption change is then skipped.
                        ButtonTool _tool = tbEntryCommit.Tools[this.GetMenuToolKey(StandardCommands.IFCommitAndClose)] as ButtonTool;
                        if (_tool != null) {
                            // Removes the mnemonic ampersand from this toolbar's instance only, so
                            // "Save and Clo&se" shows as "Save and Close" here. The shared caption
                            // used in the File menu keeps its access key.
                            _tool.InstanceProps.Caption = _tool.CaptionResolved.Replace("&", string.Empty);
                        }
                    }
                }
            }

            #endregion Data Entry Control Toolbar Items

            #region Main Text Editor Toolbar Items

            // Fills the text-formatting toolbar in a fixed order: font, size, colour | bold,
            // italic, underline | alignment | bullets, numbering | indents. Strikethrough is left
            // off this toolbar.
            if (enableFormatTools && _mgr.Toolbars.Exists("qbt_fontattributes_toolmenus")) {
                // The toolbar is filled only when format tools are enabled, because only then does
                // this method create the keys it refers to.
                UltraToolbar tbFontAttributes;
                tbFontAttributes = _mgr.Toolbars["qbt_fontattributes_toolmenus"];
                if (!tbFontAttributes.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatFontSelector))) {
                    // Font Selector goes first with no separator set, so it opens the toolbar's
                    // first group.
                    tbFontAttributes.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatFontSelector));
                }
                if (!tbFontAttributes.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatFontSizeEditor))) {
                    tbFontAttributes.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatFontSizeEditor));
                    // Each separator is set only after checking that the tool was added. Tools
                    // already on the toolbar keep whatever grouping they had.
                    if (tbFontAttributes.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatFontSizeEditor))) {
                        // The size editor gets a separator even though it directly follows the
                        // font list. The colour picker gets one too, so font, size and colour show
                        // as three separate groups.
                        tbFontAttributes.Tools[this.GetMenuToolKey(StandardCommands.FormatFontSizeEditor)].InstanceProps.IsFirstInGroup = true;
                    }
                }

                if (!tbFontAttributes.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatColorSelector))) {
                    tbFontAttributes.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatColorSelector));
                    if (tbFontAttributes.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatColorSelector))) {
                        tbFontAttributes.Tools[this.GetMenuToolKey(StandardCommands.FormatColorSelector)].InstanceProps.IsFirstInGroup = true;
                    }
                }

                if (!tbFontAttributes.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatBold))) {
                    tbFontAttributes.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatBold));
                    if (tbFontAttributes.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatBold))) {
                        // Bold starts the attribute group, and Italic and Underline follow it with
                        // no separators.
                        tbFontAttributes.Tools[this.GetMenuToolKey(StandardCommands.FormatBold)].InstanceProps.IsFirstInGroup = true;
                    }
                }
                if (!tbFontAttributes.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatItalic))) {
                    tbFontAttributes.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatItalic));
                }
                if (!tbFontAttributes.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatUnderline))) {
                    tbFontAttributes.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatUnderline));
                }

                if (!tbFontAttributes.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatAlignLeft))) {
                    tbFontAttributes.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatAlignLeft));
                    if (tbFontAttributes.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatAlignLeft))) {
                        // Align Left starts the alignment group; Center, Right and Full follow it
                        // unmarked.
                        tbFontAttributes.Tools[this.GetMenuToolKey(StandardCommands.FormatAlignLeft)].InstanceProps.IsFirstInGroup = true;
                    }
                }
                if (!tbFontAttributes.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatAlignCenter))) {
                    tbFontAttributes.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatAlignCenter));
                }
                if (!tbFontAttributes.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatAlignRight))) {
                    tbFontAttributes.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatAlignRight));
                }
                if (!tbFontAttributes.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatAlignFull))) {
                    tbFontAttributes.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatAlignFull));
                }

                if (!tbFontAttributes.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatBullets))) {
                    tbFontAttributes.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatBullets));
                    if (tbFontAttributes.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatBullets))) {
                        // Bullets starts the list group, with Numbering after it unmarked.
                        tbFontAttributes.Tools[this.GetMenuToolKey(StandardCommands.FormatBullets)].InstanceProps.IsFirstInGroup = true;
                    }
                }
                if (!tbFontAttributes.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatNumbering))) {
                    tbFontAttributes.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatNumbering));
                }

                // On the toolbar, the separator comes before Decrease Indent. In the Format menu
                // it comes before Increase Indent.
                if (!tbFontAttributes.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatDecreaseIndent))) {
                    tbFontAttributes.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatDecreaseIndent));
                    if (tbFontAttributes.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatDecreaseIndent))) {
                        tbFontAttributes.Tools[this.GetMenuToolKey(StandardCommands.FormatDecreaseIndent)].InstanceProps.IsFirstInGroup = true;
                    }
                }
                if (!tbFontAttributes.Tools.Exists(this.GetMenuToolKey(StandardCommands.FormatIncreaseIndent))) {
                    // Every step here uses AddTool rather than InsertTool. A tool that goes
                    // missing before a later call is appended at the end of the toolbar instead of
                    // returning to its original slot.
                    tbFontAttributes.Tools.AddTool(this.GetMenuToolKey(StandardCommands.FormatIncreaseIndent));
                }
            }

            #endregion Main Text Editor Toolbar Items
        }
    }
}
