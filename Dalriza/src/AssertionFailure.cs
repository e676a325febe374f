/*
 * Throwable AppFailure subclass whose public constructors pass the message and inner exception on
 * to AppFailure's protected constructors.
 */
using System;

public class AssertionFailure: AppFailure 
{
    public AssertionFailure():base()
    {
    }
    
    public AssertionFailure(string message):base(message)
    {
    }
    
    public AssertionFailure(string message, Exception innerException):base(message,innerException)
    {
    }
}
