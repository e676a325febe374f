using System;

/// <summary>
/// Catching PostconditionFailure does not catch this; catch AppFailure for both.
/// </summary>
public class InvariantFailure: AppFailure 
{
    
    public InvariantFailure():base()
    {
    }
    
    public InvariantFailure(string message):base(message)
    {
    }
    
    public InvariantFailure(string message, Exception innerException):base(message,innerException)
    {
    }
}
