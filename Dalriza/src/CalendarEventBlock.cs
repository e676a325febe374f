using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

/// <summary>
/// Draws a calendar event in a calendar layout and performs hit tests on it.
/// </summary>
public class CalendarEventBlock
{
	private ICalendarEvent _calendarEvent;
	private bool _displayTextTooltip = false;
	private ArrayList _icons;
	private ArrayList _iconBounds = new ArrayList();

	/// <summary>
	/// Defines values for hit test.
	/// </summary>
	public enum HitTestResult
	{
		/// <summary>
		/// No hit has been detected.
		/// </summary>
		NoHit,

		/// <summary>
		/// The calendar event has been hit on the left border.
		/// </summary>
		ResizeLeft,

		/// <summary>
		/// The calendar event has been hit on the right border.
		/// </summary>
		ResizeRight,

		/// <summary>
		/// The hit happened on the text of the displaytext.
		/// </summary>
		Text,

		/// <summary>
		/// The hit happend on an icon.
		/// </summary>
		Icon,

		/// <summary>
		/// This flag must be set when a new calendar event must be created.
		/// </summary>
		Create
	}

	/// <summary>
	/// Constructor.
	/// </summary>
	public CalendarEventBlock(ICalendarEvent calendarEvent)
	{
		_calendarEvent = calendarEvent;
	}

	/// <summary>
	/// Copy constructor.
	/// </summary>
	public CalendarEventBlock(CalendarEventBlock calendarEventControl)
	{
		// The event is cloned rather than shared. The icons and icon bounds are not copied, so the
		// copy has no icon hits until it is drawn.
		if (calendarEventControl._calendarEvent != null)
			_calendarEvent = calendarEventControl._calendarEvent.CloneCalendarEvent();
	}

	/// <summary>
	/// The associated CalendarEvent
	/// </summary>
	public ICalendarEvent Event
	{
		get { return _calendarEvent; }
	}

	/// <summary>
	/// True when the display text did not fit into the event during the last drawing.
	/// </summary>
	public bool DisplayTextTooltip
	{
		get { return _displayTextTooltip; }
	}

	/// <summary>
	/// It returns true when the CalendarEvents are the same.
	/// </summary>
	/// <param name="o"></param>
	/// <returns></returns>
	public bool MatchesEvent(CalendarEventBlock o)
	{
		// Events are compared by id only, so a cloned event matches its source.
		return Event.MatchesId(o.Event);
	}

	/// <summary>
	/// Draws the calendar event.
	/// </summary>
	/// <param name="g">The graphics canvas to draw on.</param>
	/// <param name="calendarView">The calendar view to use for drawing.</param>
	public virtual void DrawCalendarEvent(Graphics g, ICalendarEventLayout calendarView)
	{
		bool selected = calendarView.IsCalendarEventSelected(_calendarEvent);
		DrawCalendarEvent(g, calendarView, selected);
	}

	/// <summary>
	/// Draws the calendar event.
	/// </summary>
	/// <param name="g">The graphics canvas to draw on.</param>
	/// <param name="calendarView">The calendar view to use for drawing.</param>
	public virtual void DrawCalendarEvent(Graphics g, ICalendarEventLayout calendarView, bool selected)
	{
		// An invisible event returns before anything is reset, so DisplayTextTooltip keeps its
		// value from the last visible draw.
		if (!calendarView.IsCalendarEventVisible(_calendarEvent))
			return;


		// _icons is only valid during this draw call and is reset to null at the end, so the draw
		// helpers must be called only from here.
		_icons = calendarView.GetCalendarEventIcons(Event);
		_displayTextTooltip = false;

		// first get the rectangle of this calendar event
		Rectangle rect = calendarView.GetCalendarEventRect(_calendarEvent, false);
		int startCol = calendarView.GetCalendarEventStartColIndex(_calendarEvent);
		int endCol = calendarView.GetCalendarEventEndColIndex(_calendarEvent);

		// drawing the rectangle first...
		DrawCalendarEventRect(g, calendarView, rect, startCol, endCol);
		
		// render the display text next...
		DrawCalendarEventText(g, calendarView, rect);

		// render the icons next...
		DrawCalendarEventIcons(g, calendarView, rect);

		// render the selection last
		DrawCalendarEventSelection(g, calendarView, rect, selected);

		_icons = null;
	}

	/// <summary>
	/// Performs a hit test at the given position and returns the detected hit result.
	/// </summary>
	/// <param name="calendarView">The calendar view to perform the hit test.</param>
	/// <param name="pt">The position for the hit test.</param>
	/// <returns>The enumeration value of HitTestResult.</returns>
	public HitTestResult HitTest(ICalendarEventLayout calendarView, Point pt)
	{
		Rectangle rect = calendarView.GetCalendarEventRect(_calendarEvent, false);
		// This band width is shared by the resize test below.
		int clientToRender = SystemInformation.Border3DSize.Height*2;

		// Resize bands are tested before icons, so an icon inside the left or right band of 2 *
		// Border3DSize.Height pixels reports a resize, not an icon.
		if ((RectangleUtil.ShrinkByOne(rect)).Contains(pt))
		{
			int startCol = calendarView.GetCalendarEventStartColIndex(_calendarEvent);
			int endCol = calendarView.GetCalendarEventEndColIndex(_calendarEvent);

			// if it's on the left we have a resize indicator here
			if (pt.X <= rect.Left + clientToRender && startCol >= 0)
				return HitTestResult.ResizeLeft;

			// if it's on the right we have a resize indicator here
			else if (pt.X >= rect.Right - clientToRender && endCol >= 0)
				return HitTestResult.ResizeRight;

			// check Icons first
			foreach (ClipEntry dninfo in _iconBounds)
			{
				// Stored icon bounds are relative to the event's top-left corner; the offset turns
				// them back into view coordinates for the event's current position.
				Rectangle iconRect = dninfo.Box;
				iconRect.Offset(rect.Location);
				if (iconRect.Contains(pt))
					return HitTestResult.Icon;

			}

			return HitTestResult.Text;
		}

		return HitTestResult.NoHit;
	}

	/// <summary>
	/// Returns the id of the icon at the given position.
	/// </summary>
	/// <param name="calendarView">The calendar view to perform the hit test.</param>
	/// <param name="pt">The position for the hit test.</param>
	/// <returns>The id of the hit icon, or Guid.Empty if no icon was hit.</returns>
	public Guid GetIconIdAt(ICalendarEventLayout calendarView, Point pt)
	{
		Rectangle rect = calendarView.GetCalendarEventRect(_calendarEvent, false);
		int clientToRender = SystemInformation.Border3DSize.Height*2;

		if ((RectangleUtil.ShrinkByOne(rect)).Contains(pt))
		{
			// check Icons first
			foreach (ClipEntry iconInfo in _iconBounds)
			{
				Rectangle iconRect = iconInfo.Box;
				iconRect.Offset(rect.Location);
				if (iconRect.Contains(pt))
					return iconInfo.DocId;

			}
		}
		return Guid.Empty;
	}

	/// <summary>
	/// Tests if the given hit result identifier is one of ResizeLeft or 
	/// ResizeRight.
	/// </summary>
	/// <param name="hr">The hit test result identifier.</param>
	/// <returns>True if it's one of ResizeLeft or ResizeRight, false otherwise.</returns>
	public static bool IsResizeHandle(HitTestResult hr)
	{
		return ( hr == HitTestResult.ResizeLeft || 
				 hr == HitTestResult.ResizeRight );
	}

	/// <summary>
	/// Tests if the given hit test result identifier is one of Icon or Text.
	/// </summary>
	/// <param name="hr">The hit test result identifier.</param>
	/// <returns>True if it's one of Icon or Text, false otherwise.</returns>
	public static bool IsContentHit(HitTestResult hr)
	{
		return (hr == HitTestResult.Icon || hr == HitTestResult.Text);
	}

	/// <summary>
	/// Calculates remaining rectangle for text (reduces left border for icon.
	/// </summary>
	/// <param name="rect">The bounding rectangle of the event.</param>
	/// <param name="width">The width that will be used for the timebar/icons</param>
	/// <param name="icons">This collection of icons in this event;</param>
	/// <returns>The rectangle that should be used for the text.</returns>
	public static Rectangle GetTextBounds(Rectangle rect, int width, ArrayList icons)
	{
		// draw text from left to right, reduced x position by icon size and by space
		// between icons

		int leftOffset = width/2;
		int space = width/4;
		int iconWidth = 0;

		if (icons != null)
		{
			foreach (ImageEntry ci in icons)
				iconWidth += ci.Icon.Width;
			// Example: width 8 gives leftOffset 4 and space 2. Two 16 pixel icons give iconWidth
			// 32 + 2*2 = 36. In a 100 pixel rect the text starts 40 pixels in and is 56 wide.
			iconWidth += space*icons.Count;
		}

		// too small...
		if (rect.Width <= width + iconWidth)
			return Rectangle.Empty;

		// move text away from left border (timebar space and icon size if needed)
		Point pt = rect.Location;
		pt.Offset(leftOffset + iconWidth, 0);
		return new Rectangle(pt, new Size(rect.Width - width - iconWidth, rect.Height));
	}


	protected virtual void DrawCalendarEventRect(Graphics g, ICalendarEventLayout calendarView,
		Rectangle rect, int startCol, int endCol)
	{
		int timeBarWidth = calendarView.GetTimeBarWidth();

		using (Brush backBrush = calendarView.GetCalendarEventBackgroundBrush(_calendarEvent))
		{
			g.FillRectangle(backBrush, RectangleUtil.ShrinkByOne(rect));
		}
		using (Pen borderPen = calendarView.GetCalendarEventPen(_calendarEvent))
		{
			g.DrawRectangle(borderPen, RectangleUtil.ShrinkByOne(rect));
		}

		// Negative column indexes mean the event runs past this column, so the red line marks that
		// edge instead of a resize handle.
		if (startCol < 0)
		{
			// if calendarevents starts in older column, mark with red line
			g.DrawLine(Pens.Red, rect.Left, rect.Top, rect.Left, rect.Bottom - 1);
		}
		if (endCol < 0)
		{
			// if calendarevents ends in later column, mark with red line
			g.DrawLine(Pens.Red, rect.Right - 1, rect.Top, rect.Right - 1, rect.Bottom - 1);
		}
	}

	protected virtual void DrawCalendarEventText(Graphics g, ICalendarEventLayout calendarView, Rectangle rect)
	{
		int width = calendarView.GetTimeBarWidth();
		Rectangle rectText = GetTextBounds(rect, width, _icons);

		string text = _calendarEvent.DisplayText;

		GraphicsState gs = g.Save();
		try
		{
			// Clipping to the event rect keeps text and icons from spilling into neighbouring
			// cells. Save and Restore return the caller's clip afterwards.
			g.SetClip(rect, CombineMode.Intersect);

			// render the display text next...
			using (Font eventFont = calendarView.GetCalendarEventTextFont(_calendarEvent))
			{
				if (!rectText.IsEmpty)
				{
					StringFormat sf = new StringFormat();
					sf.Alignment = StringAlignment.Center;
					sf.LineAlignment = StringAlignment.Center;
					sf.Trimming = StringTrimming.EllipsisCharacter;

					using (Brush textBrush = calendarView.GetCalendarEventTextBrush(_calendarEvent))
					{
						g.DrawString(text, eventFont, textBrush, rectText, sf);
					}
				}
				else
					_displayTextTooltip = true;

				// Measured even when no text was drawn. With an empty text rect the width is 0,
				// and the tooltip flag is already set.
				SizeF textSize = g.MeasureString(text, eventFont, rectText.Width);
				if (textSize.Height > rectText.Height || textSize.Width > rectText.Width)
					_displayTextTooltip = true;
			}
		}
		finally
		{
			g.Restore(gs);
		}
	}

	protected virtual void DrawCalendarEventIcons(Graphics g, ICalendarEventLayout calendarView, Rectangle rect)
	{
		int timeBarWidth = calendarView.GetTimeBarWidth();
		int space = timeBarWidth/4;
		int horOffset = timeBarWidth/2;

		Point pt = new Point(rect.Left + horOffset, rect.Top + 2);

		GraphicsState gs = g.Save();
		// Cleared on each draw so that hit tests only see the icons of the latest layout. If the
		// event is invisible, the early return keeps the previous bounds.
		_iconBounds.Clear();

		try
		{
			g.SetClip(rect, CombineMode.Intersect);
			
			// render the icons...
			if (_icons != null)
			{
				foreach (ImageEntry iconInfo in _icons)
				{
					Image img = iconInfo.Icon;

					// Icons are only shrunk, never enlarged, to fit the height minus a 2 pixel
					// margin at top and bottom. Example: height 20 and a 32 pixel image give a
					// ratio of 0.5, so it is drawn at 16x16.
					double ratio = Math.Min(1, (rect.Height - 4) / (double)img.Height); 
								
					// Stored relative to rect.Location, to match the offset that HitTest and
					// GetIconIdAt add back.
					Rectangle iconRect = new Rectangle(pt.X-rect.Left, pt.Y-rect.Top,
						(int)(img.Width*ratio), (int)(img.Height*ratio));

					_iconBounds.Add(new ClipEntry(iconRect, iconInfo.DocId));

					g.DrawImage(img, new Rectangle(pt, new Size((int)(ratio*img.Width), 
						  (int)(ratio*img.Height))));

					// Advances by the unscaled width plus space, the same amount GetTextBounds
					// reserves, so the text keeps clear of the icons even when they are shrunk.
					pt.Offset(img.Width + space, 0);
				}
			}
		}
		finally
		{
			g.Restore(gs);
		}
	}

	protected virtual void DrawCalendarEventSelection(Graphics g, ICalendarEventLayout calendarView, Rectangle rect, bool selected)
	{
		if (selected)
		{
			using (Pen selectPen = calendarView.GetCalendarEventPen(_calendarEvent))
			{
				// Draws lines just inside the top edge and on the bottom edge, in the border pen,
				// to thicken them when the event is selected.
				g.DrawLine(selectPen, rect.Left, rect.Top + 1, rect.Right - 1, rect.Top + 1);
				g.DrawLine(selectPen, rect.Left, rect.Bottom, rect.Right - 1, rect.Bottom);
			}
		}
	}
}
