/*
 * Static contract checks whose calls are removed from a caller's build unless one of the listed
 * conditional compilation symbols is defined there, and in that case their argument expressions
 * are not evaluated either. Require methods handle a failure by building a formatted text. They
 * pass that text, with a new ArgumentException or ArgumentNullException whose message is
 * ErrorHandler.GetErrorCode(), to ErrorHandler.ThrowWithContext. Assert methods branch on the
 * shared Enabled flag. When it is true they call Trace.Assert under the asserting guard. When it
 * is false, which is the static field's default, a false condition goes to
 * ErrorHandler.ThrowWithContext with an exception type chosen by the method family.
 */
using System;
using System.Diagnostics;

public sealed class ContractChecks
{
	/// <summary>
	/// Backing field for Enabled. As a static bool it starts false, which makes UseErrorHandler
	/// true, so assert failures go to ErrorHandler until something sets Enabled.
	/// </summary>
	private static bool enabled;
	/// <summary>
	/// Reentrancy guard shared by every Assert method: while one Trace.Assert call is running, a
	/// nested Assert call returns without checking its condition. It is a plain static field, so
	/// all threads share it.
	/// </summary>
	private static bool asserting;
	/// <summary>
	/// Compiled in under TELNOLIX_CHECK_ARGUMENTS or TELNOLIX_CHECK_ALL, and DebuggerStepThrough
	/// makes the debugger step over the body. Unlike the Assert methods, the Require methods ignore
	/// Enabled and take the ErrorHandler path whenever they fail.
	/// </summary>
	[Conditional("TELNOLIX_CHECK_ARGUMENTS"), Conditional("TELNOLIX_CHECK_ALL"), DebuggerStepThrough]
	public static void RequireArgument(bool condition, string argumentName, object value, string message)
	{
		if (!condition)
		{
			// The argument name, the value rendered through ToString and the caller's message fill
			// a format string returned by StringDecryptor.Decrypt. A null name or null value is
			// substituted first, so Format gets no null for them.
			string s = string.Format(StringDecryptor.Decrypt("ᒲᒪᒻᒰᒑᓤᒙᓦᒕᓤᒚᓦᒒᒖᓤᒛᓦ"), argumentName ?? StringDecryptor.Decrypt(""), value?.ToString() ?? StringDecryptor.Decrypt("ᓗᓞᓕᓕ"), message);
			// The exception carries only the error code from ErrorHandler.GetErrorCode(), and the
			// formatted text travels separately as the context argument. Every call to
			// ThrowWithContext in this class passes -1 as its first argument.
			ErrorHandler.ThrowWithContext(-1, new ArgumentException(ErrorHandler.GetErrorCode().ToString()), s);
			return;
		}
	}
	[Conditional("TELNOLIX_CHECK_ARGUMENTS"), Conditional("TELNOLIX_CHECK_ALL"), DebuggerStepThrough]
	public static void RequireArgumentValue(bool condition, string argumentName, object value)
	{
		if (!condition)
		{
			// Same flow as RequireArgument, but the format string takes only the name and the
			// value, with no caller message.
			string message = string.Format(StringDecryptor.Decrypt("ᒲᒪᒻᒰᒑᓤᒙᓦᒕᓤᒚᓦᒒ"), argumentName ?? StringDecryptor.Decrypt(""), value?.ToString() ?? StringDecryptor.Decrypt("ᓗᓞᓕᓕ"));
			ErrorHandler.ThrowWithContext(-1, new ArgumentException(ErrorHandler.GetErrorCode().ToString()), message);
			return;
		}
	}
	[Conditional("TELNOLIX_CHECK_ARGUMENTS"), Conditional("TELNOLIX_CHECK_ALL"), DebuggerStepThrough]
	public static void RequireNotNullArgument(string argumentName, object value, string message)
	{
		if (value == null)
		{
			// Reports through ArgumentNullException, and the format takes the argument name and
			// the caller's message; the value itself is not shown.
			string text = string.Format(StringDecryptor.Decrypt("ᒷᓞᓕᓕᒪᒻᒰᒑᓤᒙᓦᒒᒖᓤᒚᓦ"), argumentName ?? StringDecryptor.Decrypt(""), message);
			ErrorHandler.ThrowWithContext(-1, new ArgumentNullException(ErrorHandler.GetErrorCode().ToString()), text);
			return;
		}
	}
	[Conditional("TELNOLIX_CHECK_ARGUMENTS"), Conditional("TELNOLIX_CHECK_ALL"), DebuggerStepThrough]
	public static void RequireNotNullValue(string argumentName, object value)
	{
		if (value == null)
		{
			string text = string.Format(StringDecryptor.Decrypt("ᒷᓞᓕᓕᒪᒻᒰᒑᓤᒙᓦᒒ"), argumentName ?? StringDecryptor.Decrypt(""));
			ErrorHandler.ThrowWithContext(-1, new ArgumentNullException(ErrorHandler.GetErrorCode().ToString()), text);
			return;
		}
	}
	/// <summary>
	/// Compiled in under the precondition, invariant, postcondition or all symbols, which makes it
	/// the widest of the Assert families. On the ErrorHandler path a failure uses
	/// PreconditionFailure.
	/// </summary>
	[Conditional("TELNOLIX_CHECK_POSTCONDITION"), Conditional("TELNOLIX_CHECK_INVARIANT"), Conditional("TELNOLIX_CHECK_PRECONDITION"), Conditional("TELNOLIX_CHECK_ALL"), DebuggerStepThrough]
	public static void AssertPrecondition(bool condition, string message)
	{
		// When Enabled is true the condition is passed straight to Trace.Assert, which itself
		// decides whether to report.
		if (!UseErrorHandler)
		{
			// Skipping while asserting is set stops a nested Assert call made during Trace.Assert
			// from recursing.
			if (!asserting)
			{
				asserting = true;
				try
				{
					// The message is a fixed decrypted prefix joined to the caller's message.
					Trace.Assert(condition, StringDecryptor.Decrypt("ᒹᓛᓎᓌᓘᓗᓍᓒᓝᓒᓘᓗᒣᒉ") + message);
					return;
				}
				finally
				{
					// The reset sits in finally so that an exception leaving Trace.Assert does not
					// leave the guard set and silence every later Trace-path assert.
					asserting = false;
				}
			}
			return;
		}
		// On the ErrorHandler path a true condition does nothing; only a false one builds the
		// exception.
		if (!condition)
		{
			ErrorHandler.ThrowWithContext(-1, new PreconditionFailure(ErrorHandler.GetErrorCode().ToString()), message);
			return;
		}
	}
	/// <summary>
	/// Same as AssertPrecondition except that the cause becomes the inner exception of
	/// PreconditionFailure. The Trace.Assert path does not use the cause.
	/// </summary>
	[Conditional("TELNOLIX_CHECK_POSTCONDITION"), Conditional("TELNOLIX_CHECK_INVARIANT"), Conditional("TELNOLIX_CHECK_PRECONDITION"), DebuggerStepThrough, Conditional("TELNOLIX_CHECK_ALL")]
	public static void AssertPreconditionWithCause(bool condition, string message, Exception cause)
	{
		if (!UseErrorHandler)
		{
			if (!asserting)
			{
				asserting = true;
				try
				{
					Trace.Assert(condition, StringDecryptor.Decrypt("ᒹᓛᓎᓌᓘᓗᓍᓒᓝᓒᓘᓗᒣᒉ") + message);
					return;
				}
				finally
				{
					asserting = false;
				}
			}
			return;
		}
		if (!condition)
		{
			ErrorHandler.ThrowWithContext(-1, new PreconditionFailure(ErrorHandler.GetErrorCode().ToString(), cause), message);
			return;
		}
	}
	/// <summary>
	/// Form without a caller message: both paths use a fixed decrypted text instead.
	/// </summary>
	[Conditional("TELNOLIX_CHECK_POSTCONDITION"), Conditional("TELNOLIX_CHECK_INVARIANT"), Conditional("TELNOLIX_CHECK_PRECONDITION"), DebuggerStepThrough, Conditional("TELNOLIX_CHECK_ALL")]
	public static void AssertPreconditionHolds(bool condition)
	{
		if (!UseErrorHandler)
		{
			if (!asserting)
			{
				asserting = true;
				try
				{
					Trace.Assert(condition, StringDecryptor.Decrypt("ᒹᓛᓎᓌᓘᓗᓍᓒᓝᓒᓘᓗᒉᓏᓊᓒᓕᓎᓍᒗ"));
					return;
				}
				finally
				{
					asserting = false;
				}
			}
			return;
		}
		if (!condition)
		{
			ErrorHandler.ThrowWithContext(-1, new PreconditionFailure(ErrorHandler.GetErrorCode().ToString()), StringDecryptor.Decrypt("ᒹᓛᓎᓌᓘᓗᓍᓒᓝᓒᓘᓗᒉᓏᓊᓒᓕᓎᓍᒗ"));
			return;
		}
	}
	/// <summary>
	/// Compiled in under the postcondition, invariant or all symbols but not the precondition one.
	/// On the ErrorHandler path a failure uses PostconditionFailure.
	/// </summary>
	[Conditional("TELNOLIX_CHECK_POSTCONDITION"), Conditional("TELNOLIX_CHECK_INVARIANT"), Conditional("TELNOLIX_CHECK_ALL"), DebuggerStepThrough]
	public static void AssertInvariant(bool condition, string message)
	{
		if (!UseErrorHandler)
		{
			if (!asserting)
			{
				asserting = true;
				try
				{
					Trace.Assert(condition, StringDecryptor.Decrypt("ᒹᓘᓜᓝᓌᓘᓗᓍᓒᓝᓒᓘᓗᒣᒉ") + message);
					return;
				}
				finally
				{
					asserting = false;
				}
			}
			return;
		}
		if (!condition)
		{
			ErrorHandler.ThrowWithContext(-1, new PostconditionFailure(ErrorHandler.GetErrorCode().ToString()), message);
			return;
		}
	}
	/// <summary>
	/// Cause form of AssertInvariant; the cause is attached to PostconditionFailure only on the
	/// ErrorHandler path.
	/// </summary>
	[Conditional("TELNOLIX_CHECK_INVARIANT"), Conditional("TELNOLIX_CHECK_POSTCONDITION"), Conditional("TELNOLIX_CHECK_ALL"), DebuggerStepThrough]
	public static void AssertInvariantWithCause(bool condition, string message, Exception cause)
	{
		if (!UseErrorHandler)
		{
			if (!asserting)
			{
				asserting = true;
				try
				{
					Trace.Assert(condition, StringDecryptor.Decrypt("ᒹᓘᓜᓝᓌᓘᓗᓍᓒᓝᓒᓘᓗᒣᒉ") + message);
					return;
				}
				finally
				{
					asserting = false;
				}
			}
			return;
		}
		if (!condition)
		{
			ErrorHandler.ThrowWithContext(-1, new PostconditionFailure(ErrorHandler.GetErrorCode().ToString(), cause), message);
			return;
		}
	}
	[Conditional("TELNOLIX_CHECK_POSTCONDITION"), Conditional("TELNOLIX_CHECK_INVARIANT"), Conditional("TELNOLIX_CHECK_ALL"), DebuggerStepThrough]
	public static void AssertInvariantHolds(bool condition)
	{
		if (!UseErrorHandler)
		{
			if (!asserting)
			{
				asserting = true;
				try
				{
					Trace.Assert(condition, StringDecryptor.Decrypt("ᒹᓘᓜᓝᓌᓘᓗᓍᓒᓝᓒᓘᓗᒉᓏᓊᓒᓕᓎᓍᒗ"));
					return;
				}
				finally
				{
					asserting = false;
				}
			}
			return;
		}
		if (!condition)
		{
			ErrorHandler.ThrowWithContext(-1, new PostconditionFailure(ErrorHandler.GetErrorCode().ToString()), StringDecryptor.Decrypt("ᒹᓘᓜᓝᓌᓘᓗᓍᓒᓝᓒᓘᓗᒉᓏᓊᓒᓕᓎᓍᒗ"));
			return;
		}
	}
	/// <summary>
	/// Compiled in only under the invariant or all symbols. On the ErrorHandler path a failure uses
	/// InvariantFailure.
	/// </summary>
	[Conditional("TELNOLIX_CHECK_INVARIANT"), Conditional("TELNOLIX_CHECK_ALL"), DebuggerStepThrough]
	public static void AssertState(bool condition, string message)
	{
		if (!UseErrorHandler)
		{
			if (!asserting)
			{
				asserting = true;
				try
				{
					Trace.Assert(condition, StringDecryptor.Decrypt("ᒲᓗᓟᓊᓛᓒᓊᓗᓝᒣᒉ") + message);
					return;
				}
				finally
				{
					asserting = false;
				}
			}
			return;
		}
		if (!condition)
		{
			ErrorHandler.ThrowWithContext(-1, new InvariantFailure(ErrorHandler.GetErrorCode().ToString()), message);
			return;
		}
	}
	[Conditional("TELNOLIX_CHECK_INVARIANT"), Conditional("TELNOLIX_CHECK_ALL"), DebuggerStepThrough]
	public static void AssertStateWithCause(bool condition, string message, Exception cause)
	{
		if (!UseErrorHandler)
		{
			if (!asserting)
			{
				asserting = true;
				try
				{
					Trace.Assert(condition, StringDecryptor.Decrypt("ᒲᓗᓟᓊᓛᓒᓊᓗᓝᒣᒉ") + message);
					return;
				}
				finally
				{
					asserting = false;
				}
			}
			return;
		}
		if (!condition)
		{
			ErrorHandler.ThrowWithContext(-1, new InvariantFailure(ErrorHandler.GetErrorCode().ToString(), cause), message);
			return;
		}
	}
	[Conditional("TELNOLIX_CHECK_INVARIANT"), Conditional("TELNOLIX_CHECK_ALL"), DebuggerStepThrough]
	public static void AssertStateHolds(bool condition)
	{
		if (!UseErrorHandler)
		{
			if (!asserting)
			{
				asserting = true;
				try
				{
					Trace.Assert(condition, StringDecryptor.Decrypt("ᒲᓗᓟᓊᓛᓒᓊᓗᓝᒉᓏᓊᓒᓕᓎᓍᒗ"));
					return;
				}
				finally
				{
					asserting = false;
				}
			}
			return;
		}
		if (!condition)
		{
			ErrorHandler.ThrowWithContext(-1, new InvariantFailure(ErrorHandler.GetErrorCode().ToString()), StringDecryptor.Decrypt("ᒲᓗᓟᓊᓛᓒᓊᓗᓝᒉᓏᓊᓒᓕᓎᓍᒗ"));
			return;
		}
	}
	/// <summary>
	/// Compiled in under TELNOLIX_CHECK_VERIFY or TELNOLIX_CHECK_ALL. On the ErrorHandler path a
	/// failure uses AssertionFailure.
	/// </summary>
	[Conditional("TELNOLIX_CHECK_ALL"), Conditional("TELNOLIX_CHECK_VERIFY"), DebuggerStepThrough]
	public static void AssertVerify(bool condition, string message)
	{
		if (!UseErrorHandler)
		{
			if (!asserting)
			{
				asserting = true;
				try
				{
					Trace.Assert(condition, StringDecryptor.Decrypt("ᒪᓜᓜᓎᓛᓝᓒᓘᓗᒣᒉ") + message);
					return;
				}
				finally
				{
					asserting = false;
				}
			}
			return;
		}
		if (!condition)
		{
			ErrorHandler.ThrowWithContext(-1, new AssertionFailure(ErrorHandler.GetErrorCode().ToString()), message);
			return;
		}
	}
	[Conditional("TELNOLIX_CHECK_VERIFY"), Conditional("TELNOLIX_CHECK_ALL"), DebuggerStepThrough]
	public static void AssertVerifyWithCause(bool condition, string message, Exception cause)
	{
		if (!UseErrorHandler)
		{
			if (!asserting)
			{
				asserting = true;
				try
				{
					Trace.Assert(condition, StringDecryptor.Decrypt("ᒪᓜᓜᓎᓛᓝᓒᓘᓗᒣᒉ") + message);
					return;
				}
				finally
				{
					asserting = false;
				}
			}
			return;
		}
		if (!condition)
		{
			ErrorHandler.ThrowWithContext(-1, new AssertionFailure(ErrorHandler.GetErrorCode().ToString(), cause), message);
			return;
		}
	}
	[Conditional("TELNOLIX_CHECK_VERIFY"), Conditional("TELNOLIX_CHECK_ALL"), DebuggerStepThrough]
	public static void AssertVerifyHolds(bool condition)
	{
		if (!UseErrorHandler)
		{
			if (!asserting)
			{
				asserting = true;
				try
				{
					Trace.Assert(condition, StringDecryptor.Decrypt("ᒪᓜᓜᓎᓛᓝᓒᓘᓗᒉᓏᓊᓒᓕᓎᓍᒗ"));
					return;
				}
				finally
				{
					asserting = false;
				}
			}
			return;
		}
		if (!condition)
		{
			// This path passes a different decrypted text from the one the Trace.Assert branch
			// above uses.
			ErrorHandler.ThrowWithContext(-1, new AssertionFailure(ErrorHandler.GetErrorCode().ToString()), StringDecryptor.Decrypt("ᒼᓝᓛᓘᓗᓐᒉᓊᓜᓜᓎᓛᓒᓘᓗᒉᓏᓊᓒᓕᓎᓍᒗ"));
			return;
		}
	}
	/// <summary>
	/// Compiled in only when TELNOLIX_CHECK_ALL is defined. The message goes to Trace.Assert with no
	/// prefix.
	/// </summary>
	[Conditional("TELNOLIX_CHECK_ALL"), DebuggerStepThrough]
	public static void AssertAlways(bool condition, string message)
	{
		if (!UseErrorHandler)
		{
			if (!asserting)
			{
				asserting = true;
				try
				{
					Trace.Assert(condition, message);
					return;
				}
				finally
				{
					asserting = false;
				}
			}
			return;
		}
		if (!condition)
		{
			ErrorHandler.ThrowWithContext(-1, new AssertionFailure(ErrorHandler.GetErrorCode().ToString()), message);
			return;
		}
	}
	/// <summary>
	/// Message-less form of AssertAlways, compiled in only under TELNOLIX_CHECK_ALL, and it uses
	/// AssertionFailure on the ErrorHandler path.
	/// </summary>
	[DebuggerStepThrough, Conditional("TELNOLIX_CHECK_ALL")]
	public static void AssertAlwaysHolds(bool condition)
	{
		if (!UseErrorHandler)
		{
			if (!asserting)
			{
				asserting = true;
				try
				{
					Trace.Assert(condition, StringDecryptor.Decrypt("ᒪᓜᓜᓎᓛᓝᓒᓘᓗᒉᓏᓊᓒᓕᓎᓍᒗ"));
					return;
				}
				finally
				{
					asserting = false;
				}
			}
			return;
		}
		if (!condition)
		{
			ErrorHandler.ThrowWithContext(-1, new AssertionFailure(ErrorHandler.GetErrorCode().ToString()), StringDecryptor.Decrypt("ᒪᓜᓜᓎᓛᓝᓒᓘᓗᒉᓏᓊᓒᓕᓎᓍᒗ"));
			return;
		}
	}
	/// <summary>
	/// True sends every Assert method to Trace.Assert and false sends them to ErrorHandler; the
	/// Require methods never read it. The value is unsynchronized static state, so a change affects
	/// all callers at once.
	/// </summary>
	public static bool Enabled
	{
		get
		{
			return enabled;
		}
		set
		{
			enabled = value;
		}
	}
	/// <summary>
	/// The private constructor leaves the class usable only through its static members.
	/// </summary>
	private ContractChecks()
	{
	}
	/// <summary>
	/// Inverse of Enabled, read at the start of each Assert method to choose the reporting path.
	/// </summary>
	private static bool UseErrorHandler
	{
		get
		{
			return !enabled;
		}
	}
}
