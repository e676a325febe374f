/*
 * A single bool-returning call that takes any object to be shown.
 */
using System;

public interface IFindObjectDisplay
{

    bool ShowFindObject(Object findObject);
}
