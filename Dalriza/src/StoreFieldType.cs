/*
 * Encodes the value type of a stored field in one byte and reads and writes values of that type
 * through the store serializers. The low five bits hold a base code from 0 to 28, bit 32 marks an
 * array of that type and bit 128 marks an extended type. BaseType (mask 31), UnextendedType (mask
 * 127) and IsArray (bit 32) take these apart. FromType and FromValue map a .NET type or value to a
 * code, and WriteTo and ReadFrom persist the code itself. Value and array I/O all goes through the
 * private per-code switches WriteTypedValue and ReadTypedValue, and ReadArray must be followed by
 * ReadArrayInto on the same reader to fill the array it allocates.
 */
using System;

/// <summary>
/// Equality compares the whole byte, flags included, so Int32 (10) and an Int32 array (42) are
/// unequal even though both have BaseType 10.
/// </summary>
public struct StoreFieldType {
    public static readonly StoreFieldType Boolean;
    public static readonly StoreFieldType Byte;
    public static readonly StoreFieldType Char;
    public static readonly StoreFieldType DateTime;
    public static readonly StoreFieldType DbNull;
    public static readonly StoreFieldType Decimal;
    public static readonly StoreFieldType Double;
    public static readonly StoreFieldType Guid;
    public static readonly StoreFieldType Int16;
    public static readonly StoreFieldType Int32;
    public static readonly StoreFieldType Int64;
    public static readonly StoreFieldType SByte;
    public static readonly StoreFieldType Single;
    public static readonly StoreFieldType String;
    public static readonly StoreFieldType UInt16;
    public static readonly StoreFieldType UInt32;
    public static readonly StoreFieldType UInt64;
    public static readonly StoreFieldType TimeSpan;
    public static readonly StoreFieldType Point;
    public static readonly StoreFieldType PointF;
    public static readonly StoreFieldType Rectangle;
    public static readonly StoreFieldType RectangleF;
    public static readonly StoreFieldType Size;
    public static readonly StoreFieldType SizeF;
    public static readonly StoreFieldType Color;
    public static readonly StoreFieldType Empty;
    public static readonly StoreFieldType Object;
    public static readonly StoreFieldType Custom;
    /// <summary>
    /// Maps a value type's System.Type to its boxed StoreFieldType for FromType. It is filled only
    /// in the static constructor and holds the nine value types that have no TypeCode of their own.
    /// </summary>
    private static System.Collections.Hashtable customTypes;

    /// <summary>
    /// This and the five Type fields below let FromType match the most common types by reference
    /// before falling back to the TypeCode switch.
    /// </summary>
    private static System.Type int32Type;

    private static System.Type booleanType;

    private static System.Type dateTimeType;

    private static System.Type byteType;

    private static System.Type stringType;

    private static System.Type guidType;

    /// <summary>
    /// Packed code: bits 0-4 base type, bit 32 array flag, bit 128 extended flag; bit 64 is kept by
    /// UnextendedType but dropped by BaseType.
    /// </summary>
    private byte rawCode;

    /// <summary>
    /// The field is assigned before validation. An invalid code raises a PersistenceException whose
    /// formatted message takes the code as its argument.
    /// </summary>
    public StoreFieldType(byte code) {
        this.rawCode = code;
        if (!StoreFieldType.IsValidCode(code)) {
            throw new PersistenceException(string.Format(StringDecryptor.Decrypt("ᒐᓤᒙᓦᒐᒉᓒᓜᒉᓗᓘᓝᒉᓊᒉᓟᓊ" +
                                "ᓕᓒᓍᒉᓝᓢᓙᓎᒉᓌᓘᓍᓎ"), code));
        }
    }

    /// <summary>
    /// Each predefined instance goes through the validating constructor. Code 7 has no named
    /// instance, and the numbering continues at 8 for Guid.
    /// </summary>
    static StoreFieldType() {
        StoreFieldType.Boolean = new StoreFieldType(0);
        StoreFieldType.Byte = new StoreFieldType(1);
        StoreFieldType.Char = new StoreFieldType(2);
        StoreFieldType.DateTime = new StoreFieldType(3);
        StoreFieldType.DbNull = new StoreFieldType(4);
        StoreFieldType.Decimal = new StoreFieldType(5);
        StoreFieldType.Double = new StoreFieldType(6);
        StoreFieldType.Guid = new StoreFieldType(8);
        StoreFieldType.Int16 = new StoreFieldType(9);
        StoreFieldType.Int32 = new StoreFieldType(10);
        StoreFieldType.Int64 = new StoreFieldType(11);
        StoreFieldType.SByte = new StoreFieldType(12);
        StoreFieldType.Single = new StoreFieldType(13);
        StoreFieldType.String = new StoreFieldType(14);
        StoreFieldType.UInt16 = new StoreFieldType(15);
        StoreFieldType.UInt32 = new StoreFieldType(16);
        StoreFieldType.UInt64 = new StoreFieldType(17);
        StoreFieldType.TimeSpan = new StoreFieldType(18);
        StoreFieldType.Point = new StoreFieldType(19);
        StoreFieldType.PointF = new StoreFieldType(20);
        StoreFieldType.Rectangle = new StoreFieldType(21);
        StoreFieldType.RectangleF = new StoreFieldType(22);
        StoreFieldType.Size = new StoreFieldType(23);
        StoreFieldType.SizeF = new StoreFieldType(24);
        StoreFieldType.Color = new StoreFieldType(25);
        StoreFieldType.Empty = new StoreFieldType(26);
        StoreFieldType.Object = new StoreFieldType(27);
        StoreFieldType.Custom = new StoreFieldType(28);
        StoreFieldType.int32Type = typeof(int);
        StoreFieldType.booleanType = typeof(bool);
        StoreFieldType.dateTimeType = typeof(System.DateTime);
        StoreFieldType.byteType = typeof(byte);
        StoreFieldType.stringType = typeof(string);
        StoreFieldType.guidType = typeof(System.Guid);
        // Guid is listed here as well as in the fast path of FromType, so either route yields code
        // 8.
        StoreFieldType.customTypes = new System.Collections.Hashtable(9);
        StoreFieldType.customTypes[typeof(System.Guid)] = StoreFieldType.Guid;
        StoreFieldType.customTypes[typeof(System.Drawing.Point)] = StoreFieldType.Point;
        StoreFieldType.customTypes[typeof(System.Drawing.Size)] = StoreFieldType.Size;
        StoreFieldType.customTypes[typeof(System.Drawing.Color)] = StoreFieldType.Color;
        StoreFieldType.customTypes[typeof(System.Drawing.Rectangle)] = StoreFieldType.Rectangle;
        StoreFieldType.customTypes[typeof(System.TimeSpan)] = StoreFieldType.TimeSpan;
        StoreFieldType.customTypes[typeof(System.Drawing.PointF)] = StoreFieldType.PointF;
        StoreFieldType.customTypes[typeof(System.Drawing.RectangleF)] = StoreFieldType.RectangleF;
        StoreFieldType.customTypes[typeof(System.Drawing.SizeF)] = StoreFieldType.SizeF;
    }

    public static bool operator ==(StoreFieldType left, StoreFieldType right) {
        return left.rawCode == right.rawCode;
    }

    public static bool operator !=(StoreFieldType left, StoreFieldType right) {
        return !(left == right);
    }

    public override bool Equals(object obj) {
        return ((obj is StoreFieldType) && (this.rawCode == ((StoreFieldType)(obj)).rawCode));
    }

    public override int GetHashCode() {
        return base.GetHashCode();
    }

    /// <summary>
    /// For example, String (14) and a String array (46) differ in raw code and array flag, but
    /// String is nullable, so they are compatible. Int32 (10) and extended Int32 (138) match
    /// through BaseType and IsArray.
    /// </summary>
    public bool IsCompatibleWith(StoreFieldType other) {
        if (this.rawCode == other.rawCode) {
            return true;
        }
        if ((this.BaseType == other.BaseType) & (this.IsArray == other.IsArray)) {
            return true;
        }
        if (this.IsCustom & other.IsCustom) {
            return true;
        }
        if (this.IsNullable | other.IsNullable) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Takes a bare base code; array and extended bits are not masked here, so callers such as
    /// CreateArray pass BaseType.RawCode.
    /// </summary>
    public static System.Type ToSystemType(byte code) {
        switch (code) {
            case 0:
                return typeof(bool);
            case 1:
                return typeof(byte);
            case 2:
                return typeof(char);
            case 3:
                return typeof(System.DateTime);
            case 4:
                return typeof(System.DBNull);
            case 5:
                return typeof(decimal);
            case 6:
                return typeof(double);
            case 8:
                return typeof(System.Guid);
            case 9:
                return typeof(short);
            case 10:
                return typeof(int);
            case 11:
                return typeof(long);
            case 12:
                return typeof(sbyte);
            case 13:
                return typeof(float);
            case 14:
                return typeof(string);
            case 15:
                return typeof(ushort);
            case 16:
                return typeof(uint);
            case 17:
                return typeof(ulong);
            case 18:
                return typeof(System.TimeSpan);
            case 19:
                return typeof(System.Drawing.Point);
            case 20:
                return typeof(System.Drawing.PointF);
            case 21:
                return typeof(System.Drawing.Rectangle);
            case 22:
                return typeof(System.Drawing.RectangleF);
            case 23:
                return typeof(System.Drawing.Size);
            case 24:
                return typeof(System.Drawing.SizeF);
            case 25:
                return typeof(System.Drawing.Color);
            case 26:
            // Empty (26), Object (27) and Custom (28) all map to object, so arrays of them are
            // created as object arrays.
            case 28:
                return typeof(object);
            case 27:
                return typeof(object);
            // Code 7 and codes 29 and above return null.
            default:
                return null;
        }
    }

    /// <summary>
    /// Writes the full byte including array and extended flags, so ReadFrom restores the exact
    /// code.
    /// </summary>
    public void WriteTo(IBinarySerializer writer) {
        writer.Write(this.rawCode);
    }

    public static StoreFieldType ReadFrom(IStoreStructureSerializer reader) {
        byte code;
        code = reader.Byte();
        if (!StoreFieldType.IsValidCode(code)) {
            // Only the low five bits are checked; for example 46 (string array) passes because 46
            // & 31 = 14.
            reader.GenerateException(new PersistenceException(string.Format(StringDecryptor.Decrypt("ᒐᓤᒙᓦᒐᒉᓒ" +
                                    "ᓜᒉᓗᓘᓝᒉᓊᒉᓟᓊᓕᓒᓍᒉᓝᓢᓙᓎᒉᓌᓘᓍᓎ"), code)), false);
        }
        // If GenerateException returns instead of throwing, this constructor still rejects an
        // invalid code.
        return new StoreFieldType(code);
    }

    /// <summary>
    /// Flag bits are ignored: 29, 61 and 157 all fail because their low bits are 29, while 7
    /// passes.
    /// </summary>
    public static bool IsValidCode(byte code) {
        return (((code & 31)) <= 28);
    }

    public static StoreFieldType FromValue(object value) {
        // A null value has no runtime type, so it is reported as Empty, the same code used for
        // reference types.
        if (value == null) {
            return StoreFieldType.Empty;
        }
        return StoreFieldType.FromType(value.GetType());
    }

    public static StoreFieldType FromType(System.Type type) {
        // These checks compare Type instances by reference and skip the TypeCode lookup for the
        // six cached types.
        if (type == ((object)(StoreFieldType.int32Type))) {
            return StoreFieldType.Int32;
        }
        if (type == ((object)(StoreFieldType.booleanType))) {
            return StoreFieldType.Boolean;
        }
        if (type == ((object)(StoreFieldType.guidType))) {
            return StoreFieldType.Guid;
        }
        if (type == ((object)(StoreFieldType.dateTimeType))) {
            return StoreFieldType.DateTime;
        }
        if (type == ((object)(StoreFieldType.byteType))) {
            return StoreFieldType.Byte;
        }
        if (type == ((object)(StoreFieldType.stringType))) {
            return StoreFieldType.String;
        }
        // Type.GetTypeCode returns the underlying type's code for an enum, so an int-based enum
        // maps to Int32. A null type gives TypeCode.Empty and so Empty.
        switch (System.Type.GetTypeCode(type)) {
            case System.TypeCode.Boolean:
                return StoreFieldType.Boolean;
            case System.TypeCode.Byte:
                return StoreFieldType.Byte;
            case System.TypeCode.Char:
                return StoreFieldType.Char;
            case System.TypeCode.DateTime:
                return StoreFieldType.DateTime;
            case System.TypeCode.DBNull:
                return StoreFieldType.DbNull;
            case System.TypeCode.Decimal:
                return StoreFieldType.Decimal;
            case System.TypeCode.Double:
                return StoreFieldType.Double;
            case System.TypeCode.Empty:
                return StoreFieldType.Empty;
            case System.TypeCode.Int16:
                return StoreFieldType.Int16;
            case System.TypeCode.Int32:
                return StoreFieldType.Int32;
            case System.TypeCode.Int64:
                return StoreFieldType.Int64;
            case System.TypeCode.SByte:
                return StoreFieldType.SByte;
            case System.TypeCode.Single:
                return StoreFieldType.Single;
            case System.TypeCode.String:
                return StoreFieldType.String;
            case System.TypeCode.UInt16:
                return StoreFieldType.UInt16;
            case System.TypeCode.UInt32:
                return StoreFieldType.UInt32;
            case System.TypeCode.UInt64:
                return StoreFieldType.UInt64;
            case System.TypeCode.Object:
                // The element type is resolved recursively and the array bit is added, so int[]
                // and int[,] both become 42; rank is not part of the code and WriteArray stores it
                // separately.
                if (type.IsArray) {
                    StoreFieldType elementType;
                    elementType = StoreFieldType.FromType(type.GetElementType());
                    // Inner arrays are stored like other reference-type elements.
                    if (elementType.IsArray) {
                        elementType = StoreFieldType.Empty;
                    }
                    // elementType is a local copy of the struct, so setting the flag here changes
                    // only the returned value.
                    elementType.IsArray = true;
                    return elementType;
                }
                // Value types with TypeCode.Object, such as TimeSpan or Point, are looked up in
                // customTypes; any other struct, including Nullable types, becomes Custom.
                if (type.IsValueType) {
                    object known;
                    known = StoreFieldType.customTypes[type];
                    if (!(known == null)) {
                        return ((StoreFieldType)(known));
                    }
                    return StoreFieldType.Custom;
                }
                // Non-array reference types are stored as Empty, which IsNullable treats as
                // nullable.
                return StoreFieldType.Empty;
            default:
                return StoreFieldType.Empty;
        }
    }

    public void WriteValue(object value, IStoreStructureSerializer serializer) {
        try {
            // Flags are stripped, so a value is written by its base code only; the boxed value
            // must match that type exactly, and a boxed int under an Int64 code fails the unboxing
            // cast.
            this.WriteTypedValue(value, this.BaseType.RawCode, serializer);
        }
        catch (System.InvalidCastException exception) {
            serializer.GenerateException(new PersistenceException(StringDecryptor.Decrypt("ᒲᓗᓟᓊᓕᓒᓍᒉᓌᓊᓜᓝᒉ" +
                                "ᓏᓘᓛᒉᓙᓛᓒᓖᓒᓝᓒᓟᓎᒉᓝᓢᓙᓎ"), exception), false);
        }
    }

    /// <summary>
    /// The cast is unguarded, so a non-string value throws InvalidCastException here rather than
    /// the wrapped error WriteValue produces.
    /// </summary>
    public void WriteString(object value, IStoreStructureSerializer serializer) {
        serializer.Write(((string)(value)));
    }

    public object ReadValue(IStoreStructureSerializer reader) {
        return this.ReadTypedValue(this.BaseType.RawCode, reader);
    }

    public string ReadString(IStoreStructureSerializer reader) {
        return reader.String();
    }

    /// <summary>
    /// As with WriteString, a value that is not a byte array throws InvalidCastException straight
    /// to the caller.
    /// </summary>
    public void WriteBinary(object value, IStoreStructureSerializer serializer) {
        serializer.Write(((byte[])(value)));
    }

    public byte[] ReadBinary(IStoreStructureSerializer reader) {
        return reader.Binary();
    }

    /// <summary>
    /// Layout: a multi-rank flag, the rank only when above 1, one count per dimension, then the
    /// elements. ReadArray and ReadArrayInto read the same sequence.
    /// </summary>
    public void WriteArray(System.Array array, IStoreStructureSerializer serializer) {
        bool isMultiRank;
        isMultiRank = (array.Rank > 1);
        serializer.Write(isMultiRank);
        int rank;
        rank = array.Rank;
        if (isMultiRank) {
            serializer.WriteCount(rank);
        }
        bool isPrimitive;
        int[] indices;
        int[] lengths;
        int position;
        int length;
        byte baseCode;
        int count;
        int dimension;
        // Strings and codes 26 to 28 are not primitive, so their elements go through SaveObject
        // instead of WriteTypedValue.
        isPrimitive = StoreFieldType.IsPrimitiveCode(this.BaseType.RawCode);
        indices = new int[rank];
        lengths = new int[rank];
        for (position = 0; (position < rank); position = (position + 1)) {
            indices[position] = 0;
            length = array.GetLength(position);
            serializer.WriteCount(length);
            lengths[position] = length;
        }
        baseCode = this.BaseType.RawCode;
        count = array.Length;
        // A one-dimensional byte array is written as raw bytes with no per-element calls;
        // ReadArrayInto checks the same condition as rank == 1.
        if ((isPrimitive & ((baseCode == 1) & (isMultiRank == false)))) {
            this.WriteRawArray(array, serializer);
            return;
        }
        // Elements are written in row-major order; an array with a zero-length dimension has
        // Length 0 and writes only its header.
        for (position = 0; (position < count); position = (position + 1)) {
            if (isPrimitive) {
                this.WriteTypedValue(array.GetValue(indices), baseCode, serializer);
            }
            else {
                serializer.SaveObject(array.GetValue(indices));
            }
            // Odometer step with the last index fastest: for lengths [2,3] the order is
            // [0,0],[0,1],[0,2],[1,0],[1,1],[1,2], and after the final element all indices wrap to
            // zero.
            for (dimension = (rank - 1); (dimension >= 0); dimension = (dimension - 1)) {
                indices[dimension] += 1;
                if ((indices[dimension] < lengths[dimension])) {
                    break;
                }
                indices[dimension] = 0;
            }
        }
    }

    /// <summary>
    /// Reads only the header written by WriteArray; the elements are left in the stream for
    /// ReadArrayInto.
    /// </summary>
    public System.Array ReadArray(IStoreStructureSerializer reader) {
        bool isMultiRank;
        isMultiRank = reader.Boolean();
        int rank;
        rank = 1;
        if (isMultiRank) {
            rank = reader.ReadCount();
        }
        int[] lengths;
        lengths = new int[rank];
        for (int dimension = 0; (dimension < rank); dimension = (dimension + 1)) {
            lengths[dimension] = reader.ReadCount();
        }
        // The element type comes from ToSystemType of the base code, so a string array code 46
        // creates string elements and code 58 creates object elements.
        return this.CreateArray(lengths);
    }

    /// <summary>
    /// Must be called with the array from ReadArray on the same reader, right after it, so the
    /// elements are read in the order WriteArray wrote them.
    /// </summary>
    public void ReadArrayInto(System.Array array, IStoreStructureSerializer reader) {
        byte baseCode;
        bool isPrimitive;
        int count;
        int rank;
        int[] indices;
        int position;
        int dimension;
        baseCode = this.BaseType.RawCode;
        isPrimitive = StoreFieldType.IsPrimitiveCode(this.BaseType.RawCode);
        count = array.Length;
        rank = array.Rank;
        indices = new int[rank];
        for (position = 0; (position < rank); position = (position + 1)) {
            indices[position] = 0;
        }
        // Mirrors the raw-byte branch of WriteArray; ReadRawArray copies array.Length bytes
        // straight into the array.
        if ((isPrimitive & ((baseCode == 1) & (rank == 1)))) {
            this.ReadRawArray(array, reader);
            return;
        }
        for (position = 0; (position < count); position = (position + 1)) {
            if (isPrimitive) {
                array.SetValue(this.ReadTypedValue(baseCode, reader), indices);
            }
            else {
                array.SetValue(reader.LoadObject(), indices);
            }
            // Same row-major step as WriteArray, so each element lands at the index it was written
            // from.
            for (dimension = (rank - 1); (dimension >= 0); dimension = (dimension - 1)) {
                indices[dimension] += 1;
                if ((indices[dimension] < array.GetLength(dimension))) {
                    break;
                }
                indices[dimension] = 0;
            }
        }
    }

    public override string ToString() {
        // Formats the full raw byte, flag bits included, using the format string returned by
        // StringDecryptor.Decrypt.
        return this.rawCode.ToString(StringDecryptor.Decrypt("ᓁ"));
    }

    private void WriteTypedValue(object value, byte typeCode, IStoreStructureSerializer serializer) {
        switch (typeCode) {
            case 0:
                serializer.Write(((bool)(value)));
                return;
            case 1:
                serializer.Write(((byte)(value)));
                return;
            case 2:
                serializer.Write(((char)(value)));
                return;
            case 3:
                serializer.Write(((System.DateTime)(value)));
                return;
            // DBNull carries no data; a placeholder false is written so that ReadTypedValue has
            // one Boolean to read and discard.
            case 4:
                serializer.Write(false);
                return;
            case 5:
                serializer.Write(((decimal)(value)));
                return;
            case 6:
                serializer.Write(((double)(value)));
                return;
            case 8:
                serializer.Write(((System.Guid)(value)));
                return;
            case 9:
                serializer.Write(((short)(value)));
                return;
            case 10:
                serializer.Write(((int)(value)));
                return;
            case 11:
                serializer.Write(((long)(value)));
                return;
            case 12:
                serializer.Write(((sbyte)(value)));
                return;
            case 13:
                serializer.Write(((float)(value)));
                return;
            case 14:
                serializer.Write(((string)(value)));
                return;
            case 15:
                serializer.Write(((ushort)(value)));
                return;
            case 16:
                serializer.Write(((uint)(value)));
                return;
            case 17:
                serializer.Write(((ulong)(value)));
                return;
            case 19:
                serializer.Write(((System.Drawing.Point)(value)));
                return;
            case 20:
                serializer.Write(((System.Drawing.PointF)(value)));
                return;
            case 21:
                serializer.Write(((System.Drawing.Rectangle)(value)));
                return;
            case 22:
                serializer.Write(((System.Drawing.RectangleF)(value)));
                return;
            case 23:
                serializer.Write(((System.Drawing.Size)(value)));
                return;
            case 24:
                serializer.Write(((System.Drawing.SizeF)(value)));
                return;
            case 25:
                serializer.Write(((System.Drawing.Color)(value)));
                return;
            // A TimeSpan is written as its Int64 tick count and rebuilt from ticks on read.
            case 18:
                serializer.Write(((System.TimeSpan)(value)).Ticks);
                return;
            // Codes 26 to 28 hold references, which go through SaveObject and LoadObject, so
            // reaching this switch with them is reported as an error.
            case 26:
            case 27:
            case 28:
                serializer.GenerateException(new PersistenceException(StringDecryptor.Decrypt("ᒬᓊᓗᓗᓘᓝᒉᓠᓛᓒᓝᓎᒉ" +
                                    "ᓘᓋᓓᓎᓌᓝᒉᓛᓎᓏᓎᓛᓎᓗᓌᓎᒉᓊᓜᒉᓙᓛᓒᓖᓒᓝᓒᓟᓎᒉᓟᓊᓕᓞᓎ")), false);
                return;
            // Reached by base code 7, which IsValidCode accepts but which has no case here.
            default:
                serializer.GenerateException(new PersistenceException(StringDecryptor.Decrypt("ᒶᓒᓜᓜᓒᓗᓐᒉᓌᓊᓜᓎ")), false);
                return;
        }
    }

    private object ReadTypedValue(byte typeCode, IStoreStructureSerializer reader) {
        long ticks;
        switch (typeCode) {
            case 0:
                return reader.Boolean();
            case 1:
                return reader.Byte();
            case 2:
                return reader.Char();
            case 3:
                return reader.DateTime();
            // Consumes the placeholder Boolean written by WriteTypedValue so that the stream stays
            // aligned.
            case 4:
                reader.Boolean();
                return System.DBNull.Value;
            case 5:
                return reader.Decimal();
            case 6:
                return reader.Double();
            case 8:
                return reader.Guid();
            case 9:
                return reader.Short();
            case 10:
                return reader.Int();
            case 11:
                return reader.Long();
            case 12:
                return reader.SByte();
            case 13:
                return reader.Float();
            case 14:
                return reader.String();
            case 15:
                return reader.UShort();
            case 16:
                return reader.UInt();
            case 17:
                return reader.ULong();
            case 19:
                return reader.Point();
            case 20:
                return reader.PointF();
            case 21:
                return reader.Rectangle();
            case 22:
                return reader.RectangleF();
            case 23:
                return reader.Size();
            case 24:
                return reader.SizeF();
            case 25:
                return reader.Color();
            // Reads the tick count written for code 18; for example 10,000,000 ticks gives one
            // second.
            case 18:
                ticks = reader.Long();
                return new System.TimeSpan(ticks);
            case 26:
            case 27:
            case 28:
                reader.GenerateException(new PersistenceException(StringDecryptor.Decrypt("ᒬᓊᓗᓗᓘᓝᒉᓠᓛᓒᓝᓎᒉ" +
                                    "ᓘᓋᓓᓎᓌᓝᒉᓛᓎᓏᓎᓛᓎᓗᓌᓎᒉᓊᓜᒉᓙᓛᓒᓖᓒᓝᓒᓟᓎᒉᓟᓊᓕᓞᓎ")), false);
                break;
            default:
                reader.GenerateException(new PersistenceException(StringDecryptor.Decrypt("ᒶᓒᓜᓜᓒᓗᓐᒉᓌᓊᓜᓎ")), false);
                break;
        }
        // Only the error branches reach this point, and only if GenerateException returns.
        return null;
    }

    /// <summary>
    /// Array.CreateInstance takes one length per dimension, so the rank equals lengths.Length.
    /// </summary>
    private System.Array CreateArray(int[] lengths) {
        return System.Array.CreateInstance(StoreFieldType.ToSystemType(this.BaseType.RawCode), lengths);
    }

    /// <summary>
    /// Primitive means a non-array code below 26 other than string. For example 10 and 18 are
    /// primitive, while 42 (array), 14 (string) and 27 (object) are not; bit 128 is ignored.
    /// </summary>
    private static bool IsPrimitiveCode(byte code) {
        return ((((code & 32)) == 0) && (((code & 31)) != 14)) && (((code & 31)) < 26);
    }

    /// <summary>
    /// The cast needs a real byte[]; WriteArray only calls this when the base code is Byte and the
    /// rank is 1.
    /// </summary>
    private void WriteRawArray(System.Array array, IStoreStructureSerializer serializer) {
        serializer.WriteRawBytes(((byte[])(array)));
    }

    /// <summary>
    /// ReadRawBytes is asked for exactly array.Length bytes, the count WriteRawArray wrote for a
    /// one-dimensional array.
    /// </summary>
    private void ReadRawArray(System.Array array, IStoreStructureSerializer reader) {
        System.Array.Copy(reader.ReadRawBytes(array.Length), 0, array, 0, array.Length);
    }

    /// <summary>
    /// Clears every flag bit, so 46 (string array) and 142 (extended string) both give String (14).
    /// </summary>
    public StoreFieldType BaseType {
        get {
            return new StoreFieldType(((byte)((this.rawCode & 31))));
        }
    }

    /// <summary>
    /// The setter stores the byte as given; only the constructor runs IsValidCode.
    /// </summary>
    public byte RawCode {
        get {
            return this.rawCode;
        }
        set {
            this.rawCode = value;
        }
    }

    public bool IsPrimitive {
        get {
            return StoreFieldType.IsPrimitiveCode(this.rawCode);
        }
    }

    /// <summary>
    /// The range test uses the unmasked byte, so only plain codes 19 to 25 qualify and an extended
    /// Point (147) gives false.
    /// </summary>
    public bool IsDrawingType {
        get {
            if ((this.IsPrimitive && ((this.rawCode >= 19) && (this.rawCode <= 25)))) {
                return true;
            }
            return false;
        }
    }

    /// <summary>
    /// A non-array integer, floating point or decimal type code.
    /// </summary>
    public bool IsNumeric {
        get {
            // Masking with 127 drops only the extended bit; an Int32 array (42) falls to default,
            // while extended Int32 (138) becomes 10 and counts.
            switch (this.rawCode & 127) {
                case 1: case 5: case 6: case 9: case 10: case 11: case 12: case 13: case 15: case 16: case 17:
                    return true;
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// An extended Boolean (128) counts, a Boolean array (32) does not.
    /// </summary>
    public bool IsBoolean {
        get {
            return (this.rawCode & 127) == 0;
        }
    }

    /// <summary>
    /// Exact comparison: an extended or array DbNull gives false.
    /// </summary>
    public bool IsDbNull {
        get {
            return (this.rawCode == 4);
        }
    }

    /// <summary>
    /// The flag is set or cleared in place, which is how FromType turns an element type into its
    /// array type.
    /// </summary>
    public bool IsArray {
        get {
            return !(((this.rawCode & 32) == 0));
        }
        set {
            if (value) {
                this.rawCode |= 32;
                return;
            }
            // 223 is every bit except 32, so the other flags survive.
            this.rawCode &= 223;
        }
    }

    /// <summary>
    /// True for Empty (26) without the extended bit, for a non-array string, and for any array
    /// code.
    /// </summary>
    public bool IsNullable {
        get {
            return (((this.UnextendedType == StoreFieldType.Empty) | this.IsString) | this.IsArray);
        }
    }

    /// <summary>
    /// UnextendedType keeps the array bit, so a Custom array (60) is not custom and an extended
    /// Custom (156) is.
    /// </summary>
    public bool IsCustom {
        get {
            return this.UnextendedType == StoreFieldType.Custom;
        }
    }

    public bool IsObject {
        get {
            return this.UnextendedType == StoreFieldType.Object;
        }
    }

    /// <summary>
    /// Bit 128 is outside the five base bits and the array bit, so it does not affect IsValidCode
    /// or BaseType.
    /// </summary>
    public bool IsExtended {
        get {
            return !(((this.rawCode & 128) == 0));
        }
        set {
            if (value) {
                this.rawCode |= 128;
                return;
            }
            this.rawCode &= 127;
        }
    }

    /// <summary>
    /// BaseType strips the extended bit, so an extended string still counts; a string array does
    /// not.
    /// </summary>
    public bool IsString {
        get {
            return ((this.BaseType == StoreFieldType.String) && !this.IsArray);
        }
    }

    /// <summary>
    /// Clears only bit 128; the array bit and bit 64 stay, and the constructor checks the low five
    /// bits again.
    /// </summary>
    public StoreFieldType UnextendedType {
        get {
            return new StoreFieldType(((byte)((this.rawCode & 127))));
        }
    }
}
