/// <summary>
/// Defines a symmetric binary contract in which each Write overload has a reader returning the same
/// type. Readers take no tag or key, so data written by a sequence of Write calls has to be read
/// back by the matching reader calls in the same order.
/// </summary>
public interface IBinarySerializer
{
	void Write(System.Boolean value);
	void Write(System.Byte value);
	void Write(System.SByte value);
	void Write(System.Char value);
	void Write(System.DateTime value);
	void Write(System.Decimal value);
	void Write(System.Double value);
	void Write(System.Int16 value);
	void Write(System.Int32 value);
	void Write(System.Int64 value);
	void Write(System.UInt16 value);
	void Write(System.UInt32 value);
	void Write(System.UInt64 value);
	void Write(System.Single value);
	void Write(System.String value);
	/// <summary>
	/// Write(Enum) pairs with Enum(Type), which needs the enum type passed back because it returns
	/// object.
	/// </summary>
	void Write(System.Enum value);
	void Write(System.Drawing.Color value);
	void Write(System.Drawing.Point value);
	void Write(System.Drawing.PointF value);
	void Write(System.Drawing.Rectangle value);
	void Write(System.Drawing.RectangleF value);
	void Write(System.Drawing.Size value);
	void Write(System.Drawing.SizeF value);
	/// <summary>
	/// Write(byte[]) pairs with Binary(). WriteRawBytes pairs with ReadRawBytes, whose count
	/// argument means the reader has to supply the length itself.
	/// </summary>
	void Write(System.Byte[] value);
	void WriteRawBytes(System.Byte[] value);
	void Write(System.Guid value);

	void WriteCount(System.Int32 value);
	void WriteID(System.Int64 id);

	System.Boolean Boolean();
	System.Byte Byte();
	System.SByte SByte();
	System.Char Char();
	System.DateTime DateTime();
	System.Decimal Decimal();
	System.Double Double();
	/// <summary>
	/// Reader names follow C# keywords, so Write(Int16) reads back with Short() and Write(Int64)
	/// reads back with Long().
	/// </summary>
	System.Int16 Short();
	System.Int32 Int();
	System.Int64 Long();
	System.UInt16 UShort();
	System.UInt32 UInt();
	System.UInt64 ULong();
	System.Single Float();
	System.String String();
	System.Object Enum(System.Type enumType);
	System.Drawing.Color Color();
	System.Drawing.Point Point();
	System.Drawing.PointF PointF();
	System.Drawing.Rectangle Rectangle();
	System.Drawing.RectangleF RectangleF();
	System.Drawing.Size Size();
	System.Drawing.SizeF SizeF();
	System.Guid Guid();
	System.Byte[] Binary();
	System.Byte[] ReadRawBytes(System.Int32 count);
	System.Int32 ReadCount();
	System.Int64 ReadID();

	/// <summary>
	/// LoadExistingObject fills an instance the caller supplies, while LoadObject returns an object
	/// instead.
	/// </summary>
	void SaveObject(System.Object value);
	void LoadExistingObject(System.Object value);
	System.Object LoadObject();
}
