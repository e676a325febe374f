/*
 * Contract that writes itself through an IModelWriter and reads through an IModelReader into an
 * INamedItem.
 */
using System.Runtime.Remoting;

public interface IFieldSerializer {
    string SerializationTypeString { get; }
    void Write(IModelWriter writer, bool hidden);
    void Read(IModelReader reader, INamedItem realSB);
}
