/*
 * Maps a three-state CheckState onto Dalriza.DefaultableBoolean and resolves that to a bool.
 */
using System.Windows.Forms;

public class TriStateConverter {

    public static Dalriza.DefaultableBoolean ToDefaultableBool(CheckState state) {
        // Indeterminate maps to Default, Checked to True, and every other state to False.
        if (state != CheckState.Indeterminate) {
            if (state != CheckState.Checked) {
                return Dalriza.DefaultableBoolean.False;
            }
            return Dalriza.DefaultableBoolean.True;
        }
        return Dalriza.DefaultableBoolean.Default;
    }

    public static bool ToBool(Dalriza.DefaultableBoolean value, bool defaultValue) {
        // Only Default falls back to the caller's value.
        if (value == Dalriza.DefaultableBoolean.Default) {
            return defaultValue;
        }
        return value == Dalriza.DefaultableBoolean.True;
    }
}
