/*
 * Holds the event arguments and delegates RecordGrid uses, plus the creation filter that writes
 * record numbers into row selectors. The filter runs as the grid builds each row selector's
 * elements. It asks the grid for the row's DataRecord and shows its Index as text. It also keeps
 * the largest number seen and widens the selector column to fit. Most argument classes only carry
 * values, but several have flags a handler can change: Placement, Forced, Cancelled, OpenAction,
 * Continue, Handled and Retry.
 */
using System;
using System.Collections;
using Dalriza.Record;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

public partial class RecordGrid : UltraGrid
{
  protected partial class RowNumberFilter : IUIElementCreationFilter
  {
    /// <summary>
    /// Returning true tells the grid that the children are already built, so its default
    /// row-selector content is skipped. Any other element, or hidden record numbers, returns false
    /// and leaves the work to the grid.
    /// </summary>
    public bool BeforeCreateChildElements(UIElement parent)
    {
      if (this.recordGrid.ShowRecordNumbers() && parent is RowSelectorUIElement) {
        RowSelectorUIElement rowSelectorUIElement = (RowSelectorUIElement)parent;
        UltraGridRow row = (UltraGridRow)rowSelectorUIElement.GetContext(typeof(UltraGridRow));
        DataRecord rec = this.recordGrid.GetRecord(row);
        // A row without a record, or a record whose Index is 0, gets no text. The selector width
        // is still updated for it.
        int num = 0;
        if (rec != null) {
          num = rec.Index;
        }
        // The running maximum only grows. For example, after rows 3 and 12 it stays 12 when row 5
        // is drawn.
        this.recordGrid.SetMaxRecordNumber(Math.Max(num, this.recordGrid.GetMaxRecordNumber()));
        if (num > 0) {
          TextUIElement textUIElement;
          // The selector's first child is reused as the text element when present, so repeated
          // passes update one element instead of adding more.
          if (parent.ChildElements.Count == 0) {
            textUIElement = new TextUIElement(parent, num.ToString());
            parent.ChildElements.Add(textUIElement);
          } else {
            textUIElement = (TextUIElement)parent.ChildElements[0];
            textUIElement.Text = num.ToString();
          }
          textUIElement.Rect = parent.RectInsideBorders;
        }
        int width = this.recordGrid.GetRowSelectorWidth();
        // The width is only ever raised. A smaller value from GetRowSelectorWidth leaves the
        // current width in place.
        this.recordGrid.DisplayLayout.Override.RowSelectorWidth = Math.Max(this.recordGrid.DisplayLayout.Override.RowSelectorWidth, width);
        return true;
      }
      return false;
    }
  }

  public class RowOpenEventArgs : EventArgs
  {
    private UltraGridRow row;
    private RowOpenAction openAction;

    public RowOpenEventArgs(UltraGridRow row, RowOpenAction action)
    {
      this.row = row;
      openAction = action;
    }

    public UltraGridRow Row
    {
      get { return row; }
    }

    public RowOpenAction OpenAction
    {
      get { return openAction; }
      set { openAction = value; }
    }

    public enum RowOpenAction
    {
      DoubleClick,
      Keyboard,
      Command
    }
  }

  public class RecordLoadEventArgs : EventArgs
  {
    private UltraGridRow row;
    private RecordDropPlacement placement;
    private ArrayList rows = new ArrayList();
    private bool forced;

    public RecordLoadEventArgs(UltraGridRow dropTarget, RecordDropPlacement dropPlacement)
    {
      row = dropTarget;
      placement = dropPlacement;
    }

    public RecordLoadEventArgs(UltraGridRow dropTarget, RecordDropPlacement dropPlacement, bool forced)
    {
      row = dropTarget;
      placement = dropPlacement;
      this.forced = forced;
    }

    public void AddRow(UltraGridRow selectedRow)
    {
      rows.Add(selectedRow);
    }

    /// <summary>
    /// Null adds nothing. Each item must be an UltraGridRow, otherwise the cast throws
    /// InvalidCastException after the earlier items were already added.
    /// </summary>
    public void AddRows(object[] items)
    {
      if (items != null) {
        foreach (object item in items) {
          this.AddRow((UltraGridRow)item);
        }
      }
    }

    public UltraGridRow Row
    {
      get { return row; }
    }

    public RecordDropPlacement Placement
    {
      get { return placement; }
      set { placement = value; }
    }

    public ArrayList Rows
    {
      get { return rows; }
    }

    /// <summary>
    /// True for Child and After; every other placement counts as before the target row.
    /// </summary>
    public bool IsPlacedAfter
    {
      get { return placement == RecordDropPlacement.Child || placement == RecordDropPlacement.After; }
    }

    public bool Forced
    {
      get { return forced; }
      set { forced = value; }
    }
  }

  public class DataSourceChangedEventArgs : RecordLoadEventArgs
  {
    /// <summary>
    /// Starts as true, so the change counts as cancelled unless a handler sets it to false.
    /// </summary>
    private bool cancelled = true;

    public DataSourceChangedEventArgs(UltraGridRow dropTarget, RecordDropPlacement dropPlacement) : base(dropTarget, dropPlacement)
    {
    }

    public DataSourceChangedEventArgs(UltraGridRow dropTarget, RecordDropPlacement dropPlacement, bool forced) : base(dropTarget, dropPlacement, forced)
    {
    }

    public bool Cancelled
    {
      get { return cancelled; }
      set { cancelled = value; }
    }
  }

  public class CellActivateEventArgs
  {
    private string text = string.Empty;

    public CellActivateEventArgs(string value)
    {
      text = value;
    }

    public string Text
    {
      get { return text; }
    }
  }

  public class RecordInsertEventArgs : EventArgs
  {
    private UltraGridRow row;
    private DataRecord position;
    private GridLayout action;

    public RecordInsertEventArgs(UltraGridRow row, DataRecord position, GridLayout action)
    {
      this.row = row;
      this.position = position;
      this.action = action;
    }

    public UltraGridRow Row
    {
      get { return row; }
    }

    public DataRecord Position
    {
      get { return position; }
    }

    public GridLayout Action
    {
      get { return action; }
    }
  }

  public delegate void RecordLoadEventHandler(object sender, RecordLoadEventArgs eArgs);

  public delegate void DataSourceChangedEventHandler(object sender, DataSourceChangedEventArgs eArgs);

  public delegate void RecordCommittingEventHandler(object sender, RowOpenEventArgs eArgs);

  public delegate void RecordChangedEventHandler(object sender, CellActivateEventArgs eArgs);

  public delegate void RecordInsertEventHandler(object sender, RecordInsertEventArgs eArgs);

  public class ExceptionEventArgs : EventArgs
  {
    private bool handled;
    private bool retry;
    private Exception error;
    /// <summary>
    /// Defaults to true, while Handled and Retry start as false.
    /// </summary>
    private bool continueProcessing = true;

    public ExceptionEventArgs(Exception lastError)
    {
      error = lastError;
    }

    public bool Continue
    {
      get { return continueProcessing; }
      set { continueProcessing = value; }
    }

    public bool Handled
    {
      get { return handled; }
      set { handled = value; }
    }

    public bool Retry
    {
      get { return retry; }
      set { retry = value; }
    }

    public Exception Error
    {
      get { return error; }
    }
  }

  public delegate void ExceptionEventHandler(object sender, RecordGrid.ExceptionEventArgs eArgs);

  public delegate void ItemEventHandler(object sender, ItemView eArgs);
}
