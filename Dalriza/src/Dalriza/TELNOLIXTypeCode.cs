namespace Dalriza
{
	/// <summary>
	/// The TELNOLIXTypeCode enum is similar to the System.TypeCode enum that
	/// is used by System.Convert.  It identifies the primitive type
	/// of an object.
	/// </summary>
	public enum TELNOLIXTypeCode
	{
		Boolean,
		Byte,
		Char,
		DateTime,
		DBNull,
		Decimal,
		Double,
		Empty,
		Guid,
		Int16,
		Int32,
		Int64,
		SByte,
		Single,
		String,
		UInt16,
		UInt32,
        UInt64,
		TimeSpan,
		ByteArray,
		ModelSerializable,

		Internal, // Indicates internal data, that isn't user-facing, such as a tag
	}
}
