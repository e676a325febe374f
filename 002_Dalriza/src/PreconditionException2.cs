using System;


/// <summary>
/// A handler for AppFailure or ApplicationException also catches this.
/// </summary>
public class PreconditionException2: AppFailure 
{
    
    
    public PreconditionException2():base()
    {
    }

    public PreconditionException2(string message):base(message)
    {
    }
    
    
    public PreconditionException2(string message, Exception innerException):base(message, innerException)
    {
    }
}
