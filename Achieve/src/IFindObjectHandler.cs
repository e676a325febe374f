/*
 * Two calls, select and open, each taking the found object and its sender.
 */
using System;

public interface IFindObjectHandler
{
    void SelectFindObject(Object findObject, object sender);
    void OpenFindObject(Object findObject, object sender);
}
