/*
 * Keeps two stacks of IUndoableAction: RecordAction pushes onto the undo stack and empties the
 * redo stack, Undo moves entries to the redo stack, and Redo moves them back. An action that
 * reports it cannot be undone or redone clears the stack it would have joined. A tracking mark
 * stores an undo-stack depth taken by BeginTracking, and IsUnchanged is true while the depth
 * equals it. Operations that make that depth unreachable end tracking or shift the mark.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public sealed class UndoManager {
    /// <summary>
    /// Predicate for ExtractAction; returning true picks the entry passed in.
    /// </summary>
    public delegate bool UndoActionPredicate(IUndoableAction action);
    /// <summary>
    /// The top of each stack is its most recent entry, and enumerating a Stack visits the top
    /// first.
    /// </summary>
    private Stack undoStack = new Stack();
    private Stack redoStack = new Stack();
    /// <summary>
    /// tracking and trackedCount form the unchanged mark; EndTracking resets the count to 0 and
    /// IsUnchanged then stays false.
    /// </summary>
    private bool tracking;
    private int trackedCount;

    public UndoManager() {
        // Tracking starts at depth 0, so a new manager reports IsUnchanged until something is
        // recorded.
        this.BeginTracking();
    }

    public void ClearAll() {
        this.ClearUndo();
        this.ClearRedo();
    }
    public void ClearUndo() {
        // Tracking ends even when the mark was 0, so IsUnchanged is false until BeginTracking runs
        // again.
        this.EndTracking();
        undoStack.Clear();
    }
    public void ClearRedo() {
        // A mark above the current depth lies in the redo history, which is about to be cleared.
        // For example, 3 undo entries with a mark of 4 end tracking, while a mark of 2 is kept.
        if (this.tracking && (this.trackedCount > this.undoStack.Count)) {
            this.EndTracking();
        }
        redoStack.Clear();
    }

    public void RecordAction(IUndoableAction action) {
        // Every existing undo entry takes the new action's level, so the stack shares one level
        // after recording.
        long lActLevel = action.ActionLevel;
        if (action.CanUndo()) {
            foreach (IUndoableAction existing in this.undoStack) {
                existing.ActionLevel = lActLevel;
            }
            // An old top that can no longer be undone makes the whole undo stack unreachable, so
            // it is cleared before the push.
            if ((this.undoStack.Count > 0) && (!this.CanUndo)) {
                this.ClearUndo();
            }
            // The mark pointed into redo history that is cleared below, so the unchanged state can
            // no longer be reached.
            if ((this.tracking && (this.trackedCount > this.undoStack.Count))){
                this.EndTracking();
            }
            this.undoStack.Push(action);
        } else {
            // An action that cannot be undone is not pushed; it cuts off the undo history and ends
            // tracking.
            this.ClearUndo();
        }
        this.ClearRedo();
    }

    /// <summary>
    /// Pops and undoes the top entry, moving it to the redo stack when it can be redone. The loop
    /// repeats while action.Undo() returns true, so such an action carries the next entry along
    /// with it. Returns the last entry popped, or null when the stack was empty or the last entry
    /// could not be undone.
    /// </summary>
    public IUndoableAction Undo() {
        IUndoableAction action = null;
        bool flag = false;
        do {
            flag = false;
            if (this.undoStack.Count > 0) {
                action = (IUndoableAction)this.undoStack.Pop();
                if (action.CanUndo()) {
                    flag = action.Undo();
                    if (action.CanRedo()) {
                        // Redo entries take this action's level, just as RecordAction does for the
                        // undo stack.
                        long level = action.ActionLevel;
                        foreach (IUndoableAction redoAction in this.redoStack) {
                            redoAction.ActionLevel = level;
                        }
                        // A redo top that cannot be redone would block everything pushed above it,
                        // so the redo stack is cleared first.
                        if ((this.redoStack.Count > 0) && (!this.CanRedo)) {
                            this.ClearRedo();
                        }
                        this.redoStack.Push(action);
                    } else {
                        // Redo pops this entry first, so if it cannot be redone nothing beneath it
                        // is reachable either.
                        this.ClearRedo();
                    }
                } else {
                    action = null;
                    // An undo top that cannot be undone blocks the rest of the stack, so all of it
                    // is cleared.
                    this.ClearUndo();
                }
            }
        } while (flag);
        return action;
    }

    /// <summary>
    /// Mirror of Undo that moves entries from the redo stack back to the undo stack while
    /// action.Redo() returns true. It does not update levels. An entry that cannot be redone clears
    /// the redo stack and is still returned.
    /// </summary>
    public IUndoableAction Redo() {
        IUndoableAction action = null;
        bool flag = false;
        do {
            flag = false;
            if (this.redoStack.Count > 0) {
                action = (IUndoableAction)this.redoStack.Pop();
                if (action.CanRedo()) {
                    flag = action.Redo();
                    if (action.CanUndo()) {
                        if (this.undoStack.Count > 0 && !this.CanUndo) {
                            this.ClearUndo();
                        }
                        this.undoStack.Push(action);
                    } else {
                        this.ClearUndo();
                    }
                } else {
                    this.ClearRedo();
                }
            }
        } while (flag);
        return action;
    }

    /// <summary>
    /// Sets one level on every entry of both stacks.
    /// </summary>
    public void SetActionLevel(long lActLevel) {
        foreach (IUndoableAction undoAction in this.undoStack) {
            undoAction.ActionLevel = lActLevel;
        }
        foreach (IUndoableAction redoAction in this.redoStack) {
            redoAction.ActionLevel = lActLevel;
        }
    }
    /// <summary>
    /// Scans from the top for the first entry the predicate accepts, parks the rejected ones and
    /// pushes them back in order, then removes the match through RemoveAction. For example, with A,
    /// B, C (C on top) and a predicate accepting A and B, it returns B and leaves A, C. Returns
    /// null on an empty stack or when nothing matches.
    /// </summary>
    public IUndoableAction ExtractAction(UndoActionPredicate predicate) {
        int count = this.undoStack.Count;
        if (count > 0) {
            IUndoableAction action = null;
            Stack stackOfDoneActions = new Stack();
            while (this.undoStack.Count > 0) {
                IUndoableAction stackTopAction = (IUndoableAction)this.undoStack.Peek();
                if (predicate(stackTopAction)) {
                    action = stackTopAction;
                    break;
                }
                stackOfDoneActions.Push(this.undoStack.Pop());
            }
            while (stackOfDoneActions.Count > 0) {
                this.undoStack.Push(stackOfDoneActions.Pop());
            }
            if (action != null) {
                this.RemoveAction(action);
            }
            return action;
        }
        return null;
    }

    /// <summary>
    /// Does nothing unless the action is on the undo stack. Otherwise it pops entries down to and
    /// including the action, then pushes back all of them except the action, so the others keep
    /// their order.
    /// </summary>
    public void RemoveAction(IUndoableAction action) {
        if (this.undoStack.Contains(action)) {
            Stack poppedActions = new Stack();
            object popped = null;
            while (popped != action) {
                popped = this.undoStack.Pop();
                poppedActions.Push(popped);
            }
            // While popped, the depth equals the number of entries below the removed one, and a
            // mark above that depth drops by one. For example, with 5 entries and mark 5, removing
            // the third from the bottom gives depth 2 and mark 4. After two entries return the
            // depth is 4, so IsUnchanged still holds.
            if (this.tracking && (this.trackedCount > this.undoStack.Count)) {
                this.trackedCount--;
            }
            if (poppedActions.Count > 0) {
                // The last entry pushed onto poppedActions is the action itself, so this pop drops
                // it.
                IUndoableAction removed = (IUndoableAction)poppedActions.Pop();
            }
            while (poppedActions.Count > 0) {
                this.undoStack.Push(poppedActions.Pop());
            }
        }
    }

    /// <summary>
    /// Replaces the top num undo entries with one CompositeAction called name, whose level is the
    /// highest among its members. Nothing happens when num is 1 or less.
    /// </summary>
    public void GroupLastActions(int num, string name) {
        long maxLevel = long.MinValue;
        if (num > 1) {
            // A mark at or above the top moves down by num - 1 because num entries become one. For
            // example, 5 entries with mark 5 and num 3 give mark 3, matching the new depth of 3.
            if (this.tracking && (this.trackedCount >= this.undoStack.Count)) {
                this.trackedCount -= num - 1;
            } else if (this.tracking && (this.trackedCount > (this.undoStack.Count - num))) {
                this.EndTracking();
            }
            CompositeAction group = new CompositeAction(name);
            // Entries are handed to InsertAtHead newest first. With fewer than num entries all are
            // grouped; on an empty stack an empty group with level long.MinValue is pushed.
            while ((num > 0) && (this.undoStack.Count > 0)) {
                IUndoableAction undoAction = (IUndoableAction)this.undoStack.Pop();
                group.InsertAtHead(undoAction);
                maxLevel = System.Math.Max(maxLevel, undoAction.ActionLevel);

                num--;
            }
            group.ActionLevel = maxLevel;
            this.undoStack.Push(group);
        }
    }
    /// <summary>
    /// Marks the current undo depth as the unchanged state.
    /// </summary>
    public void BeginTracking() {
        this.tracking = true;
        this.trackedCount = this.undoStack.Count;
    }

    public void EndTracking() {
        this.tracking = false;
        this.trackedCount = 0;
    }



    /// <summary>
    /// Only the top entry is checked; entries beneath it are not consulted.
    /// </summary>
    public bool CanUndo {
        get {
            if (this.undoStack.Count > 0) {
                IUndoableAction top = (IUndoableAction)this.undoStack.Peek();
                if (top.CanUndo()) {
                    return true;
                }
                return false;
            }
            return false;
        }
    }

    public bool CanRedo {
        get {
            if (this.redoStack.Count > 0) {
                IUndoableAction top = (IUndoableAction)this.redoStack.Peek();
                if (top.CanRedo()) {
                    return true;
                }
                return false;
            }
            return false;
        }
    }

    /// <summary>
    /// Returns null when the top exists but cannot be undone, not only when the stack is empty.
    /// </summary>
    public IUndoableAction NextUndoAction {
        get {
            if (this.CanUndo) {
                return this.undoStack.Peek() as IUndoableAction;
            }
            return null;
        }
    }

    public IUndoableAction NextRedoAction {
        get {
            if (this.CanRedo) {
                return this.redoStack.Peek() as IUndoableAction;
            }
            return null;
        }
    }

    /// <summary>
    /// Returns the live undo stack itself, enumerated newest first, so later changes show through
    /// it.
    /// </summary>
    public ICollection UndoActions {
        get {
            return this.undoStack;
        }
    }

    /// <summary>
    /// For example, BeginTracking at depth 2 and recording one action gives false; undoing it
    /// returns the depth to 2 and gives true again.
    /// </summary>
    public bool IsUnchanged {
        get {
            if (this.tracking && (this.undoStack.Count == this.trackedCount)) {
                return true;
            }
            return false;
        }
    }

}
