/*
 * Converts single values to and from text tagged with a TELNOLIXTypeCode. GetTypeCode picks the
 * code for a value, ToText writes the value under that code, and FromText reads it back, so a
 * caller must keep the code with the text and pass the same code when reading. Primitive types use
 * XmlConvert's culture-independent formats and byte arrays become Base64. Values accepted by
 * StoreHeader.IsPersistable are saved by BinaryFormatterWrapper and carried as Base64 text.
 */
using System;
using System.IO;
using Dalriza;

public class TypedValueConverter
{
	/// <summary>
	/// The private constructor limits the class to its static members.
	/// </summary>
	private TypedValueConverter()
	{
	}

	/// <summary>
	/// A null reference yields Empty; otherwise the CLR type code of the runtime type decides, and
	/// only TypeCode.Object needs the extra checks below.
	/// </summary>
	public static TELNOLIXTypeCode GetTypeCode(object value)
	{
		if(value == null)
			return TELNOLIXTypeCode.Empty;

		switch(Type.GetTypeCode(value.GetType()))
		{
			case TypeCode.Boolean:
				return TELNOLIXTypeCode.Boolean;

			case TypeCode.Byte:
				return TELNOLIXTypeCode.Byte;

			case TypeCode.Char:
				return TELNOLIXTypeCode.Char;

			case TypeCode.DateTime:
				return TELNOLIXTypeCode.DateTime;
			
			case TypeCode.DBNull:
				return TELNOLIXTypeCode.DBNull;

			case TypeCode.Decimal:
				return TELNOLIXTypeCode.Decimal;

			case TypeCode.Double:
				return TELNOLIXTypeCode.Double;

			case TypeCode.Empty:
				return TELNOLIXTypeCode.Empty;

			case TypeCode.Int16:
				return TELNOLIXTypeCode.Int16;

			case TypeCode.Int32:
				return TELNOLIXTypeCode.Int32;

			case TypeCode.Int64:
				return TELNOLIXTypeCode.Int64;

			case TypeCode.SByte:
				return TELNOLIXTypeCode.SByte;

			case TypeCode.Single:
				return TELNOLIXTypeCode.Single;

			case TypeCode.String:
				return TELNOLIXTypeCode.String;

			case TypeCode.UInt16:
				return TELNOLIXTypeCode.UInt16;

			case TypeCode.UInt32:
				return TELNOLIXTypeCode.UInt32;

			case TypeCode.UInt64:
				return TELNOLIXTypeCode.UInt64;

			case TypeCode.Object:
				// The checks run in order, so a value that is both an IFieldSerializer and
				// persistable gets ModelSerializable; a value matching none of them throws
				// ArgumentException naming its type.
				if(value is byte[])
					return TELNOLIXTypeCode.ByteArray;
				if(value is System.Guid)
					return TELNOLIXTypeCode.Guid;
				if(value is TimeSpan)
					return TELNOLIXTypeCode.TimeSpan;
				if(value is IFieldSerializer)
					return TELNOLIXTypeCode.ModelSerializable;
				if(StoreHeader.IsPersistable(value))
					return TELNOLIXTypeCode.Internal;
				
				throw new ArgumentException(String.Format("{0} is not a supported object type.", value.GetType().Name), "value");

			default:
				return TELNOLIXTypeCode.Empty;
		}

	}

	/// <summary>
	/// The cast in each case must match the code, so the value and code should come from
	/// GetTypeCode; a mismatched pair such as a boxed int with Int64 throws InvalidCastException.
	/// Codes without a case here, ModelSerializable among them, give String.Empty.
	/// </summary>
	public static string ToText(object value, TELNOLIXTypeCode valueType)
	{
		switch(valueType)
		{
			case TELNOLIXTypeCode.Boolean:
				return System.Xml.XmlConvert.ToString((bool)value);

			case TELNOLIXTypeCode.Byte:
				return System.Xml.XmlConvert.ToString((byte)value);

			case TELNOLIXTypeCode.ByteArray:
				return StringUtil.ToBase64((byte[])value);

			case TELNOLIXTypeCode.Char:
				return System.Xml.XmlConvert.ToString((char)value);

			case TELNOLIXTypeCode.DateTime:
				// Unspecified mode writes the date and time with no time-zone offset, and FromText
				// reads it back with the same mode.
				return System.Xml.XmlConvert.ToString((DateTime)value, System.Xml.XmlDateTimeSerializationMode.Unspecified);

			case TELNOLIXTypeCode.DBNull:
				// DBNull and Empty are written as fixed markers; FromText ignores the text for
				// these codes and returns DBNull.Value or null.
				return "DBNull";

			case TELNOLIXTypeCode.Decimal:
				return System.Xml.XmlConvert.ToString((decimal)value);

			case TELNOLIXTypeCode.Double:
				return System.Xml.XmlConvert.ToString((double)value);

			case TELNOLIXTypeCode.Empty:
				return "Empty";

			case TELNOLIXTypeCode.Guid:
				return System.Xml.XmlConvert.ToString((Guid)value);

			case TELNOLIXTypeCode.Int16:
				return System.Xml.XmlConvert.ToString((Int16)value);

			case TELNOLIXTypeCode.Int32:
				return System.Xml.XmlConvert.ToString((Int32)value);

			case TELNOLIXTypeCode.Int64:
				return System.Xml.XmlConvert.ToString((Int64)value);

			case TELNOLIXTypeCode.SByte:
				return System.Xml.XmlConvert.ToString((sbyte)value);

			case TELNOLIXTypeCode.Single:
				return System.Xml.XmlConvert.ToString((float)value);

			case TELNOLIXTypeCode.String:
				return (string)value;

			case TELNOLIXTypeCode.TimeSpan:
				return System.Xml.XmlConvert.ToString((TimeSpan)value);

			case TELNOLIXTypeCode.UInt16:
				return System.Xml.XmlConvert.ToString((UInt16)value);

			case TELNOLIXTypeCode.UInt32:
				return System.Xml.XmlConvert.ToString((UInt32)value);

			case TELNOLIXTypeCode.UInt64:
				return System.Xml.XmlConvert.ToString((UInt64)value);

			case TELNOLIXTypeCode.Internal:
				return SerializeObject(value);

			default:
				return String.Empty;
		}
	}

	/// <summary>
	/// Each case parses with the XmlConvert reader that matches the writer in ToText, so text from
	/// ToText under the same code round-trips; malformed or out-of-range text makes XmlConvert
	/// throw.
	/// </summary>
	public static object FromText(string s, TELNOLIXTypeCode typeCode, IObjectBinder binder)
	{
		switch(typeCode)
		{
			case TELNOLIXTypeCode.Boolean:
				return System.Xml.XmlConvert.ToBoolean(s);

			case TELNOLIXTypeCode.Byte:
				return System.Xml.XmlConvert.ToByte(s);

			case TELNOLIXTypeCode.ByteArray:
				return StringUtil.FromBase64OrNull(s);

			case TELNOLIXTypeCode.Char:
				return System.Xml.XmlConvert.ToChar(s);

			case TELNOLIXTypeCode.DateTime:
				return System.Xml.XmlConvert.ToDateTime(s, System.Xml.XmlDateTimeSerializationMode.Unspecified);

			case TELNOLIXTypeCode.DBNull:
				return DBNull.Value;

			case TELNOLIXTypeCode.Decimal:
				return System.Xml.XmlConvert.ToDecimal(s);

			case TELNOLIXTypeCode.Double:
				return System.Xml.XmlConvert.ToDouble(s);

			case TELNOLIXTypeCode.Empty:
				return null;

			case TELNOLIXTypeCode.Guid:
				return System.Xml.XmlConvert.ToGuid(s);

			case TELNOLIXTypeCode.Int16:
				return System.Xml.XmlConvert.ToInt16(s);

			case TELNOLIXTypeCode.Int32:
				return System.Xml.XmlConvert.ToInt32(s);

			case TELNOLIXTypeCode.Int64:
				return System.Xml.XmlConvert.ToInt64(s);

			case TELNOLIXTypeCode.SByte:
				return System.Xml.XmlConvert.ToSByte(s);

			case TELNOLIXTypeCode.Single:
				return System.Xml.XmlConvert.ToSingle(s);

			case TELNOLIXTypeCode.String:
				return s;

			case TELNOLIXTypeCode.TimeSpan:
				return System.Xml.XmlConvert.ToTimeSpan(s);

			case TELNOLIXTypeCode.UInt16:
				return System.Xml.XmlConvert.ToUInt16(s);

			case TELNOLIXTypeCode.UInt32:
				return System.Xml.XmlConvert.ToUInt32(s);

			case TELNOLIXTypeCode.UInt64:
				return System.Xml.XmlConvert.ToUInt64(s);

			case TELNOLIXTypeCode.Internal:
				return DeserializeObject(s, binder);

			default:
				// Unknown codes, ModelSerializable included, return String.Empty rather than null.
				return String.Empty;
		}
	}

	protected static string SerializeObject(object value)
	{
		MemoryStream ms = new MemoryStream();
		// The stream is closed in finally even when Save throws; ToArray still returns the written
		// bytes after a MemoryStream is closed, so the Base64 step can follow the close.
		try
		{
			BinaryFormatterWrapper bf = new BinaryFormatterWrapper();
			bf.Save(ms, value);
		}
		finally
		{
			ms.Close();
		}

		return StringUtil.ToBase64(ms.ToArray());
	}

	protected static object DeserializeObject(string s, IObjectBinder binder)
	{
		object o = null;
		byte[] serializedData = StringUtil.FromBase64OrNull(s);

		// When the decoded bytes are null, no load is attempted and null is returned.
		if(serializedData != null)
		{
			MemoryStream ms = new MemoryStream(serializedData);
			try
			{
				BinaryFormatterWrapper bf = new BinaryFormatterWrapper();
				// A non-null binder replaces the wrapper's Binder before Load; with null, the
				// wrapper keeps the Binder it starts with.
				if(binder != null)
					bf.Binder = binder;
				o = bf.Load(ms);
			}
			finally
			{
				ms.Close();
			}
		}

		return o;
	}
}
