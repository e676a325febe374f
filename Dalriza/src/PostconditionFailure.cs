/*
 * An AppFailure subtype whose three constructors each pass their arguments unchanged to the
 * matching base constructor.
 */
using System;

public class PostconditionFailure: AppFailure 
{
    
    public PostconditionFailure( ):base()
    {
    }
    
    public PostconditionFailure(string message):base(message)
    {
    }
    
    public PostconditionFailure(string message, Exception innerException):base(message,innerException)
    {
    }
}
