using System;
using System.Windows.Forms;

/// <summary>
/// Dialog-key handling shared by the dialogs, and the edit checks the Edit menu asks of the focused
/// text control.
/// </summary>
public partial class DialogKeyHelper
{
	private DialogKeyHelper()
	{
	}

	/// <summary>
	/// Enter and Escape close an open drop-down of the focused combo box instead of pressing the
	/// dialog's OK or Cancel button. True when the key was used here.
	/// </summary>
	public static bool ProcessDialogKey(Form form, Keys keyData)
	{
		Keys key = keyData & Keys.KeyCode;
		if ((keyData & Keys.Modifiers) != Keys.None || (key != Keys.Enter && key != Keys.Escape))
		{
			return false;
		}
		ComboBox combo = FocusedControl(form) as ComboBox;
		if (combo != null && combo.DroppedDown)
		{
			combo.DroppedDown = false;
			return true;
		}
		return false;
	}

	public static bool HandleDialogKey(Form form, Keys keyData)
	{
		return ProcessDialogKey(form, keyData);
	}

	/// <summary>
	/// As ProcessDialogKey; and Enter outside a control that takes Enter itself presses the form's
	/// default button.
	/// </summary>
	public static bool ProcessDefaultButtonKey(Form form, Keys keyData)
	{
		if (ProcessDialogKey(form, keyData))
		{
			return true;
		}
		if (keyData != Keys.Enter || form.AcceptButton == null)
		{
			return false;
		}
		TextBoxBase text = FocusedControl(form) as TextBoxBase;
		if (text != null && text.Multiline)
		{
			return false;
		}
		form.AcceptButton.PerformClick();
		return true;
	}

	/// <summary>
	/// Lets the control keep Enter and Escape while its drop-down is open, so they do not reach the
	/// dialog.
	/// </summary>
	public static void Attach(AutoCompleteCombo combo)
	{
		combo.PreviewKeyDown += new PreviewKeyDownEventHandler(OnComboPreviewKeyDown);
	}

	private static void OnComboPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
	{
		AutoCompleteCombo combo = (AutoCompleteCombo)sender;
		if (combo.EditorWithCombo.IsDroppedDown && (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape))
		{
			e.IsInputKey = true;
		}
	}

	/// <summary>
	/// True when the control is a text control (Select All and the clipboard commands apply).
	/// </summary>
	public static bool IsTextControl(Control control)
	{
		return control is TextBoxBase || (control is ComboBox && ((ComboBox)control).DropDownStyle != ComboBoxStyle.DropDownList);
	}

	/// <summary>
	/// True when the text control has selected text (Cut, Copy and Clear apply).
	/// </summary>
	public static bool HasSelectedText(Control control)
	{
		if (control is TextBoxBase)
		{
			return ((TextBoxBase)control).SelectionLength > 0;
		}
		if (control is ComboBox)
		{
			return ((ComboBox)control).SelectionLength > 0;
		}
		return false;
	}

	/// <summary>
	/// True when the control is an editable text control and the clipboard holds text (Paste applies).
	/// </summary>
	public static bool CanPasteText(Control control)
	{
		if (!IsTextControl(control) || (control is TextBoxBase && ((TextBoxBase)control).ReadOnly))
		{
			return false;
		}
		try
		{
			return Clipboard.ContainsText();
		}
		catch (System.Runtime.InteropServices.ExternalException)
		{
			return false;
		}
	}

	private static Control FocusedControl(ContainerControl container)
	{
		Control control = container.ActiveControl;
		while (control is ContainerControl && ((ContainerControl)control).ActiveControl != null)
		{
			control = ((ContainerControl)control).ActiveControl;
		}
		return control;
	}
}
