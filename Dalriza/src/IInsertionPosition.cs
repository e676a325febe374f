/*
 * Comparable position that can also test whether it matches another position.
 */
using System;
using System.Runtime.CompilerServices;

public interface IInsertionPosition : IComparable
{
    bool Matches(IInsertionPosition target);
}
