/*
 * Contract for an executable action that can report and perform undo and redo. UndoManager stacks
 * these and rewrites their ActionLevel.
 */
using System;

public interface IUndoableAction {
    void Execute();
    bool CanUndo();
    bool Undo();
    bool CanRedo();
    bool Redo();

    string GetName();

    long ActionLevel { get; set; }
    object Tag { get; set; }

    bool Matches(Type actionType);
    IUndoableAction GetAction(Type actionType);
}
