/*
 * Base exception deriving from ApplicationException; its constructors are protected, so only
 * subclasses can be created.
 */
using System;


public class AppFailure: ApplicationException 
{
    protected AppFailure()
    {
    }
    protected AppFailure(string message):base(message)
    {
    }
    
    protected AppFailure(string message, Exception innerException):base(message, innerException)
    {
    }
}
