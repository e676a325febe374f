/*
 * A control that never takes focus and paints an etched two-pixel line: along its top edge when
 * horizontal, down its left edge otherwise.
 */
using System.Windows.Forms;
using System.Drawing;
using Dalriza;

public class SeparatorBar : System.Windows.Forms.Control
{
    SeparatorBarOrientation _orientation;

    public SeparatorBar()
    {
        TabStop = false;
        // ResizeRedraw repaints the whole control when it is resized, so the line keeps spanning
        // the full width or height.
        SetStyle(ControlStyles.ResizeRedraw, true);
    }
    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (GetOrientation()==SeparatorBarOrientation.Horizontal)
        {
            ControlPaint.DrawBorder3D(e.Graphics, 0, 0, Width, 2, Border3DStyle.Etched, Border3DSide.Top|Border3DSide.Bottom);
        }
        else
        {
            ControlPaint.DrawBorder3D(e.Graphics, 0, 0, 2, Height, Border3DStyle.Etched, Border3DSide.Left|Border3DSide.Right);
        }
    }

    public SeparatorBarOrientation GetOrientation()
    {
        return _orientation;
    }

    public void SetOrientation(SeparatorBarOrientation value)
    {
        _orientation = value;
    }
}
