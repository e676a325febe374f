/*
 * Draws one appointment into every view column that shows it, hit-tests points against the drawn
 * block, and renders the block into a bitmap for dragging. The view control passed to each call
 * supplies geometry, brushes, fonts, icons and selection state; this class only lays them out. A
 * draw or drag render fills the icon list and the icon hit boxes and sets the truncation flag;
 * HitTest, GetIconIdAt and IsTruncated then read those results. Because of this, icon hit tests
 * only give correct answers after the block has been drawn at its current position.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

public class AppointmentRenderer
{
    private IAppointment appointment;
    /// <summary>
    /// Reset at the start of each DrawAppointment and set when text does not fit or the block spans
    /// more than one column; read through IsTruncated.
    /// </summary>
    private bool truncated;
    /// <summary>
    /// Non-null only while a draw or drag render is running; the text and icon layout steps read it
    /// as the icon list for this appointment.
    /// </summary>
    private ArrayList icons = null;
    /// <summary>
    /// Icon hit boxes with their document ids, rebuilt by each DrawAppointmentIcons call. Each box
    /// is relative to the top-left of the appointment rectangle, so hit tests add the rectangle's
    /// position before testing a point.
    /// </summary>
    private ArrayList iconRects = new ArrayList();

    public AppointmentRenderer(IAppointment appt) { appointment = appt; }
    /// <summary>
    /// Clones the source's appointment when it has one; otherwise the new renderer's appointment
    /// stays null.
    /// </summary>
    public AppointmentRenderer(AppointmentRenderer copyFrom) { if (copyFrom.appointment != null) appointment = copyFrom.appointment.CloneAppointment(); }

    /// <summary>
    /// Compares by appointment id through MatchesId, not by renderer or appointment reference.
    /// </summary>
    public bool MatchesAppointment(AppointmentRenderer other) { return GetAppointment().MatchesId(other.GetAppointment()); }

    /// <summary>
    /// Asks the view whether this appointment is selected, then draws with that state.
    /// </summary>
    public virtual void DrawAppointment(Graphics viewGfx, IAppointmentRenderer viewCtrl) { bool isSelected = viewCtrl.IsAppointmentSelected(appointment); DrawAppointment(viewGfx, viewCtrl, isSelected); }

    public virtual void DrawAppointment(Graphics viewGfx, IAppointmentRenderer viewCtrl, bool isSelected)
    {
        int colCount = viewCtrl.GetColumnCount();
        icons = viewCtrl.GetAppointmentIcons(appointment);
        // Cleared before drawing; the text step sets it again for any column where the text does
        // not fit.
        truncated = false;
        int colCountWithAppt = 0;
        using (Brush backBrush = viewCtrl.GetAppointmentBackgroundBrush(appointment))
        using (Brush timeBarBrush = viewCtrl.GetAppointmentTimeBarBrush(appointment))
        using (Brush textBrush = viewCtrl.GetAppointmentTextBrush(appointment))
        using (Pen pen = viewCtrl.GetAppointmentPen(appointment))
        using (Font textFont = viewCtrl.GetAppointmentTextFont(appointment))
        {
            for (int col = 0; col < colCount; col++)
            {
                // A block that spans several columns is drawn once per column it covers, each time
                // in that column's rectangle.
                if (viewCtrl.ColumnDisplaysAppointment(appointment, col))
                {
                    colCountWithAppt++;
                    Rectangle rect = viewCtrl.GetAppointmentRectInColumn(appointment, col, false);
                    // The order matters: text bounds depend on the icons field, icons rebuild
                    // iconRects, and the selection handles are drawn last so they sit on top.
                    DrawAppointmentRect(viewGfx, viewCtrl, rect, backBrush, timeBarBrush, pen);
                    DrawAppointmentText(viewGfx, viewCtrl, rect, backBrush, textBrush, textFont);
                    DrawAppointmentIcons(viewGfx, viewCtrl, rect);
                    DrawAppointmentSelection(viewGfx, viewCtrl, rect, isSelected, timeBarBrush, pen);
                }
            }
        }
        // A block split over two or more columns is always reported as truncated, even when its
        // text fits.
        if (colCountWithAppt > 1) truncated = true;
        // Released so later layout calls outside a draw see no icons.
        icons = null;
    }

    /// <summary>
    /// Checks a point in these regions, in order: the time-bar strip (Move), a 7-pixel band at the
    /// top in the start column (ResizeUp), a band at the bottom in the end column (ResizeDown), any
    /// icon box (Icon), and otherwise the body (Text). Example with time bar 8 and content top 100:
    /// a point at y 105 in the start column that is not in the strip gives ResizeUp, and the same
    /// point in a later column gives Text.
    /// </summary>
    public HitTestResult HitTest(IAppointmentRenderer viewCtrl, Point point)
    {
        int col;
        bool visible = viewCtrl.GetColumnIndexFromPosition(point, out col);
        if (visible && viewCtrl.ColumnDisplaysAppointment(appointment, col))
        {
            Rectangle rect = viewCtrl.GetAppointmentRectInColumn(appointment, col, false);
            int timeBarWidth = viewCtrl.GetTimeBarWidth();
            // Content bounds keep the rectangle's position, so the time-bar strip is tested as the
            // leftmost timeBarWidth pixels of this rectangle.
            rect = GetContentBounds(rect, timeBarWidth);
            int awidth = 7;
            if (RectangleUtil.ShrinkByOne(rect).Contains(point))
            {
                int startCol = viewCtrl.GetAppointmentStartColIndex(appointment);
                int endCol = viewCtrl.GetAppointmentEndColIndex(appointment);
                if (point.X < rect.Left + timeBarWidth) return HitTestResult.Move;
                // Resize bands only apply in the column where the appointment starts or ends, so
                // the middle columns of a spanning block cannot be resized.
                if (point.Y <= rect.Top + awidth && col == startCol) return HitTestResult.ResizeUp;
                if (point.Y >= rect.Bottom - awidth && col == endCol) return HitTestResult.ResizeDown;
                foreach (ClipEntry item in iconRects)
                {
                    Rectangle iconRect = item.Box;
                    // Icon boxes were stored relative to the rectangle origin at draw time;
                    // offsetting them by the current location turns them back into view
                    // coordinates.
                    iconRect.Offset(rect.Location);
                    if (iconRect.Contains(point)) return HitTestResult.Icon;
                }
                return HitTestResult.Text;
            }
        }
        return HitTestResult.NoHit;
    }

    /// <summary>
    /// Uses the same column and bounds checks as HitTest but returns the document id of the icon
    /// under the point, or Guid.Empty when the point is outside the block or on no icon.
    /// </summary>
    public Guid GetIconIdAt(IAppointmentRenderer viewCtrl, Point point)
    {
        int col;
        bool visible = viewCtrl.GetColumnIndexFromPosition(point, out col);
        if (visible && viewCtrl.ColumnDisplaysAppointment(appointment, col))
        {
            Rectangle rect = viewCtrl.GetAppointmentRectInColumn(appointment, col, false);
            int timeBarWidth = viewCtrl.GetTimeBarWidth();
            rect = GetContentBounds(rect, timeBarWidth);
            if (RectangleUtil.ShrinkByOne(rect).Contains(point))
            {
                foreach (ClipEntry item in iconRects)
                {
                    Rectangle iconRect = item.Box;
                    iconRect.Offset(rect.Location);
                    if (iconRect.Contains(point)) return item.DocId;
                }
            }
        }
        return Guid.Empty;
    }

    /// <summary>
    /// Create and NoHit count as neither a resize hit nor a body hit.
    /// </summary>
    public static bool IsResizeHit(HitTestResult htr) { return (htr == HitTestResult.ResizeDown || htr == HitTestResult.ResizeUp); }
    public static bool IsBodyHit(HitTestResult htr) { return (htr == HitTestResult.Move || htr == HitTestResult.Icon || htr == HitTestResult.Text); }

    /// <summary>
    /// Renders a selected copy of the block into an off-screen bitmap and wraps it in an
    /// ImageDragger. mp receives the offset from the block's corner to the click point, adjusted to
    /// this bitmap's layout.
    /// </summary>
    public virtual ImageDragger CreateImageDragger(IAppointmentRenderer viewCtrl, Point clickPoint, out Point mp)
    {
        ImageDragger dataTipDisplay = null;
        int tipYOffset = 0;
        using (Graphics tempGfx = viewCtrl.GetBitmapGraphics())
        {
            Rectangle apptRect = viewCtrl.GetAppointmentDragRectangle(this.GetAppointment());
            int timeBarWidth = viewCtrl.GetTimeBarWidth();
            Rectangle boundsRect = GetContentBounds(apptRect, timeBarWidth);
            // Height of the selection handles drawn above and below the block, the same formula
            // DrawAppointmentSelection uses; for example a time bar of 8 gives 6, and a value of
            // at least 1 is kept.
            tipYOffset = Math.Max((int)(0.75 * timeBarWidth), 1);
            // Extra height of tipYOffset above and below leaves room for those handles so they are
            // not clipped.
            Bitmap bitmap = new Bitmap(boundsRect.Width, boundsRect.Height + (2 * tipYOffset), tempGfx);
            using (Graphics gfx = Graphics.FromImage(bitmap))
            {
                icons = viewCtrl.GetAppointmentIcons(appointment);
                // Moves the block to the bitmap origin, pushed down by tipYOffset.
                Rectangle offsetApptRect = new Rectangle(0, tipYOffset, apptRect.Width, apptRect.Height);
                using (Brush backBrush = viewCtrl.GetAppointmentBackgroundBrush(appointment))
                using (Brush timeBarBrush = viewCtrl.GetAppointmentTimeBarBrush(appointment))
                using (Brush textBrush = viewCtrl.GetAppointmentTextBrush(appointment))
                using (Pen pen = viewCtrl.GetAppointmentPen(appointment))
                using (Font textFont = viewCtrl.GetAppointmentTextFont(appointment))
                {
                    DrawAppointmentRect(gfx, viewCtrl, offsetApptRect, backBrush, timeBarBrush, pen);
                    DrawAppointmentText(gfx, viewCtrl, offsetApptRect, backBrush, textBrush, textFont);
                    DrawAppointmentIcons(gfx, viewCtrl, offsetApptRect);
                    DrawAppointmentSelection(gfx, viewCtrl, offsetApptRect, true, timeBarBrush, pen);
                }
                dataTipDisplay = new ImageDragger(viewCtrl.GetDataTipParent(), bitmap);
                // Dropped after the render; iconRects now holds this bitmap's icon layout, which
                // is still relative to the block's origin.
                icons = null;
            }
        }
        mp = viewCtrl.ComputeDragOffset(this.GetAppointment(), clickPoint);
        // Matches the vertical shift applied to the block inside the bitmap.
        mp.Offset(0, tipYOffset);
        return dataTipDisplay;
    }

    /// <summary>
    /// Width minus the time bar, but never narrower than the time bar. Example: width 100 with bar
    /// 8 gives 92; width 12 with bar 8 gives 8, because 8 is more than the remaining 4.
    /// </summary>
    public static Rectangle GetContentBounds(Rectangle rect, int timeBarWidth)
    {
        if (timeBarWidth > rect.Width - timeBarWidth)
        {
            return new Rectangle(rect.Location, new Size(timeBarWidth, rect.Height));
        }
        return new Rectangle(rect.Location, new Size(rect.Width - timeBarWidth, rect.Height));
    }

    /// <summary>
    /// Text area to the right of the time bar and icons, inset by half the bar width. Icons
    /// normally stack vertically, so only the widest one counts; if their stacked height exceeds
    /// the rectangle they lie in a row and their widths add up. Example with bar 8 (margin 4), two
    /// 16x16 icons and a 100x30 rectangle: stacked height 40 &gt; 30, so icon width is 32+8=40, the
    /// x margin is 8+4+40=52, and the result is at (+52,+4) with size 43x22.
    /// </summary>
    public static Rectangle GetContentBoundsWithIcons(Rectangle rect, int timeBarWidth, ArrayList icons)
    {
        int timeBarMargin = timeBarWidth / 2;
        int iconsWidth = 0;
        int iconHeightTotal = 0;
        if (icons != null)
        {
            foreach (ImageEntry icon in icons)
            {
                iconsWidth = Math.Max(iconsWidth, icon.Icon.Width);
                iconHeightTotal += timeBarMargin + icon.Icon.Height;
            }
        }
        // Mirrors the row-or-column choice in DrawAppointmentIcons, so text and icons do not
        // overlap.
        if (icons != null && iconHeightTotal > rect.Height)
        {
            iconsWidth = 0;
            foreach (ImageEntry icon in icons) { iconsWidth += icon.Icon.Width; }
            iconsWidth += timeBarMargin * icons.Count;
        }

        int totalXMargin = timeBarWidth;
        if (iconsWidth > 0) totalXMargin += timeBarMargin + iconsWidth;
        else totalXMargin += timeBarMargin;

        // Too narrow for any text; the empty result makes the text step skip drawing and mark the
        // block truncated.
        if (rect.Width <= totalXMargin + timeBarWidth) return Rectangle.Empty;

        Point offSetPoint = rect.Location;
        offSetPoint.Offset(totalXMargin, timeBarMargin);
        return new Rectangle(offSetPoint, new Size(rect.Width - (totalXMargin + timeBarMargin) - 1, rect.Height - 2 * timeBarMargin));
    }

    /// <summary>
    /// Fills and outlines the content area and the time bar separately, each shrunk by
    /// RectangleUtil.ShrinkByOne before drawing.
    /// </summary>
    protected virtual void DrawAppointmentRect(Graphics viewGfx, IAppointmentRenderer viewCtrl, Rectangle rectangle, Brush apptBackBrush, Brush timeBarBrush, Pen pen)
    {
        int timeBarWidth = viewCtrl.GetTimeBarWidth();
        Rectangle bounds = GetContentBounds(rectangle, timeBarWidth);
        Rectangle timeBarBounds = GetTimeBarRectangle(rectangle, timeBarWidth);
        viewGfx.FillRectangle(apptBackBrush, RectangleUtil.ShrinkByOne(bounds));
        viewGfx.FillRectangle(timeBarBrush, RectangleUtil.ShrinkByOne(timeBarBounds));
        viewGfx.DrawRectangle(pen, RectangleUtil.ShrinkByOne(bounds));
        viewGfx.DrawRectangle(pen, RectangleUtil.ShrinkByOne(timeBarBounds));
    }

    protected virtual void DrawAppointmentText(
        Graphics viewGfx,
        IAppointmentRenderer viewCtrl,
        Rectangle rectangle,
        Brush apptBackBrush,
        Brush textBrush,
        Font textFont)
    {
        int timeBarWidth = viewCtrl.GetTimeBarWidth();
        // Depends on the icons field, so the result only accounts for icons when this is called
        // during a draw or drag render.
        Rectangle textBounds = GetContentBoundsWithIcons(rectangle, timeBarWidth, icons);
        string text = (appointment.DisplayText);

        // Graphics state is saved so the clip set below is undone in the finally block, whether
        // drawing succeeds or throws.
        GraphicsState state = viewGfx.Save();
        try
        {
            // Measured with the text bounds width as the wrap width; the result is used both for
            // the truncation check and for sizing the backing patch.
            SizeF size = viewGfx.MeasureString(text, textFont, textBounds.Width);
            // Clips to the whole content area, so text cannot spill over the time bar or outside
            // the block.
            viewGfx.SetClip(GetContentBounds(rectangle, timeBarWidth), CombineMode.Intersect);
            // Text is only drawn when the area is non-empty and taller than 5 pixels; otherwise
            // the block is marked truncated.
            if (!textBounds.IsEmpty && textBounds.Height > 5)
            {
                // With a hatched background, a patch of its background colour at alpha 200 is
                // painted behind the text area to keep the text readable over the pattern.
                if (apptBackBrush is HatchBrush hatchBrush)
                {
                    Rectangle bounds = new Rectangle(
                        textBounds.Left,
                        textBounds.Top,
                        Math.Min(textBounds.Width, (int)size.Width),
                        Math.Min(textBounds.Height, (int)size.Height));
                    Color backColor = hatchBrush.BackgroundColor;
                    backColor = Color.FromArgb(200, backColor);
                    using (SolidBrush semiOpaqueBrush = new SolidBrush(backColor))
                    {
                        viewGfx.FillRectangle(semiOpaqueBrush, bounds);
                    }
                }
                StringFormat strFormat = new StringFormat(StringFormatFlags.FitBlackBox);
                viewGfx.DrawString(text, textFont, textBrush, textBounds, strFormat);
            }
            else
            {
                truncated = true;
            }
            // Text wider or taller than its area after wrapping also marks the block truncated.
            if (size.Height > textBounds.Height || size.Width > textBounds.Width) truncated = true;
        }
        finally
        {
            viewGfx.Restore(state);
        }
    }

    /// <summary>
    /// Draws handle bars above the top and below the bottom of the content area, using the time-bar
    /// brush with a pen outline; nothing is drawn when not selected.
    /// </summary>
    protected virtual void DrawAppointmentSelection(Graphics viewGfx, IAppointmentRenderer viewCtrl, Rectangle rectangle, bool isSelected, Brush timeBarBrush, Pen pen)
    {
        if (isSelected)
        {
            int timeBarWidth = viewCtrl.GetTimeBarWidth();
            // Despite the name, these are the content bounds from GetContentBounds, not the
            // time-bar rectangle.
            Rectangle timeBarBounds = GetContentBounds(rectangle, timeBarWidth);
            int selDecoSize = Math.Max((int)(0.75 * timeBarWidth), 1);
            viewGfx.FillRectangle(timeBarBrush, timeBarBounds.Left, timeBarBounds.Top - selDecoSize, timeBarBounds.Width - 1, selDecoSize);
            viewGfx.DrawRectangle(pen, timeBarBounds.Left, timeBarBounds.Top - selDecoSize, timeBarBounds.Width - 1, selDecoSize);
            viewGfx.FillRectangle(timeBarBrush, timeBarBounds.Left, timeBarBounds.Bottom - 1, timeBarBounds.Width - 1, selDecoSize);
            viewGfx.DrawRectangle(pen, timeBarBounds.Left, timeBarBounds.Bottom - 1, timeBarBounds.Width - 1, selDecoSize);
        }
    }

    /// <summary>
    /// Places icons from the left edge of the content area, stacked downward, or in a row when
    /// their stacked height would exceed the rectangle. It records each icon's box in iconRects for
    /// hit testing.
    /// </summary>
    protected virtual void DrawAppointmentIcons(Graphics viewGfx, IAppointmentRenderer viewCtrl, Rectangle rectangle)
    {
        int timeBarWidth = viewCtrl.GetTimeBarWidth();
        int timeBarMargin = timeBarWidth / 2;
        bool heightExceeded = false;
        int iconsHeightTotal = 0;
        if (icons != null)
        {
            // Each icon counts its own height plus a margin of half the time-bar width, the same
            // measure GetContentBoundsWithIcons uses.
            foreach (ImageEntry icon in icons) { iconsHeightTotal += timeBarMargin + icon.Icon.Height; }
        }
        if (iconsHeightTotal > rectangle.Height) { heightExceeded = true; }

        // Cleared even when there are no icons, so an earlier layout cannot produce icon hits.
        iconRects.Clear();
        if (icons != null)
        {
            Point location = new Point(rectangle.Left + timeBarWidth + timeBarMargin, rectangle.Top + timeBarMargin);
            Rectangle bounds = GetContentBounds(rectangle, timeBarWidth);
            GraphicsState state = viewGfx.Save();
            try
            {
                // Clip area starts at the first icon position; icons beyond it are cut off but
                // still get hit boxes.
                Rectangle clipBounds = new Rectangle(location, new Size(bounds.Width - 2 * timeBarWidth, bounds.Height - 2 * timeBarMargin));
                viewGfx.SetClip(clipBounds, CombineMode.Intersect);
                foreach (ImageEntry icon in icons)
                {
                    ImageEntry item = icon;
                    Image image = item.Icon;
                    // Stored relative to the rectangle's top-left so the box stays valid when the
                    // view redraws the block elsewhere.
                    Rectangle iconRect = new Rectangle(location.X - rectangle.Left, location.Y - rectangle.Top, image.Width, image.Height);
                    iconRects.Add(new ClipEntry(iconRect, item.DocId));
                    viewGfx.DrawImage(image, location);
                    // Icons advance to the right in row mode and downward otherwise, with a margin
                    // of half the bar width between them.
                    if (heightExceeded) location.Offset(image.Width + timeBarMargin, 0);
                    else location.Offset(0, image.Height + timeBarMargin);
                }
            }
            finally
            {
                viewGfx.Restore(state);
            }
        }
    }

    /// <summary>
    /// Leftmost strip of the full rectangle, timeBarWidth wide and as tall as the rectangle.
    /// </summary>
    protected virtual Rectangle GetTimeBarRectangle(Rectangle rectangle, int timeBarWidth)
    {
        return new Rectangle(rectangle.Location, new Size(timeBarWidth, rectangle.Height));
    }

    public IAppointment GetAppointment() => appointment;
    public bool IsTruncated() => truncated;

    /// <summary>
    /// HitTest here returns only NoHit, Move, ResizeUp, ResizeDown, Text and Icon.
    /// </summary>
    public enum HitTestResult
    {
        NoHit = 0,
        Move = 1,
        ResizeUp = 2,
        ResizeDown = 3,
        Text = 4,
        Icon = 5,
        Create = 6,
    }
}
