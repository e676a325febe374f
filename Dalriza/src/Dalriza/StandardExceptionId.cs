namespace Dalriza
{
	/// <summary>
	/// The set of Standard ExceptionIds, created so that instances
	/// could persist these identifiers to a file in a human-readable fashion.
	/// </summary>
	public enum StandardExceptionId
	{
		/// <summary>
		/// Each group starts at a base and counts up from it. Argument is 1 and InvalidPrinter is
		/// 21.
		/// </summary>
		SystemExceptionIdBase = 0, // This is the base ID for System exceptions
		Argument,
		Arithmetic,
		ArrayTypeMismatch,
		License,
		Data,
		DBConcurrency,
		Format,
		IndexOutOfRange,
		InvalidCast,
		InvalidOperation,
		IO,
		MemberAccess,
		NotImplemented,
		NotSupported,
		NullReference,
		OutOfMemory,
		Rank,
		Serialization,
		Security,
		StackOverflow,
		InvalidPrinter,

		/// <summary>
		/// InvalidFilterCriteria is 101 and TargetParameterCount is 104.
		/// </summary>
		ApplicationExceptionIdBase = 100, // This is the base ID for Application exceptions
		InvalidFilterCriteria,
		Target,
		TargetInvocation,
		TargetParameterCount,

		/// <summary>
		/// AssertionException is 1001 and PreconditionException is 1004.
		/// </summary>
		UserExceptionIdBase = 1000, // This is the base ID for User exceptions
		AssertionException,
		InvariantException,
		PostconditionException,
		PreconditionException,
	}
}
