/*
 * Handles the document-level commands of the main form: Undo and Redo go to the model's undo
 * manager, and the recent-files list comes from the application's list. Each command is met in two
 * phases chosen by the handle code. UpdateUI refreshes the enabled state or the list items, and
 * Execute carries out the action. The method returns true for any command it recognises, in any
 * phase, so routing stops there, and false so that other routers can try.
 */
using System.Windows.Forms;
using Dalriza.Achieve;
using Dalriza.Achieve.Model;
using Dalriza.Command;
using Dalriza.Common;
using Infragistics.Win.UltraWinToolbars;

public partial class AchieveMainForm
{
    /// <summary>
    /// The commands on the document itself: Edit > Undo and Redo step through its undo history,
    /// the menu text naming the action; File > the recent files list shows the application's
    /// recent files and opens the one chosen.
    /// </summary>
    private bool RouteDocumentCommand(CommandInfo info, CommandHandleCode code, object param)
    {
        long id = info.GetId();
        // Undo and Redo share one branch, and the id picks which of the two manager calls runs on
        // Execute.
        if (id == (long)Commands.EditUndo || id == (long)Commands.EditRedo)
        {
            UndoManager undo = model.UndoManager;
            // On Execute, the views are refreshed at database level only when Undo or Redo returns
            // a non-null result, so a call with nothing to step through leaves the views alone.
            if (code == CommandHandleCode.UpdateUI)
                EditMenuStateUpdater.UpdateEditItemState(info, param as IValueControl, undo, null);
            else if (code == CommandHandleCode.Execute && (id == (long)Commands.EditUndo ? undo.Undo() : undo.Redo()) != null)
                model.UpdateDocumentViews(null, DocumentChangeLevel.Database);
            // True is returned even when the code is neither UpdateUI nor Execute, so no other
            // router ever sees these two commands.
            return true;
        }
        if (id == (long)Commands.FileRecentFileList)
        {
            // The recent list is read from the application object on every call, so the menu shows
            // entries added since the last update.
            MRUItemList recent = AchieveApplication.GetApplication().RecentFiles;
            ToolClickEventArgs click = param as ToolClickEventArgs;
            if (code == CommandHandleCode.UpdateUI)
            {
                // The list tool is found by the command's enum name. It is cleared and refilled on
                // every UpdateUI, so it never keeps stale or duplicate items. Each item shows the
                // entry's Value and keeps its Key, which Execute hands to OpenDocument. The tool
                // is disabled when the list is empty.
                ListTool list = (ListTool)toolbarsManager2.Tools[Commands.FileRecentFileList.ToString()];
                list.ListToolItems.Clear();
                foreach (MRUListItem item in recent.Items)
                    list.ListToolItems.Add(new ListToolItem(item.Value, item.Key));
                ((IValueControl)param).Enabled = recent.Count > 0;
            }
            else if (code == CommandHandleCode.Execute && click != null && click.ListToolItem != null
                && !application.OpenDocument(click.ListToolItem.Key, null, null))
            {
                // Shown only when OpenDocument returns false; a click that carries no list item
                // does nothing.
                AppInfo.ShowMessage(click.ListToolItem.Key + " could not be opened.", Application.ProductName);
            }
            return true;
        }
        // Any other command id is left unhandled.
        return false;
    }
}
