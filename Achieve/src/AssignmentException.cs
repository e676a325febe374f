using System;

/// <summary>
/// Assignment text that names a resource the data set does not hold.
/// </summary>
public class AssignmentException : DataFormatException
{
	public AssignmentException(string resourceName, string message) : base(message, resourceName)
	{
	}
}
