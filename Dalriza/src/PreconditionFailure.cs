/*
 * A separate AppFailure subtype, catchable on its own, whose three constructors forward their
 * arguments unchanged to the base.
 */
using System;


public class PreconditionFailure: AppFailure 
{
    
    
    public PreconditionFailure():base()
    {
    }

    public PreconditionFailure(string message):base(message)
    {
    }
    
    
    public PreconditionFailure(string message, Exception innerException):base(message, innerException)
    {
    }
}
