using System;
using System.Globalization;
using System.Windows.Forms;

/// <summary>
/// A text box for an amount of money: right-aligned, and it takes only the characters an
/// amount is written with (digits, the decimal and group separators, the currency symbol and a
/// minus sign). The records parse the text (ActualCostText, ExpectedCostText ...).
/// </summary>
public class CostBox : TextBox
{
	public CostBox()
	{
		TextAlign = HorizontalAlignment.Right;
	}

	protected override void OnKeyPress(KeyPressEventArgs e)
	{
		if (!char.IsControl(e.KeyChar) && !IsAmountChar(e.KeyChar))
			e.Handled = true;
		base.OnKeyPress(e);
	}

	private static bool IsAmountChar(char c)
	{
		if (char.IsDigit(c) || char.IsWhiteSpace(c))
			return true;
		NumberFormatInfo format = NumberFormatInfo.CurrentInfo;
		string text = c.ToString();
		return format.CurrencyDecimalSeparator.Contains(text) || format.CurrencyGroupSeparator.Contains(text)
			|| format.NumberDecimalSeparator.Contains(text) || format.CurrencySymbol.Contains(text)
			|| format.NegativeSign.Contains(text) || c == '(' || c == ')';
	}
}
