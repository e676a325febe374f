/*
 * Lets the user pick a command, see its shortcuts in the active keyboard scheme, type a new
 * shortcut, and assign it or remove an existing one. The lists stay empty until LoadCommands runs.
 * Choosing a command refills the shortcut list, and typing a shortcut shows which command already
 * holds it. Every edit goes through EditableScheme, is reactivated by name on ShortcutRouter, and
 * then reloads the shortcut list through OnCommandChanged. UpdateButtons runs after each of these
 * steps to match Assign and Remove to the current selections.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The keyboard customisation dialog (Tools > Customize Keyboard): picks a command of the active
/// keyboard scheme, shows its shortcuts and assigns or removes one typed into a ShortcutTextBox.
/// </summary>
public class ShortcutEditorDialog : Form
{
	private ListBox commandList = new ListBox();
	private ListBox shortcutList = new ListBox();
	private ShortcutTextBox shortcutBox = new ShortcutTextBox();
	private Label usedByLabel = new Label();
	private Button assignButton = new Button();
	private Button removeButton = new Button();
	private Button closeButton = new Button();

	public ShortcutEditorDialog()
	{
		Text = "Customize Keyboard";
		ClientSize = new Size(520, 360);
		FormBorderStyle = FormBorderStyle.FixedDialog;
		MaximizeBox = false;
		MinimizeBox = false;
		StartPosition = FormStartPosition.CenterParent;

		commandList.SetBounds(8, 8, 250, 344);
		// Commands are shown sorted by their display text, not in the order GetCommands returns
		// them.
		commandList.Sorted = true;
		shortcutList.SetBounds(266, 8, 246, 120);
		shortcutBox.SetBounds(266, 136, 246, 22);
		usedByLabel.SetBounds(266, 164, 246, 40);
		assignButton.SetBounds(266, 212, 120, 24);
		assignButton.Text = "Assign";
		removeButton.SetBounds(392, 212, 120, 24);
		removeButton.Text = "Remove";
		closeButton.SetBounds(392, 328, 120, 24);
		closeButton.Text = "Close";
		closeButton.DialogResult = DialogResult.OK;
		AcceptButton = closeButton;

		commandList.SelectedIndexChanged += new EventHandler(this.OnCommandChanged);
		shortcutBox.ShortcutChanged += new EventHandler(this.OnShortcutChanged);
		assignButton.Click += new EventHandler(this.OnAssign);
		removeButton.Click += new EventHandler(this.OnRemove);

		Controls.AddRange(new Control[] { commandList, shortcutList, shortcutBox, usedByLabel, assignButton, removeButton, closeButton });
	}

	/// <summary>
	/// Fills the dialog from the router's commands and active scheme.
	/// </summary>
	public void LoadCommands()
	{
		commandList.Items.Clear();
		foreach (CommandInfo command in ShortcutRouter.Instance.GetCommands())
		{
			commandList.Items.Add(command);
		}
		UpdateButtons();
	}

	private CommandInfo SelectedCommand
	{
		get { return commandList.SelectedItem as CommandInfo; }
	}

	private void OnCommandChanged(object sender, EventArgs e)
	{
		shortcutList.Items.Clear();
		CommandInfo command = SelectedCommand;
		if (command != null)
		{
			ArrayList shortcuts = ShortcutRouter.Instance.ActiveScheme.GetShortcutList(command.GetId());
			if (shortcuts != null)
			{
				foreach (Shortcut2 shortcut in shortcuts)
				{
					shortcutList.Items.Add(shortcut);
				}
			}
		}
		UpdateButtons();
	}

	private void OnShortcutChanged(object sender, EventArgs e)
	{
		usedByLabel.Text = string.Empty;
		Shortcut2 shortcut = shortcutBox.CurrentShortcut;
		if (shortcut != null)
		{
			// Each holder found replaces the label text. An id that FindCommand cannot resolve is
			// shown as its number.
			foreach (long commandId in ShortcutRouter.Instance.ActiveScheme.GetUsedByCommands(shortcut))
			{
				CommandInfo user = ShortcutRouter.Instance.FindCommand(commandId);
				usedByLabel.Text = "Currently used by: " + (user != null ? user.Name : commandId.ToString());
			}
		}
		UpdateButtons();
	}

	private void OnAssign(object sender, EventArgs e)
	{
		CommandInfo command = SelectedCommand;
		Shortcut2 shortcut = shortcutBox.CurrentShortcut;
		if (command != null && shortcut != null)
		{
			// EditableScheme may add a new custom copy, so both the edit and the ActivateScheme
			// call target that copy, never the built-in scheme.
			Dalriza.Command.KeyboardMappingScheme scheme = EditableScheme();
			scheme.AssignShortcut(command.GetId(), shortcut);
			ShortcutRouter.Instance.ActivateScheme(scheme.Name);
			// Clearing the box and re-running OnCommandChanged reloads the list from the edited
			// scheme and re-evaluates both buttons.
			shortcutBox.ClearShortcut();
			OnCommandChanged(this, EventArgs.Empty);
		}
	}

	private void OnRemove(object sender, EventArgs e)
	{
		Shortcut2 shortcut = shortcutList.SelectedItem as Shortcut2;
		if (shortcut != null)
		{
			Dalriza.Command.KeyboardMappingScheme scheme = EditableScheme();
			scheme.RemoveShortcut(shortcut);
			ShortcutRouter.Instance.ActivateScheme(scheme.Name);
			OnCommandChanged(this, EventArgs.Empty);
		}
	}

	/// <summary>
	/// Changes go to a custom scheme: a built-in active scheme is first copied into one.
	/// </summary>
	private Dalriza.Command.KeyboardMappingScheme EditableScheme()
	{
		Dalriza.Command.KeyboardMappingScheme scheme = ShortcutRouter.Instance.ActiveScheme;
		if (!scheme.IsCustom)
		{
			scheme = scheme.Clone();
			// For example, a built-in scheme named "Default" becomes a clone named "Default
			// (Custom)". Once the caller activates it, later edits find IsCustom true and change
			// it in place instead of cloning again.
			scheme.Name = scheme.Name + " (Custom)";
			scheme.IsCustom = true;
			ShortcutRouter.Instance.AddScheme(scheme, true);
		}
		return scheme;
	}

	private void UpdateButtons()
	{
		assignButton.Enabled = SelectedCommand != null && shortcutBox.CurrentShortcut != null;
		// Remove is enabled whenever the list has entries, even with none selected. In that case
		// OnRemove does nothing, because SelectedItem is null.
		removeButton.Enabled = shortcutList.SelectedItem != null || shortcutList.Items.Count > 0;
	}
}
