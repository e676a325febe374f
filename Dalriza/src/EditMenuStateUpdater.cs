/*
 * Sets the Enabled state and caption of edit menu items for a given command id. The source is
 * whichever one applies: a TX Text Control, an UndoManager, an IUndoRedoStack or a single
 * IUndoableAction. UpdateEditItemState dispatches on the command id. For the two ids whose
 * branches consult CanUndo and CanRedo, it hands the next action to UpdateItemFromUndoAction,
 * which builds the caption from a decrypted prefix plus the action name. For the other ids it only
 * toggles Enabled, based on the type of the control passed in. FindMatchingAction pulls a record's
 * edit action out of the undo manager, and ResolveCommandContextId walks view and container
 * parents to find a command context id.
 */
using System.Windows.Forms;
using TXTextControl;

	public class EditMenuStateUpdater
	{

	/// <summary>
	/// Returns early when item is null. Each branch either returns or falls through to the end, so
	/// an unhandled command id leaves the item untouched.
	/// </summary>
	public static void UpdateEditItemState(CommandInfo command, IValueControl item, UndoManager undoManager, Control control) {
		if (item == null)
			return;

		long commandId = command.GetCommandId();

		if (commandId == 0x100002710) {
			TXTextControl.TextControl textControl;
			// A TextControl takes priority over the undo manager: its own CanUndo and action name
			// decide the item, and undoManager is not consulted.
			if (control is TXTextControl.TextControl) {
				textControl = (TXTextControl.TextControl) control;
				item.Enabled = textControl.CanUndo;
				item.Text = EditMenuStateUpdater.GetUndoCaption(textControl);
				return;
			}
			string caption = StringDecryptor.Decrypt("ᒏᒾᓗᓍᓘ");
			if (undoManager != null) {
				if (undoManager.CanUndo) {
					EditMenuStateUpdater.UpdateItemFromUndoAction(command, item, undoManager.NextUndoAction);
					return;
				} else {
					item.Enabled = false;
				}
			} else {
				item.Enabled = false;
			}
			// Reaching here means Enabled was already set false. The caption is reset only when it
			// differs, which avoids a redundant Text assignment.
			if (item.Text != caption) {
				item.Text = caption;
				return;
			}
		} else if (commandId == 0x100002711) {
			TXTextControl.TextControl textControl;
			if (control is TXTextControl.TextControl) {
				textControl = (TXTextControl.TextControl) control;
				item.Enabled = textControl.CanRedo;
				item.Text = EditMenuStateUpdater.GetRedoCaption(textControl);
				return;
			}
			string caption = StringDecryptor.Decrypt("ᒏᒻᓎᓍᓘ");
			if (undoManager != null) {
				if (undoManager.CanRedo) {
					EditMenuStateUpdater.UpdateItemFromUndoAction(command, item, undoManager.NextRedoAction);
					return;
				} else {
					item.Enabled = false;
				}
			} else {
				item.Enabled = false;
			}
			if (item.Text != caption) {
				item.Text = caption;
				return;
			}
		} else {
			// A RecordGrid always disables 0x100002715. It enables the other two ids when it has
			// copyable text or any selection.
			if (commandId == 0x100002712 || commandId == 0x100002713 || commandId == 0x100002715) {
				if (control is AutoLinkEditor) {
					AutoLinkEditor editor = (AutoLinkEditor) control;
					item.Enabled = editor.CanCopy;
					return;
				} else if (control is RecordGrid) {
					RecordGrid grid = (RecordGrid) control;
					if (commandId != 0x100002715) {
						if (grid.CanCopySelectableText()) {
							item.Enabled = true;
						} else {
							item.Enabled = grid.HasSelection();
						}
					} else item.Enabled = false;
					return;
				} else if (DialogKeyHelper.IsTextControl(control) && DialogKeyHelper.HasSelectedText(control)) {
					item.Enabled = true;
					return;
				}
				item.Enabled = false;
				return;
			} else if (commandId == 0x100002714) {
				if (control is RecordGrid) {
					// A RecordGrid enables the item when either its own check or the general
					// text-control check succeeds.
					item.Enabled = ((RecordGrid) control).CanPasteText() || DialogKeyHelper.CanPasteText(control);
					return;
				} else item.Enabled = DialogKeyHelper.CanPasteText(control);
				return;
			} else if (commandId == 0x10000271A) {
				item.Enabled = DialogKeyHelper.IsTextControl(control);
				return;
			} else if (commandId == 0x100002716) {
				// Enabled whenever any control is passed, whatever its type.
				item.Enabled = (control != null);
				return;
			}
		}
	}

	/// <summary>
	/// Returns the longer decrypted prefix followed by the action name when the name is not blank,
	/// otherwise the bare caption. GetRedoCaption mirrors this using RedoActionName.
	/// </summary>
	public static string GetUndoCaption(TXTextControl.TextControl textControl) {
		string actionName = textControl.UndoActionName;
		if (!StringUtil.IsBlank(actionName)) {
			return StringDecryptor.Decrypt("ᒏᒾᓗᓍᓘᒉ") + actionName;
		}
		return StringDecryptor.Decrypt("ᒏᒾᓗᓍᓘ");
	}

	public static string GetRedoCaption(TXTextControl.TextControl textControl) {
		string actionName = textControl.RedoActionName;
		if (!StringUtil.IsBlank(actionName)) {
			return StringDecryptor.Decrypt("ᒏᒻᓎᓍᓘᒉ") + actionName;
		}
		return StringDecryptor.Decrypt("ᒏᒻᓎᓍᓘ");
	}


	/// <summary>
	/// Makes the same decision as the undo-manager path of UpdateEditItemState, but reads the
	/// topmost action from an IUndoRedoStack. Ids other than the two handled here are ignored.
	/// </summary>
	public static void UpdateItemFromUndoManager(CommandInfo command, IValueControl item, IUndoRedoStack undoStack)
	{
		if (item == null)
			return;
		long commandId = command.GetCommandId();
		if (commandId == 0x100002710) {
			string caption = StringDecryptor.Decrypt("ᒏᒾᓗᓍᓘ");
			if (undoStack != null) {
				if (undoStack.CanUndo) {
					EditMenuStateUpdater.UpdateItemFromUndoAction(command, item, undoStack.GetTopmostUndoAction());
					return;
				} else {
					item.Enabled = false;
				}
			} else {
				item.Enabled = false;
			}
			if (item.Text != caption) {
				item.Text = caption;
				return;
			}
		} else if (commandId == 0x100002711) {
			string caption = StringDecryptor.Decrypt("ᒏᒻᓎᓍᓘ");
			if (undoStack != null) {
				if (undoStack.CanRedo) {
					EditMenuStateUpdater.UpdateItemFromUndoAction(command, item, undoStack.GetTopmostRedoAction());
					return;
				} else {
					item.Enabled = false;
				}
			} else {
				item.Enabled = false;
			}
			if (item.Text != caption) {
				item.Text = caption;
			}
		}
	}

	public static void UpdateItemFromUndoAction(CommandInfo command, IValueControl item, IUndoableAction action)
	{
		if (item == null)
			return;
		long commandId = command.GetCommandId();
		if (commandId == 0x100002710) {
			string caption = StringDecryptor.Decrypt("ᒏᒾᓗᓍᓘ");
			// A null action, or one that reports it cannot undo, disables the item and keeps the
			// bare caption. Any non-null name, even an empty one, is appended after the prefix.
			if (action == null || !action.CanUndo()) {
				item.Enabled = false;
			} else {
				item.Enabled = true;
				if (action.GetName() != null) {
					caption = StringDecryptor.Decrypt("ᒏᒾᓗᓍᓘᒉ") + action.GetName();
				}
			}
			if (item.Text != caption) {
				item.Text = caption;
				return;
			}
		} else if (commandId == 0x100002711) {
			string caption = StringDecryptor.Decrypt("ᒏᒻᓎᓍᓘ");
			if (action == null || !action.CanRedo()) {
				item.Enabled = false;
			} else {
				item.Enabled = true;
				if (action.GetName() != null) {
					caption = StringDecryptor.Decrypt("ᒏᒻᓎᓍᓘᒉ") + action.GetName();
				}
			}
			if (item.Text != caption) {
				item.Text = caption;
			}
		}
	}

	/// <summary>
	/// Passes the matcher's IsMatchingAction as the predicate to UndoManager.ExtractAction and
	/// returns whatever that call yields.
	/// </summary>
	public static IUndoableAction FindMatchingAction(UndoManager undoManager, DataRecord record)
	{
		EditMenuStateUpdater.ContextActionMatcher matcher = new ContextActionMatcher(record);
		return undoManager.ExtractAction(new UndoManager.UndoActionPredicate(matcher.IsMatchingAction));
	}

	public static long ResolveCommandContextId(object stopAt, IView view, long defaultId)
	{
		// Searches the view chain first, then the container chain starting from the original
		// view's container. Each walk stops at null or on reaching stopAt, which itself is never
		// checked. With a null view, or when no context is found, defaultId is returned.
		if (view != null) {
			IView currentView;
			for (currentView = view; currentView != stopAt && currentView != null;
			     currentView = currentView.ParentView) {
				if (currentView is ICommandContext)
					return ((ICommandContext) currentView).GetCommandContextId();
			}

			IViewContainer container;
			for (container = view.ViewContainer; container != stopAt && container != null;
			     container = container.ParentViewContainer) {
				if (container is ICommandContext)
					return ((ICommandContext) container).GetCommandContextId();
			}

		}
		return defaultId;
	}
	private class ContextActionMatcher {

	 private DataRecord record;

	 public ContextActionMatcher(DataRecord record) {
		 this.record = record;
	 }

	 /// <summary>
	 /// True only when the action matches RecordEditAction and the extracted RecordEditAction
	 /// matches the record given to the constructor.
	 /// </summary>
	 public bool IsMatchingAction(IUndoableAction action) {
		 if (action.Matches(typeof(RecordEditAction))) {
			 IUndoableAction editAction = action.GetAction(typeof(RecordEditAction));
			 if (editAction != null && ((RecordEditAction) editAction).Matches(record))
				 return true;
		 }

		 return false;
	 }

	}

	}
