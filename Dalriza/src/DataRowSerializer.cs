/*
 * Serializes DataTable rows into a binary stream and rebuilds them from it, one row per call.
 * SerializeRow writes a four-byte marker and a layout flag chosen by IsDenseRow. It then writes
 * either a presence flag plus value for every column, or (ushort column index, value) pairs closed
 * by 0xffff. DeserializeRow reads the same layout back into an object array and hands it to
 * DataTable.LoadDataRow. WriteValue and ReadValue encode single values by the column's DataType
 * and must stay byte-for-byte symmetric, since the stream records no value types and lengths only
 * for strings and byte arrays.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using Dalriza.Record;

/// <summary>
/// Writes and reads data table rows to and from a binary stream.
/// Rows with few empty columns are written with a presence flag per column,
/// other rows as a list of (column index, value) pairs terminated by 0xffff.
/// </summary>
public class DataRowSerializer
{
	/// <summary>
	/// Binary writer utils
	/// </summary>
	/// <param name="binaryWriter">target stream</param>
	/// <param name="row">the row</param>
	/// <param name="table">schema</param>
	public static void SerializeRow(BinaryWriter binaryWriter, DataRow row, DataTable table)
	{
		// The marker is a uint literal, so it takes four bytes; DeserializeRow reads it back with
		// ReadUInt32 before the layout flag.
		binaryWriter.Write(0xBADEBEEF);
		// True when at most two thirds of the columns are null; such rows get one flag per column,
		// the others get the index/value list, which skips null columns entirely. Example: 9
		// columns with 7 nulls gives false, so only the 2 values are written, each after a
		// two-byte index.
		bool writeSparse = IsDenseRow(row);
		binaryWriter.Write(writeSparse);

		// Columns are walked by position, so the reading side needs a table whose columns match in
		// count, order and DataType.
		int length = table.Columns.Count;
		for (int index = 0; index < length; index++)
		{
			object val = row[index];
			if (writeSparse)
			{
				// Both DBNull and a null reference count as absent and are written as a false flag
				// with no value after it.
				if (val is DBNull || val == null)
				{
					binaryWriter.Write(false);
				} else
				{
					binaryWriter.Write(true);
					WriteValue(binaryWriter, val, table.Columns[index].DataType);
				}
			}
			else
			{
				if (!(val is DBNull) && val != null)
				{
					// Indexes are written as two-byte ushorts and read back with ReadUInt16.
					var columnIndex = (ushort)index;
					binaryWriter.Write(columnIndex);
					WriteValue(binaryWriter, val, table.Columns[index].DataType);
				}
			}
		}
		if (!writeSparse)
		{
			// Closes the pair list; a row whose columns are all null is written as just this
			// terminator after the flag.
			binaryWriter.Write((ushort)0xffff);
		}
	}

	/// <summary>
	/// Binary reader utils
	/// </summary>
	/// <param name="version">version of reader</param>
	/// <param name="binaryReader">source stream</param>
	/// <param name="table">schema</param>
	public static void DeserializeRow(int version, BinaryReader binaryReader, DataTable table)
	{
		// Consumes the marker written by SerializeRow so the next byte read is the layout flag.
		uint marker = binaryReader.ReadUInt32();

		// Columns absent from the stream stay null in this array when it is passed to LoadDataRow.
		object[] loadValues = new object[table.Columns.Count];
		Array.Clear(loadValues, 0, loadValues.Length);

		// Read at the same position SerializeRow wrote it: true selects the per-column flag
		// layout, false the index/value pairs.
		bool readSparse = binaryReader.ReadBoolean();
		if (readSparse)
		{
			int length = table.Columns.Count;
			for (int index = 0; index < length; index++)
			{
				if (binaryReader.ReadBoolean())
				{
					loadValues[index] = ReadValue(binaryReader, table.Columns[index].DataType);
				}
			}
		} else
		{
			// Counts pairs read so far; used only by the bounds check below.
			int __colIdx = 0;
			ushort columnIndex = binaryReader.ReadUInt16();
			while (columnIndex != 0xffff)
			{

				// Rejects an index outside the table's columns before it can index loadValues, and
				// throws once more pairs have been read than the table has columns. Both cases
				// raise DataFormatException with the index, column count and pair count.
				if (columnIndex >= loadValues.Length || __colIdx > loadValues.Length)
				{
					throw new DataFormatException(StringDecryptor.Decrypt("ᒹᓛᓘᓋᓕᓎᓖᒉᓕᓘᓊᓍᓒᓗᓐᒉᓍᓊᓝᓊᒉᓏᓒᓕᓎ"), String.Format(StringDecryptor.Decrypt("ᓌᓘᓕᒲᓗᓍᓎᓡᒦᓤᒙᓦᒕᒉᓟᓊᓕᓞᓎᓜᒦᓤᒚᓦᒕᒉᓌᓘᓞᓗᓝᒦᓤᒛᓦ"), columnIndex, loadValues.Length, __colIdx));
				}

				// A repeated index overwrites the earlier value for that column.
				loadValues[columnIndex] = ReadValue(binaryReader, table.Columns[columnIndex].DataType);
				columnIndex = binaryReader.ReadUInt16();
				__colIdx++;
			}
		}

		try
		{
			// With fAcceptChanges false the loaded row keeps a pending RowState instead of being
			// accepted; LoadDataRow updates a row with a matching primary key or adds a new one.
			table.LoadDataRow(loadValues, false);
		}
		catch (Exception e)
		{
			// Any failure in LoadDataRow, such as a value that does not fit its column, is
			// rethrown as DataFormatException with the table name and both counts, keeping the
			// original as inner exception.
			throw new DataFormatException(StringDecryptor.Decrypt("ᒹᓛᓘᓋᓕᓎᓖᒉᓕᓘᓊᓍᓒᓗᓐᒉᓍᓊᓝᓊᒉᓏᓒᓕᓎ"), String.Format(StringDecryptor.Decrypt("ᒵᓘᓊᓍᒭᓊᓝᓊᒻᓘᓠᒉᓝᓊᓋᓕᓎᒦᓤᒙᓦᒕᓌᓘᓕᓞᓖᓗᓜᒦᓤᒚᓦᒕᓊᓛᓛᓊᓢᒦᓤᒛᓦ"), table.TableName, table.Columns.Count, loadValues.Length), e);
		}

	}

	/// <summary>
	/// Read typed value from binary stream
	/// </summary>
	/// <param name="binaryReader">stream</param>
	/// <param name="type">type</param>
	/// <returns>value from stream</returns>
	public static object ReadValue(BinaryReader binaryReader, Type type)
	{	
		// Common types are matched first against the cached Type fields; each branch reads exactly
		// what the matching WriteValue branch wrote.
		if (type == _int)
		{
			return binaryReader.ReadInt32();
		} 
		if (type == _bool)
		{
			return binaryReader.ReadBoolean();
		}
		if (type == _guid)
		{
			// Guid.ToByteArray always yields 16 bytes, so a fixed 16-byte read is enough.
			return new Guid(binaryReader.ReadBytes(16));
		} 
		if (type == _datetime)
		{
			var ticks = binaryReader.ReadInt64();
			// Ticks outside the range DateTime accepts would make its constructor throw; such
			// values are logged and replaced by DateTime.MinValue so the row still loads.
			if (ticks >= DateTime.MinValue.Ticks && ticks <= DateTime.MaxValue.Ticks)
			{
				return new DateTime(ticks);
			}
			ErrorReporter.Log(new Exception(String.Format(StringDecryptor.Decrypt("ᒾᓗᓎᓡᓙᓎᓌᓝᓎᓍᒉᒭᓊᓝᓎᒽᓒᓖᓎᒉᓟᓊᓕᓞᓎᒉᓒᓗᒉᓍᓊᓝᓊᒉᓏᓒᓕᓎᒣᒉᓤᒙᓦ"), ticks)), StringDecryptor.Decrypt("ᒾᓗᓎᓡᓙᓎᓌᓝᓎᓍᒉᓟᓊᓕᓞᓎᒉᓒᓗᒉᓍᓊᓝᓊᒉᓏᓒᓕᓎ"));
			return DateTime.MinValue;
		}
		if (type == _byte)
		{
			return binaryReader.ReadByte();
		}
		if (type == _string)
		{
			return binaryReader.ReadString();
		}
		if (type == _timespan)
		{
			return new TimeSpan(binaryReader.ReadInt64());
		} 
		// Byte arrays carry the Int32 length prefix written by WriteValue; a length of 0 yields an
		// empty array.
		if (type.IsArray && (type.GetElementType().IsAssignableFrom(typeof(byte))))
		{
			int len = binaryReader.ReadInt32();
			return binaryReader.ReadBytes(len);
		}
		// Other types fall back to their TypeCode; TypeCode.Object types not matched above reach
		// the default and throw NotSupportedException.
		switch (Type.GetTypeCode(type))
		{
			case TypeCode.Boolean:
				return binaryReader.ReadBoolean();

			case TypeCode.Byte:
				return binaryReader.ReadByte();

			case TypeCode.Char:
				return binaryReader.ReadChar();

			case TypeCode.DateTime:
				return new DateTime(binaryReader.ReadInt64());

			case TypeCode.Decimal:
				return binaryReader.ReadDecimal();

			case TypeCode.Double:
				return binaryReader.ReadDouble();

			case TypeCode.Int16:
				return binaryReader.ReadInt16();

			case TypeCode.Int32:
				return binaryReader.ReadInt32();

			case TypeCode.Int64:
				return binaryReader.ReadInt64();

			case TypeCode.SByte:
				return binaryReader.ReadSByte();

			case TypeCode.Single:
				return binaryReader.ReadSingle();

			case TypeCode.String:
				return binaryReader.ReadString();

			case TypeCode.UInt16:
				return binaryReader.ReadUInt16();

			case TypeCode.UInt32:
				return binaryReader.ReadUInt32();

			case TypeCode.UInt64:
				return binaryReader.ReadUInt64();

			default:
				throw new NotSupportedException(String.Format(StringDecryptor.Decrypt("ᒭᓊᓝᓊᒉᒽᓢᓙᓎᒉᓤᒙᓦᒉᓗᓘᓝᒉᓜᓞᓙᓙᓘᓛᓝᓎᓍᒉᓒᓗᒉᓛᓘᓠ"), type.Name));
		}
	}
	/// <summary>
	/// Cached Type objects used by the comparisons at the top of ReadValue and WriteValue.
	/// </summary>
	private static Type _int = typeof (int);
	private static Type _bool = typeof (bool);
	private static Type _datetime = typeof (DateTime);
	private static Type _byte = typeof (byte);
	private static Type _string = typeof (string);
	private static Type _guid = typeof (Guid);
	private static Type _timespan = typeof (TimeSpan);

	/// <summary>
	/// Write typed value into binary stream
	/// </summary>
	/// <param name="binaryWriter">stream</param>
	/// <param name="value">value writing</param>
	/// <param name="type">type of write value</param>
	public static void WriteValue(BinaryWriter binaryWriter, object value, Type type)
	{
		// Branches are tested in the same order as in ReadValue so each type is encoded and
		// decoded by matching code; the unboxing casts throw InvalidCastException if value's
		// runtime type differs from the column type.
		if (type == _int)
		{
			binaryWriter.Write((int)value);
		}
		else if (type == _bool)
		{
			binaryWriter.Write((bool)value);
		} 
		else if (type == _guid)
		{
			// Writes the raw 16 bytes with no length prefix, matching ReadValue's fixed 16-byte
			// read.
			binaryWriter.Write(((Guid)value).ToByteArray());
		}
		else if (type == _datetime)
		{
			// Only the Int64 Ticks are stored, not the Kind, so values come back with
			// DateTimeKind.Unspecified.
			binaryWriter.Write(((DateTime)value).Ticks);
		}
		else if (type == _byte)
		{
			binaryWriter.Write((byte)value);
		}
		else if (type == _string)
		{
			// BinaryWriter prefixes the string with its encoded length, which ReadString uses to
			// know where it ends.
			binaryWriter.Write((string)value);
		}
		else if (type.IsArray && (type.GetElementType().IsAssignableFrom(typeof(byte))))
		{
			byte[] arr = (byte[])value;
			// Length goes before the bytes so ReadValue knows how many to read.
			binaryWriter.Write(arr.Length);
			binaryWriter.Write(arr);
		} else
		{
			// Remaining types are mapped through StoreFieldType and switched on its RawCode; codes
			// without a case, such as 4 and 7, throw NotSupportedException.
			StoreFieldType fieldType = StoreFieldType.FromType(type);
			switch (fieldType.RawCode)
			{
				case 0:
					binaryWriter.Write((bool)value);
					break;

				case 1:
					binaryWriter.Write((byte)value);
					break;

				case 2:
					binaryWriter.Write((char)value);
					break;

				case 3:
					binaryWriter.Write(((DateTime)value).Ticks);
					break;

				case 5:
					binaryWriter.Write((decimal)value);
					break;

				case 6:
					binaryWriter.Write((double)value);
					break;

				case 8:
					binaryWriter.Write(((Guid)value).ToByteArray());
					break;

				case 9:
					binaryWriter.Write((short)value);
					break;

				case 10:
					binaryWriter.Write((int)value);
					break;

				case 11:
					binaryWriter.Write((long)value);
					break;

				case 12:
					binaryWriter.Write((sbyte)value);
					break;

				case 13:
					binaryWriter.Write((float)value);
					break;

				case 14:
					binaryWriter.Write((string)value);
					break;

				case 15:
					binaryWriter.Write((ushort)value);
					break;

				case 16:
					binaryWriter.Write((uint)value);
					break;

				case 17:
					binaryWriter.Write((ulong)value);
					break;

				case 18:
					binaryWriter.Write(((TimeSpan)value).Ticks);
					break;

				default:
					throw new NotSupportedException(String.Format(StringDecryptor.Decrypt("ᒭᓊᓝᓊᒉᒽᓢᓙᓎᒉᓤᒙᓦᒉᓗᓘᓝᒉᓜᓞᓙᓙᓘᓛᓝᓎᓍᒉᓒᓗᒉᓛᓘᓠ"), type.Name));
			}
		} 
	}

	/// <summary>
	/// Returns false when more than two thirds of the row's columns are empty.
	/// </summary>
	/// <param name="row">row</param>
	/// <returns></returns>
	protected static bool IsDenseRow(DataRow row)
	{
		// Counts null columns with DataRow.IsNull; if IsNull throws, the exception is swallowed
		// and the count reached so far is used.
		int columCount = row.Table.Columns.Count;
		int columnEmpty = 0;
		try
		{
			for (int columnIndex = 0; columnIndex < columCount; columnIndex++)
			{
				if (row.IsNull(columnIndex))
					columnEmpty++;
			} 
		} catch (Exception)
		{
		}
		// Integer division: with 10 columns the limit is 20/3 = 6, so 7 or more nulls return
		// false. A row with zero columns gives 0 > 0, which is false, so it returns true.
		if (columnEmpty > 2*columCount/3)
			return false;
		return true;
	}
}
