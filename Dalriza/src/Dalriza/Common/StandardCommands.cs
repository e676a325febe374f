/*
 * Gives every standard command a long id built from a shared 0x100000000 base, plus a category
 * offset in steps of 10000, plus an index within the category. Because the base is 2^32, every id
 * is above Int32.MaxValue, which is why the enum needs long. An unchecked cast to int keeps only
 * the offset, so FileSave becomes 3.
 */
using System;

namespace Dalriza.Common
{
	/// <summary>
	/// StandardCommands that Dalriza recognizes and understands.
	/// 
	/// For example, 
	///		(long)StandardCommands.EditPaste == (0x100000000L + 10000 + 4), where 0x100000000 denotes the
	///		64-bit prefix added to an Enum's range.
	/// </summary>
	public enum StandardCommands: long
	{
		/// <summary>
		/// File commands use offset 0, so FileExit is 4294967296 + 8 = 4294967304.
		/// </summary>
		FileNew =				0x100000000L + 0,
		FileOpen =				0x100000000L + 1,
		FileClose =				0x100000000L + 2,
		FileSave =				0x100000000L + 3,
		FileSaveAs =			0x100000000L + 4,
		FilePageSetup =			0x100000000L + 5,
		FilePrintPreview =		0x100000000L + 6,
		FilePrint =				0x100000000L + 7,
		FileExit =				0x100000000L + 8,

		/// <summary>
		/// Edit commands start at 10000, so EditSelectAll is 4294967296 + 10010 = 4294977306.
		/// </summary>
		EditUndo =				0x100000000L + 10000 + 0,
		EditRedo =				0x100000000L + 10000 + 1,
		EditCut =				0x100000000L + 10000 + 2,
		EditCopy =				0x100000000L + 10000 + 3,
		EditPaste =				0x100000000L + 10000 + 4,
		EditClear =				0x100000000L + 10000 + 5,
		EditDelete =			0x100000000L + 10000 + 6,
		EditFindInItem =		0x100000000L + 10000 + 7,
		EditFindNext =			0x100000000L + 10000 + 8,
		EditFillDown =			0x100000000L + 10000 + 9,
		EditSelectAll =			0x100000000L + 10000 + 10,
		/// <summary>
		/// View commands have their own block at 20000, even though no blank line separates them
		/// from the Edit group.
		/// </summary>
		ViewNavigateBackward =	0x100000000L + 20000 + 0,
		ViewNavigateForward =	0x100000000L + 20000 + 1,

		/// <summary>
		/// Format block at 30000; each index has to stay below 10000 or it would collide with the
		/// next block's ids.
		/// </summary>
		FormatFont =				0x100000000L + 30000 + 0,
		FormatParagraph =			0x100000000L + 30000 + 1,
		FormatBold =				0x100000000L + 30000 + 2,
		FormatUnderline =			0x100000000L + 30000 + 3,
		FormatItalic =				0x100000000L + 30000 + 4,
		FormatStrikethrough =		0x100000000L + 30000 + 5,
		FormatAlignLeft =			0x100000000L + 30000 + 6,
		FormatAlignCenter =			0x100000000L + 30000 + 7,
		FormatAlignRight =			0x100000000L + 30000 + 8,
		FormatAlignFull =			0x100000000L + 30000 + 9,
		FormatBullets =				0x100000000L + 30000 + 10,
		FormatNumbering =			0x100000000L + 30000 + 11,
		FormatColorSelector =		0x100000000L + 30000 + 12,
		FormatIncreaseIndent =		0x100000000L + 30000 + 13,
		/// <summary>
		/// Values are explicit, so declaration order carries no meaning: FormatFontSelector (15)
		/// and FormatFontSizeEditor (16) precede FormatBulletsAndNumbering (14), and Enum.GetValues
		/// returns them sorted by value.
		/// </summary>
		FormatFontSelector =		0x100000000L + 30000 + 15,
		FormatFontSizeEditor =		0x100000000L + 30000 + 16,
		FormatBulletsAndNumbering =	0x100000000L + 30000 + 14,
		/// <summary>
		/// FormatDecreaseIndent takes index 30, which leaves 17 through 29 free in this block.
		/// </summary>
		FormatDecreaseIndent =		0x100000000L + 30000 + 30,

		/// <summary>
		/// IF commands occupy block 40000.
		/// </summary>
		IFCommit =				0x100000000L + 40000 + 0,
		IFCommitAndClose =		0x100000000L + 40000 + 1,
		IFClose =				0x100000000L + 40000 + 2,
		IFRecordInsertRow =		0x100000000L + 40000 + 3,
		IFOpenSelectedItems =	0x100000000L + 40000 + 4,

		HelpHelp =				0x100000000L + 50000 + 0,
		HelpContents =			0x100000000L + 50000 + 1,
		HelpIndex =				0x100000000L + 50000 + 2,
		HelpSearch =			0x100000000L + 50000 + 3,
		HelpAbout =				0x100000000L + 50000 + 4,
		HelpGomo =				0x100000000L + 50000 + 5,

		/// <summary>
		/// Window commands occupy block 60000.
		/// </summary>
		WindowNewApplicationWindow =	0x100000000L + 60000 + 0,
		WindowNewWindow =				0x100000000L + 60000 + 1,
		WindowMDIWindowList =			0x100000000L + 60000 + 2,

		/// <summary>
		/// Tools is declared before ReportViewer and Actions but uses block 90000, the highest
		/// offset, so ToolsCustomizeKeyboard is 4294967296 + 90002.
		/// </summary>
		ToolsOptions =					0x100000000L + 90000 + 0,
		ToolsCustomize =				0x100000000L + 90000 + 1,
		ToolsCustomizeKeyboard =		0x100000000L + 90000 + 2,

		ReportViewerFileSave =			0x100000000L + 70000 + 0,
		ReportViewerFilePrint =			0x100000000L + 70000 + 1,
		ReportViewerFileClose =			0x100000000L + 70000 + 2,

		/// <summary>
		/// The Actions block at 80000 starts at index 1; no member uses 80000 itself.
		/// </summary>
		ActionsOutdent =				0x100000000L + 80000 + 1,
		ActionsInsertBefore =			0x100000000L + 80000 + 2,
		ActionsInsertAsChild =			0x100000000L + 80000 + 3,
		ActionsInsertTopLevel =			0x100000000L + 80000 + 4,
		ActionsExpandAllGroups =		0x100000000L + 80000 + 5,
		ActionsCollapseAllGroups =		0x100000000L + 80000 + 6, 
		ActionsExpandAllChildren =		0x100000000L + 80000 + 7,      
		ActionsCollapse =				0x100000000L + 80000 + 8,
		ActionsRemovePriorityGaps =		0x100000000L + 80000 + 9,

		/// <summary>
		/// Expand-to-level commands run from index 11 for level 1 to 19 for level 9, so level n
		/// sits at 80010 + n above the base.
		/// </summary>
		ActionsExpandAll =				0x100000000L + 80000 + 10,
		ActionsExpandToLevel1 =			0x100000000L + 80000 + 11,
		ActionsExpandToLevel2 =			0x100000000L + 80000 + 12,
		ActionsExpandToLevel3 =			0x100000000L + 80000 + 13,
		ActionsExpandToLevel4 =			0x100000000L + 80000 + 14,
		ActionsExpandToLevel5 =			0x100000000L + 80000 + 15,
		ActionsExpandToLevel6 =			0x100000000L + 80000 + 16,
		ActionsExpandToLevel7 =			0x100000000L + 80000 + 17,
		ActionsExpandToLevel8 =			0x100000000L + 80000 + 18,
		ActionsExpandToLevel9 =			0x100000000L + 80000 + 19,

		ActionsInsertAfter =			0x100000000L + 80000 + 20,
		ActionsReprioritizeUnique =		0x100000000L + 80000 + 21,

		ActionsRecordPickup =			0x100000000L + 80000 + 22,
		ActionsRecordDropAsChild =		0x100000000L + 80000 + 23,
		ActionsRecordDropAtSameLevel =	0x100000000L + 80000 + 24,
		ActionsRecordDropCopyAsChild =	0x100000000L + 80000 + 25,
		ActionsRecordDropCopyAtSameLevel =	0x100000000L + 80000 + 26,
		ActionsIndent =					0x100000000L + 80000 + 27,
		ActionsMoveUp =					0x100000000L + 80000 + 28,
		ActionsMoveDown =				0x100000000L + 80000 + 29,
		/// <summary>
		/// A new Actions member needs an index not yet taken in this block and below 10000.
		/// </summary>
		ActionsExpand =					0x100000000L + 80000 + 30,
	}
}
