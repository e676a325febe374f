using System;

/// <summary>
/// Unrelated to InvariantFailure, so a handler for one misses the other.
/// </summary>
public class InvariantException2: AppFailure 
{
    
    public InvariantException2( ):base()
    {
    }
    
    public InvariantException2(string message):base(message)
    {
    }
    
    public InvariantException2(string message, Exception innerException):base(message,innerException)
    {
    }
}
