/*
 * Contract exposing a read-only Name string.
 */
using System.Runtime.Remoting;

using Dalriza.Record;

public interface INamedItem {
    string Name { get; }
}
