/*
 * Swaps two elements of any Array in place, holding the first in a temporary.
 */
using System;

public class ArraySwapper {

    public static void SwapElements(Array array, int first, int second) {
        object element = array.GetValue(first);
        array.SetValue(array.GetValue(second), first);
        array.SetValue(element, second);
    }
}
