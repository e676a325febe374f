/*
 * Report error under the key "CsUnhandledException" that keeps the exception which caused it and a
 * message text, and appends both to Message.
 */
using System;
using System.Windows.Forms;

using Dalriza;

	 /// <summary>
	 /// Report error that carries the exception that caused it and a message text.
	 /// </summary>
	 public class ReportException : ReportErrorBase
		 {
		 private System.Exception mException;
		 private string mMessageText;

		 /// <summary>
		 /// The name comes from sender.Name, so sender must not be null here.
		 /// </summary>
		 public ReportException( INamedItem sender, System.Exception exception, string message ) : base( "CsUnhandledException", sender, sender.Name )
			 {
			 this.mException = exception;
			 this.mMessageText = message;
			 }

		 public ReportException( INamedItem sender, string name, System.Exception exception, string message ) : base( "CsUnhandledException", sender, name )
			 {
			 this.mException = exception;
			 this.mMessageText = message;
			 }

		 public override string Message
			 {
			 get
				 {
                 // For example, base message "X", inner message "Y" and text "Z" give "X; Inner
                 // Exception: Y; Message Text: Z". A null inner exception or null text adds
                 // nothing after its label.
                 return base.Message + "; Inner Exception: " + ( this.mException != null ? this.mException.Message : "" ) + "; Message Text: " + this.mMessageText;
			 }
			 }

		 public System.Exception CapturedException
			 {
			 get
				 {
				 return this.mException;
				 }
			 }
		 }
