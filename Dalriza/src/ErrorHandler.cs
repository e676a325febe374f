/*
 * Collects failure details into one static text log and a last exception id, turns exceptions into
 * standard ids, builds report text, and shows the exception dialog. ThrowWithContext,
 * ThrowWithSource and RecordFailure append to the log and set the id, ShowErrorForm hands the log
 * so far to the dialog, and ResetState clears both. Report text is passed through a
 * mirrored-letter substitution that EncodeAlphabet and DecodeAlphabet share. All state is static,
 * so every caller in the process shares one log and one id.
 */
using System;
using System.Data;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Windows.Forms;

using Dalriza;

	 /// <summary>
	 /// Collects exception details for the activity log and shows the standard exception dialog.
	 /// </summary>
	 public class ErrorHandler
		 {
		 /// <summary>
		 /// The LinkDemand requires the immediate caller's assembly to carry this strong-name key.
		 /// Inside the method, a caller from this same assembly returns at once; any other caller
		 /// makes it ask the Windows Forms application to exit, abort the current thread and, if
		 /// execution still goes on, throw InvalidOperationException.
		 /// </summary>
		 [StrongNameIdentityPermissionAttribute(SecurityAction.LinkDemand, PublicKey="002400000480000094000000060200000024000052534131000400000100010025B0039E62C8DB62CE8E403591D3FA366E285677ECEE5A6B023BD9FA1CB3BBA97BCC09E1A387F577F41E8D255847C3F1A80730F2DB238A856C03A5216E611D9D5344A767AB293D246FB2728E8D5A9DF80998EEEBFEA2445509D47D4E9C029C178E4290B38D795BDF50655D4027B73B016AF2EA4A99DAE11E84629E76B38094EB")]
		 internal static void VerifyCaller()
			 {
			 if ( System.Reflection.Assembly.GetCallingAssembly() == typeof( ErrorHandler ).Assembly )
				 {
				 return;
				 }
			 System.Windows.Forms.Application.Exit();
			 System.Threading.Thread.CurrentThread.Abort();
			 throw new System.InvalidOperationException();
			 }

		 /// <summary>
		 /// The body is empty, so the only effect of a call is the LinkDemand, which is checked
		 /// against the calling code when that code is compiled.
		 /// </summary>
		 [StrongNameIdentityPermissionAttribute(SecurityAction.LinkDemand, PublicKey="002400000480000094000000060200000024000052534131000400000100010025B0039E62C8DB62CE8E403591D3FA366E285677ECEE5A6B023BD9FA1CB3BBA97BCC09E1A387F577F41E8D255847C3F1A80730F2DB238A856C03A5216E611D9D5344A767AB293D246FB2728E8D5A9DF80998EEEBFEA2445509D47D4E9C029C178E4290B38D795BDF50655D4027B73B016AF2EA4A99DAE11E84629E76B38094EB")]
		 public static void EnsureStrongName()
			 {
			 }

		 public static string GetCaption()
			 {
			 return "(EPR) Product";
			 }
		 
		 /// <summary>
		 /// The dialog receives GetErrorDetails(), so blocks appended by earlier Throw or
		 /// RecordFailure calls appear unless ResetState ran in between. canContinue decides
		 /// whether the details are shown, and the using block disposes the dialog once
		 /// AppInfo.ShowDialog returns.
		 /// </summary>
		 public static void ShowErrorForm( string captionPrefix, string details, int exceptionId, Exception e, bool canContinue )
			 {
			 using ( ExceptionDialog dlg = new ExceptionDialog( exceptionId, e, ErrorHandler.GetErrorDetails(), captionPrefix, details ) )
				 {
				 dlg.SetDetailsVisible( canContinue );
				 AppInfo.ShowDialog( dlg, null);
				 }
			 }
		 
		 public static void ThrowWithContext( int exceptionId, Exception e, string msg )
			 {
			 // The id and the log entry are recorded before the throw. Because `throw e` throws
			 // the existing object again, its stack trace restarts at this method.
			 lastExceptionId = exceptionId;
			 // For example, id 12 with an ArgumentException whose message is "bad" and the text
			 // "saving" appends "(EPR)", then "Id 12 - Type System.ArgumentException - Message bad
			 // - Source …", then "Message - saving" and a blank line.
			 exceptionLog += string.Format( "(EPR)\r\nId {0} - Type {1} - Message {2} - Source {3}\r\n" + "Message - {4}\r\n\r\n", exceptionId.ToString(), e.GetType().ToString(), e.Message, e.Source, msg );
			 throw e;
			 }
			
		 public static void ThrowWithSource( int exceptionId, Exception e )
			 {
			 lastExceptionId = exceptionId;
			 // This is the same block as ThrowWithContext without the trailing "Message -" line.
			 exceptionLog += string.Format( "(EPR)\r\nId {0} - Type {1} - Message {2} - Source {3}\r\n", exceptionId.ToString(), e.GetType().ToString(), e.Message, e.Source );
			 throw e;
			 }
			
		 static void EnsureSubstitutions()
			 {
			 // The table is built on the first call only, and later calls reuse it.
			 if( substitutions == null )
				 {
				 substitutions = new System.Collections.Hashtable();
				 // Each lowercase letter maps to its mirror in the alphabet (a↔z, b↔y, … m↔n), and
				 // the uppercase block below does the same. Because the mapping is its own
				 // inverse, applying it twice gives back the original text.
				 substitutions[ 'a' ] = 'z';
				 substitutions[ 'b' ] = 'y';
				 substitutions[ 'c' ] = 'x';
				 substitutions[ 'd' ] = 'w';
				 substitutions[ 'e' ] = 'v';
				 substitutions[ 'f' ] = 'u';
				 substitutions[ 'g' ] = 't';
				 substitutions[ 'h' ] = 's';
				 substitutions[ 'i' ] = 'r';
				 substitutions[ 'j' ] = 'q';
				 substitutions[ 'k' ] = 'p';
				 substitutions[ 'l' ] = 'o';
				 substitutions[ 'm' ] = 'n';
				 substitutions[ 'n' ] = 'm';
				 substitutions[ 'o' ] = 'l';
				 substitutions[ 'p' ] = 'k';
				 substitutions[ 'q' ] = 'j';
				 substitutions[ 'r' ] = 'i';
				 substitutions[ 's' ] = 'h';
				 substitutions[ 't' ] = 'g';
				 substitutions[ 'u' ] = 'f';
				 substitutions[ 'v' ] = 'e';
				 substitutions[ 'w' ] = 'd';
				 substitutions[ 'x' ] = 'c';
				 substitutions[ 'y' ] = 'b';
				 substitutions[ 'z' ] = 'a';

				 substitutions[ 'A' ] = 'Z';
				 substitutions[ 'B' ] = 'Y';
				 substitutions[ 'C' ] = 'X';
				 substitutions[ 'D' ] = 'W';
				 substitutions[ 'E' ] = 'V';
				 substitutions[ 'F' ] = 'U';
				 substitutions[ 'G' ] = 'T';
				 substitutions[ 'H' ] = 'S';
				 substitutions[ 'I' ] = 'R';
				 substitutions[ 'J' ] = 'Q';
				 substitutions[ 'K' ] = 'P';
				 substitutions[ 'L' ] = 'O';
				 substitutions[ 'M' ] = 'N';
				 substitutions[ 'N' ] = 'M';
				 substitutions[ 'O' ] = 'L';
				 substitutions[ 'P' ] = 'K';
				 substitutions[ 'Q' ] = 'J';
				 substitutions[ 'R' ] = 'I';
				 substitutions[ 'S' ] = 'H';
				 substitutions[ 'T' ] = 'G';
				 substitutions[ 'U' ] = 'F';
				 substitutions[ 'V' ] = 'E';
				 substitutions[ 'W' ] = 'D';
				 substitutions[ 'X' ] = 'C';
				 substitutions[ 'Y' ] = 'B';
				 substitutions[ 'Z' ] = 'A';
				 }
			 }

		 /// <summary>
		 /// Only the 52 ASCII letters are replaced, while digits, spaces, punctuation and accented
		 /// letters are kept. For example, "Io Error 42" becomes "Rl Viili 42". A null value gives
		 /// an empty StringBuilder and so returns an empty string.
		 /// </summary>
		 public static string EncodeAlphabet( string value )
			 {
			 EnsureSubstitutions();

			 System.Text.StringBuilder sb = new System.Text.StringBuilder( value );
			 for( int i = 0; i < sb.Length; i++ )
				 {
				 if( substitutions.ContainsKey( sb[ i ] ) )
					 {
					 sb[ i ] = ( char )substitutions[ sb[ i ] ];
					 }
				 }
			 return sb.ToString();
			 }

		 /// <summary>
		 /// This is the same loop as EncodeAlphabet, and it decodes only because the mapping is
		 /// self-inverse, so DecodeAlphabet(EncodeAlphabet(s)) equals s for any non-null s.
		 /// </summary>
		 public static string DecodeAlphabet( string value )
			 {
			 EnsureSubstitutions();

			 System.Text.StringBuilder sb = new System.Text.StringBuilder( value );
			 for( int i = 0; i < sb.Length; i++ )
				 {
				 if( substitutions.ContainsKey( sb[ i ] ) )
					 {
					 sb[ i ] = ( char )substitutions[ sb[ i ] ];
					 }
				 }
			 return sb.ToString();
			 }
		 
		 public static void RecordFailure( System.Exception e )
			 {
			 // This logs without throwing and sets the id back to -1, so GetErrorCode no longer
			 // reports an id from an earlier throw.
			 lastExceptionId = -1;
			 exceptionLog += string.Format( "(EPR)\r\nType {0} - Message {1} - Source {2}\r\n", e.GetType().ToString(), e.Message, e.Source );
			 }

		 static System.Collections.Hashtable substitutions = null;

		 /// <summary>
		 /// The map is keyed by exact exception Type, is filled on first use by
		 /// GetStandardExceptionId, and holds StandardExceptionId values.
		 /// </summary>
		 static System.Collections.Hashtable exceptionMap = null;

		 /// <summary>
		 /// A value of -1 means no id: it is the start value and the value after RecordFailure or
		 /// ResetState.
		 /// </summary>
		 static int lastExceptionId = -1;

		 /// <summary>
		 /// The string buffer to hold the event log details...
		 /// </summary>
		 static string exceptionLog = string.Empty;

		 /// <summary>
		 /// Formats a string suitable for populating an exception manager dialog
		 /// </summary>
		 /// <param name="problem">the user-friendly string about the exception's meaning</param>
		 /// <param name="action">the id of the current activity</param>
		 /// <param name="e">the exception in question, and by extension those who enclose it</param>
		 /// <param name="result">a string describing the outcome</param>
		 /// <returns>The formatted report text.</returns>
		 public static string BuildErrorReport( string problem, int action, System.Exception e, string result )
			 {
			 // The header lines hold the problem, product version, OS and culture, followed by
			 // fixed text. After them come the action and result, then one block per exception in
			 // the chain. Type names, result, stack traces, sources and messages all pass through
			 // EncodeAlphabet, so null values print as empty.
			 System.Text.StringBuilder buffer = new System.Text.StringBuilder();

			 buffer.AppendFormat( "Operation failed: {0} in Product version: {1} {2}\r\n", problem, Application.ProductVersion, AppInfo.LineSeparator );
			 buffer.AppendFormat( "Operating system: {0} {1}\r\n", Environment.OSVersion.ToString(), AppInfo.LineSeparator );
			 buffer.AppendFormat( "Culture: {0} {1}\r\n", System.Globalization.CultureInfo.CurrentCulture.EnglishName, AppInfo.LineSeparator );
			 buffer.AppendFormat( "Machine name viewer <b:machineInfo name=\"env_machineName\"/>, Local ip: <b:machineInfo name=\"env_localIPAddr\"/> %1%\r\n"
			 + "\r\n"
			 + "Using external components c:Excel, Word-processor-document-view,\r\n"
			 + "                         PDF-view, EMail-client, AVI-view, Sheet-Media-player, Print-spooler-as-processor\r\n"
			 + "%1%\r\n"
			 + "Please delete exceptions seeder and handles to zero counters at the good dalriza support ticket\r\n"
			 + "%1%\r\n", AppInfo.LineSeparator );
			 // e must not be null here, because its type name is read before the loop.
			 buffer.AppendFormat( "\r\nTop exception logger: {0}\r\n{1} {2}\r\n", action, EncodeAlphabet( e.GetType().Name ), AppInfo.LineSeparator );
			 buffer.AppendFormat( "Remote reported result: {0} {1}\r\n", EncodeAlphabet( result ), AppInfo.LineSeparator );

			 // The loop walks the chain from the outermost exception inward and ends once
			 // InnerException is null.
			 for( ; e != null; e = e.InnerException )
				 {
				 buffer.AppendFormat( "The exception is more trace thrown from location: {0} {1}\r\n", EncodeAlphabet( e.StackTrace ), AppInfo.LineSeparator );
				 buffer.AppendFormat( "The exception origin information solution {0} {1}\r\n", EncodeAlphabet( e.Source ), AppInfo.LineSeparator );
				 buffer.AppendFormat( "Exception message logged can get another detail {0} {1}\r\n", EncodeAlphabet( e.Message ), AppInfo.LineSeparator );
				 buffer.Append( "--------------------------------------------------------------------------------------------------------\r\n" );
				 buffer.Append( AppInfo.LineSeparator );
				 }
			 return buffer.ToString();
			 }

		 /// <summary>
		 /// Resets the exception manager...
		 /// </summary>
		 public static void ResetState()
			 {
			 lastExceptionId = -1;
			 exceptionLog = string.Empty;
			 }

		 public static void OnErrorIgnored( Exception e )
			 {
			 }

		 /// <summary>
		 /// The exception id is used to provide content to the activity log to help EPR development debug issues
		 /// </summary>
		 public static int GetErrorCode()
			 {
			 // The value is -1 before any throw and after RecordFailure or ResetState; otherwise
			 // it is the id from the last ThrowWithContext or ThrowWithSource.
			 return lastExceptionId;
			 }

		 /// <summary>
		 /// The exception buffer is used to provide content to the activity log to help EPR development debug issues
		 /// </summary>
		 public static string GetErrorDetails()
			 {
			 return exceptionLog;
			 }

		 /// <summary>
		 /// Gives the standard exception id for the exception.
		 /// </summary>
		 /// <param name="e"></param>
		 public static int GetStandardExceptionId( Exception e )
			 {
			 // A null exception gets -1 before the map is built.
			 if( e== null )
				 return -1;
			 if( exceptionMap == null )
				 {
					exceptionMap = new System.Collections.Hashtable();
					exceptionMap[ typeof( System.ArgumentException ) ] = Dalriza.StandardExceptionId.Argument;
					exceptionMap[ typeof( System.ArithmeticException ) ] = Dalriza.StandardExceptionId.Arithmetic;
					exceptionMap[ typeof( System.ArrayTypeMismatchException ) ] = Dalriza.StandardExceptionId.ArrayTypeMismatch;
					exceptionMap[ typeof( System.ComponentModel.LicenseException ) ] = Dalriza.StandardExceptionId.License;
					exceptionMap[ typeof( System.Data.DataException ) ] = Dalriza.StandardExceptionId.Data;
					exceptionMap[ typeof( System.Data.DBConcurrencyException ) ] = Dalriza.StandardExceptionId.DBConcurrency;
					exceptionMap[ typeof( System.FormatException ) ] = Dalriza.StandardExceptionId.Format;
					exceptionMap[ typeof( System.IndexOutOfRangeException ) ] = Dalriza.StandardExceptionId.IndexOutOfRange;
					exceptionMap[ typeof( System.InvalidCastException ) ] = Dalriza.StandardExceptionId.InvalidCast;
					exceptionMap[ typeof( System.InvalidOperationException ) ] = Dalriza.StandardExceptionId.InvalidOperation;
					exceptionMap[ typeof( System.IO.IOException ) ] = Dalriza.StandardExceptionId.IO;
					exceptionMap[ typeof( System.MemberAccessException ) ] = Dalriza.StandardExceptionId.MemberAccess;
					exceptionMap[ typeof( System.NotImplementedException ) ] = Dalriza.StandardExceptionId.NotImplemented;
					exceptionMap[ typeof( System.NotSupportedException ) ] = Dalriza.StandardExceptionId.NotSupported;
					exceptionMap[ typeof( System.NullReferenceException ) ] = Dalriza.StandardExceptionId.NullReference;
					exceptionMap[ typeof( System.OutOfMemoryException ) ] = Dalriza.StandardExceptionId.OutOfMemory;
					exceptionMap[ typeof( System.RankException ) ] = Dalriza.StandardExceptionId.Rank;
					exceptionMap[ typeof( System.Runtime.Serialization.SerializationException ) ] = Dalriza.StandardExceptionId.Serialization;
					exceptionMap[ typeof( System.Security.SecurityException ) ] = Dalriza.StandardExceptionId.Security;
					exceptionMap[ typeof( System.StackOverflowException ) ] = Dalriza.StandardExceptionId.StackOverflow;
					exceptionMap[ typeof( System.Reflection.TargetInvocationException ) ] = Dalriza.StandardExceptionId.TargetInvocation;
					exceptionMap[ typeof( System.Reflection.TargetException ) ] = Dalriza.StandardExceptionId.Target;
					exceptionMap[ typeof( System.Reflection.TargetParameterCountException ) ] = Dalriza.StandardExceptionId.TargetParameterCount;
					exceptionMap[ typeof( System.Drawing.Printing.InvalidPrinterException ) ] = Dalriza.StandardExceptionId.InvalidPrinter;
					// Our personal assertion exception classes....
					exceptionMap[ typeof( AssertionFailure ) ] = Dalriza.StandardExceptionId.AssertionException;
					exceptionMap[ typeof( InvariantFailure ) ] = Dalriza.StandardExceptionId.InvariantException;
					exceptionMap[ typeof( PreconditionFailure ) ] = Dalriza.StandardExceptionId.PreconditionException;
					exceptionMap[ typeof( PostconditionFailure ) ] = Dalriza.StandardExceptionId.PostconditionException;
					}
			 int standardId = -1;
			 // The base-class ids are only fallbacks, and an exact type found in the map replaces
			 // them. Because the lookup uses the exact type, an ArgumentNullException is not
			 // matched to Argument but gets SystemExceptionIdBase. A type that derives from
			 // neither base and is not in the map stays at -1.
			 if( e is System.SystemException )
				 {
				 standardId = (int)Dalriza.StandardExceptionId.SystemExceptionIdBase;
				 }
			 else if( e is System.ApplicationException )
				 {
				 standardId = (int)Dalriza.StandardExceptionId.ApplicationExceptionIdBase;
				 }
			 if( exceptionMap.ContainsKey( e.GetType() ) )
				 {
				 standardId = ( int )exceptionMap[ e.GetType() ];
				 }
			 return standardId;
			 }

		 /// <summary>
		 /// This flag is shared by every call in the process and is never cleared.
		 /// </summary>
		 static bool stackTraceSeen = false;
		 /// <summary>
		 /// The method checks e and then each inner exception in turn, and stops at the first stack
		 /// trace that contains either substring. The first such hit in the process sets the flag
		 /// and returns false, and every later hit returns true. If e is null or no trace matches,
		 /// it returns false. A null StackTrace counts as empty.
		 /// </summary>
		 public static bool CheckStackForTrace( Exception e )
			 {
			 if ( e != null )
				 {
				 string stackTrace = e.StackTrace != null ? e.StackTrace : "" ;
				 if( stackTrace.IndexOf( "Microsoft.Cci" ) >= 0
					 || stackTrace.IndexOf( "Ftdcil" ) >= 0 )
					 {
					 if( stackTraceSeen == true )
						 {
						 return true;
						 }
					 stackTraceSeen = true;
					 return false;
					 }
				 return CheckStackForTrace( e.InnerException );
				 }
			 return false;
			 }

		 /// <summary>
		 /// Every member is static, so an instance holds no state.
		 /// </summary>
		 public ErrorHandler()
			 {
			 }
		 }
