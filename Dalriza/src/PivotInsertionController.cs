/// <summary>
/// Makes a plain Left or Right key carry an existing range along instead of collapsing it. Current
/// and pivot are read, and their slot distance measured, before the base moves anything.
/// Afterwards, if the base handled the key, Shift was up and the two positions had differed, the
/// pivot is set to the new current position shifted by that distance. Both positions must be
/// TimeSlot, or the casts throw InvalidCastException.
/// </summary>
public class PivotInsertionController : InsertionController
{
    public PivotInsertionController(IInsertionPointNavigator provider, bool mouseSingleClickSelect, bool controlToSelect) 
		: base(provider, mouseSingleClickSelect, controlToSelect)
    {
    }

    public override bool OnKeyDown(System.Windows.Forms.KeyEventArgs e) 
    {
        TimeSlot currentPosition = (TimeSlot)GetInsertionClient().GetCurrentInsertionPosition();
        TimeSlot pivotPosition = (TimeSlot)GetInsertionClient().GetPivotInsertionPosition();

        bool flag = currentPosition.Matches(pivotPosition);
        int flagValue = TimeSlot.SlotsBetween( pivotPosition, currentPosition );

        bool handled = base.OnKeyDown(e);

        if ( handled )
        {
            // If there was a selection, move the pivot along with the current position
            if ( !e.Shift && !flag)
            {
                currentPosition = (TimeSlot)GetInsertionClient().GetCurrentInsertionPosition();

                switch (e.KeyCode) 
                {
                    case System.Windows.Forms.Keys.Left :
                        // Left and Right are handled the same way. For other keys the pivot stays
                        // where the base set it.
                        pivotPosition = currentPosition;
                        pivotPosition.Shift(flagValue);
                        GetInsertionClient().SetPivotInsertionPosition(pivotPosition);
                        break;
                    case System.Windows.Forms.Keys.Right :
                        pivotPosition = currentPosition;
                        pivotPosition.Shift(flagValue);
                        GetInsertionClient().SetPivotInsertionPosition(pivotPosition);
                        break;
                }
            }
        }
        return handled;
    }
}
