/*
 * Returns a Clone of an ICloneable value; any other value comes back as the same reference.
 */
using System;

public class CloneHelper {

    public static object CloneIfPossible(object value) {
        if (value is ICloneable) {
            return ((ICloneable)value).Clone();
        }
        return value;
    }
}
