/*
 * A combo box of times of day at fixed minute steps, with DateTime values and short-time text.
 * Reading parses the shown text and selects the first entry when the text is empty. Setting writes
 * formatted text.
 */
using System;
using System.Drawing.Drawing2D;

using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

using Dalriza;

public class TimeOfDayComboBox : AutoCompleteCombo
{
	/// <summary>
	/// Minutes between entries; with 15 the list has 24*60/15 = 96 entries.
	/// </summary>
	int _increment = 15; 
   
    public TimeOfDayComboBox() :  base()
    {
    }

    public new void ClearText()
    {
        RefreshListValues();
    }

    public virtual void RefreshListValues()
    {
        this.Items.Clear();

        int num = 24*60 / _increment; // number of entries in the day at 15 min intervals
        // Entries start at midnight on a fixed date, so only their time of day matters.
        DateTime dt = new DateTime(2000,1,1,0,0,0);

        for (int i=0; i<num; i++)
        {
            this.Items.Add(dt, DateUtil.FormatShortTime(dt));
            dt = dt.AddMinutes(_increment);
        }
    }

    public void PopulateItemsFrom(DateTime current)
    {
        this.Items.Clear();

        int num = 24*60 / _increment; // number of entries in the day at 15 min intervals

        // Same count as RefreshListValues but starting at current, so entries can run past
        // midnight; from 10:00 the last entry is 09:45 the next day.
        for (int i=0; i<num; i++)
        {
            this.Items.Add(current, DateUtil.FormatShortTime(current));
            current = current.AddMinutes(_increment);
        }
    }

    public new bool ExitEditModeIfActive()
    {
        try
        {
            // Returns true only when the text parses; any exception makes it return false.
            DateTime t = this.ReactivateValueListOwner();
            return true;
        }
        catch (Exception)
        {
        }

        return false;
    }

    public new DateTime ReactivateValueListOwner()
    {
        string text = this.Text;

        if (text==null || (text.Length==0 && Items.Count>0))
        {
            base.SelectItemAt(0);
            text = this.Text;
        }

        try
        {
            return DateTime.Parse(text);
        }
        catch (Exception)
        {
            // Unparseable text is reported to the caller as a parse failure.
            throw;
        }
    }

    public void SetTime(DateTime value)
    {
        base.SetDisplayText(DateUtil.FormatShortTime(value));
    }

    public new object GetSelectedIndex()
    {
        return this.ReactivateValueListOwner();
    }

    public new void SetSelectedValue(object value)
    {
        // The value must be a DateTime; the cast throws for any other type.
        this.SetTime((DateTime) value);
    }
}
