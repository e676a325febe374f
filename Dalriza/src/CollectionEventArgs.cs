/*
 * Event arguments that carry a collection, which GetCollection returns exactly as the constructor
 * received it.
 */
using System;
using System.Collections;
using Dalriza.Model;

public class CollectionEventArgs : EventArgs
{
    private ICollection _fields;

    public CollectionEventArgs(ICollection fields)
    {
        _fields = fields;
    }

    public ICollection GetCollection()
    {
        return _fields;
    }
}
