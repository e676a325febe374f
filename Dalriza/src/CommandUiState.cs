using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

/// <summary>
/// The state a command's UpdateUI handlers set: enabled, checked, text and value. On its own it only
/// collects the answer; the tool states below carry it over to a toolbar tool in ApplyChanges.
/// </summary>
public class CommandUiState : IValueControl
{
	private bool mEnabled = true;
	private bool mChecked;
	private string mText;
	private object mValue;
	private int mSelectedIndex = -1;
	private bool mValueSet;

	public CommandUiState()
	{
	}

	public virtual bool Enabled
	{
		get { return mEnabled; }
		set { mEnabled = value; }
	}

	public bool IsEnabled
	{
		get { return Enabled; }
	}

	public virtual bool Checked
	{
		get { return mChecked; }
		set { mChecked = value; }
	}

	public virtual string Text
	{
		get { return mText; }
		set { mText = value; }
	}

	public object Value
	{
		get { return mValue; }
	}

	protected bool IsValueSet
	{
		get { return mValueSet; }
	}

	protected int SelectedIndex
	{
		get { return mSelectedIndex; }
	}

	public virtual void SelectIndex(int index)
	{
		mSelectedIndex = index;
	}

	public virtual bool SelectValue(object newValue)
	{
		SetValue(newValue);
		return true;
	}

	public virtual void SetValue(object newValue)
	{
		mValue = newValue;
		mValueSet = true;
	}

	/// <summary>
	/// Carries the state over to the tool it stands for.
	/// </summary>
	public virtual void ApplyChanges()
	{
	}
}

/// <summary>
/// The state of a toolbar or menu tool; starts from the tool's current state.
/// </summary>
public class ToolStateBase : CommandUiState
{
	private ToolBase mTool;

	public ToolStateBase(ToolBase tool)
	{
		mTool = tool;
		base.Enabled = tool.SharedProps.Enabled;
		if (tool is StateButtonTool)
		{
			base.Checked = ((StateButtonTool)tool).Checked;
		}
	}

	public ToolBase Tool
	{
		get { return mTool; }
	}

	public override void ApplyChanges()
	{
		if (mTool.SharedProps.Enabled != Enabled)
		{
			mTool.SharedProps.Enabled = Enabled;
		}
		if (mTool is StateButtonTool && ((StateButtonTool)mTool).Checked != Checked)
		{
			((StateButtonTool)mTool).Checked = Checked;
		}
		if (Text != null && !(mTool is ComboBoxTool) && !(mTool is TextBoxTool) && mTool.SharedProps.Caption != Text)
		{
			mTool.SharedProps.Caption = Text;
		}
	}
}

/// <summary>
/// The state of a combo box tool: its text, and the item chosen by index or by value.
/// </summary>
public class ComboBoxToolState : ToolStateBase
{
	public ComboBoxToolState(ToolBase tool) : base(tool)
	{
	}

	public override bool SelectValue(object newValue)
	{
		ComboBoxTool combo = (ComboBoxTool)Tool;
		foreach (ValueListItem item in combo.ValueList.ValueListItems)
		{
			if (object.Equals(item.DataValue, newValue))
			{
				SetValue(newValue);
				return true;
			}
		}
		return false;
	}

	public override void ApplyChanges()
	{
		base.ApplyChanges();
		ComboBoxTool combo = (ComboBoxTool)Tool;
		if (SelectedIndex >= 0 && SelectedIndex < combo.ValueList.ValueListItems.Count)
		{
			ValueListItem item = combo.ValueList.ValueListItems[SelectedIndex];
			if (combo.SelectedItem != item)
			{
				combo.SelectedItem = item;
				combo.Text = item.DisplayText;
			}
		}
		else if (IsValueSet)
		{
			foreach (ValueListItem item in combo.ValueList.ValueListItems)
			{
				if (object.Equals(item.DataValue, Value))
				{
					if (combo.SelectedItem != item)
					{
						combo.SelectedItem = item;
						combo.Text = item.DisplayText;
					}
					break;
				}
			}
		}
		if (Text != null && combo.Text != Text)
		{
			combo.Text = Text;
		}
	}
}

/// <summary>
/// The state of a text box tool: its text, and its value kept in the tool's Tag.
/// </summary>
public class TextBoxToolState : ToolStateBase
{
	public TextBoxToolState(ToolBase tool) : base(tool)
	{
	}

	public override void ApplyChanges()
	{
		base.ApplyChanges();
		TextBoxTool textBox = (TextBoxTool)Tool;
		if (Text != null && textBox.Text != Text)
		{
			textBox.Text = Text;
		}
		if (IsValueSet)
		{
			textBox.Tag = Value;
		}
	}
}

/// <summary>
/// The state of a colour picker tool: the chosen colour.
/// </summary>
public class ColorPickerToolState : ToolStateBase
{
	public ColorPickerToolState(ToolBase tool) : base(tool)
	{
	}

	public override void ApplyChanges()
	{
		base.ApplyChanges();
		if (IsValueSet && Value is Color)
		{
			PopupColorPickerTool picker = (PopupColorPickerTool)Tool;
			if (picker.SelectedColor != (Color)Value)
			{
				picker.SelectedColor = (Color)Value;
			}
		}
	}
}

/// <summary>
/// The state of a tool shown in a popup menu; handed on to the tool's own state.
/// </summary>
public class PopupItemState : CommandUiState
{
	private PopupMenuTool mPopupMenuTool;
	private ToolStateBase mToolState;

	public PopupItemState(PopupMenuTool popupMenuTool, ToolStateBase toolState)
	{
		mPopupMenuTool = popupMenuTool;
		mToolState = toolState;
	}

	public PopupMenuTool PopupMenuTool
	{
		get { return mPopupMenuTool; }
	}

	public override bool Enabled
	{
		get { return mToolState.Enabled; }
		set { mToolState.Enabled = value; }
	}

	public override bool Checked
	{
		get { return mToolState.Checked; }
		set { mToolState.Checked = value; }
	}

	public override string Text
	{
		get { return mToolState.Text; }
		set { mToolState.Text = value; }
	}

	public override void SelectIndex(int index)
	{
		mToolState.SelectIndex(index);
	}

	public override bool SelectValue(object newValue)
	{
		return mToolState.SelectValue(newValue);
	}

	public override void SetValue(object newValue)
	{
		mToolState.SetValue(newValue);
	}

	public override void ApplyChanges()
	{
		mToolState.ApplyChanges();
	}
}
