/*
 * Exercises command routing without a main window. A CommandRouter built over a form type sends
 * command ids to methods marked [Command] and UI-state requests to methods marked [Notify]. A
 * keyboard scheme maps shortcuts to command ids, which a hotkey registry then matches against
 * pressed keys, and a chord needs both of its keys. A document form routes Edit Undo and Redo to
 * its own undo history. Every test builds its objects fresh, so no state carries between them.
 */
using System.Collections;
using System.Windows.Forms;
using Dalriza.Command;
using Dalriza.Common;
using Xunit;

namespace Achieve.Tests
{
    public class CommandRoutingTests
    {
        /// <summary>
        /// Minimal routing target: both attributes tie their methods to the FileSave id, Saves
        /// counts Execute calls, and SaveEnabled decides what an UpdateUI request reports.
        /// </summary>
        private class SaveForm
        {
            public int Saves;
            public bool SaveEnabled = true;

            [Command((long)StandardCommands.FileSave)]
            protected void FileSave(CommandInfo command)
            {
                Saves++;
            }

            [Notify((long)StandardCommands.FileSave)]
            protected void UpdateFileSave(ActionEventArgs e)
            {
                e.State.Enabled = SaveEnabled;
            }
        }

        // A command id reaches the [Command] handler of the form through the router, and the
        // UpdateUI request reaches its [Notify] handler.
        [Fact]
        public void CommandIdReachesItsHandlerThroughTheRouter()
        {
            SaveForm form = new SaveForm();
            CommandRouter router = new CommandRouter(typeof(SaveForm), null, null);
            CommandInfo save = new CommandInfo("FileSave", (long)StandardCommands.FileSave, "Save the file");

            // Execute reaches the [Command] method once, so Saves goes from 0 to 1; the true
            // result means a handler was found.
            Assert.True(router.RouteCommand(form, null, null, save, CommandHandleCode.Execute, null));
            Assert.Equal(1, form.Saves);

            form.SaveEnabled = false;
            CommandUiState state = new CommandUiState();
            // UpdateUI goes to the [Notify] method instead; the state object passed last is what
            // the handler sets through e.State, so SaveEnabled false reads back as IsEnabled
            // false.
            Assert.True(router.RouteCommand(form, null, null, save, CommandHandleCode.UpdateUI, state));
            Assert.False(state.IsEnabled);

            CommandInfo other = new CommandInfo("FileOpen", (long)StandardCommands.FileOpen);
            // SaveForm has no method for FileOpen, so the router reports the command as unhandled.
            Assert.False(router.RouteCommand(form, null, null, other, CommandHandleCode.Execute, null));
        }

        // A shortcut of the keyboard scheme, registered as the shortcut router does, finds
        // its command from the key pressed, and the command reaches its handler.
        [Fact]
        public void ShortcutReachesItsCommandThroughTheKeyboardScheme()
        {
            KeyboardMappingScheme scheme = new KeyboardMappingScheme("Default");
            long saveId = (long)StandardCommands.FileSave;
            scheme.AssignShortcut(saveId, new Shortcut2(Keys.Control | Keys.S));
            Assert.Equal(saveId, scheme.GetCommandId(new Shortcut2(Keys.Control | Keys.S)));

            CommandInfo save = new CommandInfo("FileSave", saveId, "Save the file");
            HotkeyRegistry registry = new HotkeyRegistry();
            // Each shortcut the scheme holds for the id goes onto the command and into the
            // registry; GetAction later resolves the registered pairing back to the command.
            foreach (Shortcut2 shortcut in scheme.GetShortcutList(saveId))
            {
                save.AddShortcut(shortcut);
                registry.Register(save, shortcut);
            }
            Assert.True(save.HasShortcut());
            Assert.Equal(new Shortcut2(Keys.Control | Keys.S), save.GetShortcutFor(null));

            // Match takes the key code and the modifiers separately; Ctrl+S yields exactly one
            // registered shortcut.
            ArrayList matches = registry.Match((int)Keys.S, Keys.Control, null);
            Assert.Single(matches);
            CommandInfo found = registry.GetAction((Shortcut2)matches[0]);
            Assert.Same(save, found);

            SaveForm form = new SaveForm();
            CommandRouter router = new CommandRouter(typeof(SaveForm), null, null);
            router.RouteCommand(form, null, null, found, CommandHandleCode.Execute, matches[0]);
            Assert.Equal(1, form.Saves);

            // With Alt instead of Control nothing matches, and Match gives null rather than an
            // empty list.
            Assert.Null(registry.Match((int)Keys.S, Keys.Alt, null));
        }

        // A chord's first key only starts it; the second key completes it.
        [Fact]
        public void ChordShortcutNeedsItsSecondKey()
        {
            KeyboardMappingScheme scheme = new KeyboardMappingScheme("Default");
            Shortcut2 chord = new Shortcut2(Keys.Control | Keys.K, Keys.Control | Keys.C);
            scheme.AssignShortcut(42L, chord);

            Assert.True(chord.IsChord());
            // Only the second stroke Ctrl+C completes the chord started by Ctrl+K; Ctrl+D does
            // not.
            Assert.True(chord.CompletesChord((int)Keys.C, Keys.Control));
            Assert.False(chord.CompletesChord((int)Keys.D, Keys.Control));
            Assert.True(scheme.HasShortcut(new Shortcut2(Keys.Control | Keys.K, Keys.Control | Keys.C)));
            // The scheme knows the whole two-key chord, so its first key alone is not a shortcut.
            Assert.False(scheme.HasShortcut(new Shortcut2(Keys.Control | Keys.K)));
        }

        /// <summary>
        /// Undo step whose only state is Undone: CanUndo and CanRedo follow it, so after Undo only
        /// redo is possible and after Redo only undo.
        /// </summary>
        private class NamedAction : UndoAction
        {
            public bool Undone;
            public NamedAction() : base("Rename") { }
            public override bool CanUndo() { return !Undone; }
            public override bool CanRedo() { return Undone; }
            public override bool Undo() { Undone = true; return false; }
            public override bool Redo() { Undone = false; return false; }
        }

        // The information form's Edit > Undo and Redo ids reach the form's own handlers
        // through its router, and the Undo item's state follows the form's undo history.
        [Fact]
        public void EditUndoReachesTheFormsHandler()
        {
            using (BaseDocumentForm form = new BaseDocumentForm())
            {
                NamedAction action = new NamedAction();
                form.AddAction(action);
                CommandInfo undo = new CommandInfo("EditUndo", (long)StandardCommands.EditUndo);
                CommandInfo redo = new CommandInfo("EditRedo", (long)StandardCommands.EditRedo);

                CommandUiState state = new CommandUiState();
                Assert.True(form.RouteCommand(undo, CommandHandleCode.UpdateUI, state));
                Assert.True(state.IsEnabled);
                // The Undo item's text ends with the name given to the base constructor, so the
                // menu shows which action would be undone.
                Assert.EndsWith("Rename", state.Text);

                Assert.True(form.RouteCommand(undo, CommandHandleCode.Execute, null));
                Assert.True(action.Undone);
                Assert.True(form.RouteCommand(redo, CommandHandleCode.Execute, null));
                Assert.False(action.Undone);
            }
        }
    }
}
