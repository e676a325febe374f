/*
 * Swaps two items of an IList in place through its indexer, using a temporary.
 */
using System.Collections;

public class ListSwapper {

    public static void SwapItems(IList list, int first, int second) {
        object item = list[first];
        list[first] = list[second];
        list[second] = item;
    }
}
