using System;
using System.IO;

#region interface IStreamSerializer

/// <summary>
/// Interface for the model serialization formatter
/// that allows us to mock it out cleanly
/// </summary>

public interface IStreamSerializer
{
	bool HasSurrogate(Type fieldType);
	void Save(Stream stream, object rootObject);
	/// <summary>
	/// This overload loads into an existing root, whereas Load(Stream) creates a new one.
	/// </summary>
	void Load(Stream stream, object rootObject);

	object Load(Stream stream);

	/// <summary>
	/// The binder is used to resolve types during load.
	/// </summary>
	IObjectBinder Binder {get; set;}
}
#endregion IStreamSerializer
