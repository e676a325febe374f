using System;
using System.IO;
using System.Data;

using Dalriza;
using Dalriza.Model;
using Dalriza.Model.Persistence;


	 /// <summary>
	 /// Reads and writes DataColumn definitions in binary form.
	 /// </summary>
	 public class DataColumnSerializer
		 {
		 public DataColumnSerializer()
			 {
			 }

		 //
		 //	DataSet methods...
		 //
		 
		 /// <summary>
		 /// Determines whether the specified type is supported as a standard DataColumn type.
		 /// </summary>
		 /// <param name="type">The type to examine.</param>
		 /// <returns><b>true</b> if the specified type is supported as a DataColumn StandardType, <b>false</b> if otherwise.</returns>
		 public static bool IsStorableType( Type type )
			 {	
			 // The store's own field type code decides what can be stored. The codes listed are
			 // accepted, and any other code falls through to the byte array check below.
			 StoreFieldType nativeType = StoreFieldType.FromType( type );

			 switch( nativeType.RawCode )
				 {
				 case 0:
				 case 1:
				 case 2:
				 case 3:
				 case 5:
				 case 6:
				 case 8:
				 case 9:
				 case 10:
				 case 11:
				 case 12:
				 case 13:
				 case 14:
				 case 15:
				 case 16:
				 case 17:
				 case 18:
					 return true;
				 }
			 // handle byte streams - we support these...
			 if( type.IsArray && type.GetElementType().IsAssignableFrom( typeof( System.Byte ) ) )
				 {
				 return true;
				 }
			 return false;
			 }

		 /// <summary>
		 /// Writes the specified DataColumn to storage.
		 /// </summary>
		 /// <param name="writer">The BinaryWriter to output to.</param>
		 /// <param name="column">The DataColumn to write.</param>
		 public static void WriteColumn( BinaryWriter writer, DataColumn column )
			 {
			 // The field order written here is the stored format. ReadColumn reads the same fields
			 // in the same order, so change both methods together.
			 writer.Write( column.ColumnName );
			 StoreFieldType nativeType = StoreFieldType.FromType( column.DataType );
			 writer.Write( nativeType.RawCode );
			 writer.Write( column.AllowDBNull );
			 writer.Write( column.AutoIncrement );
			 writer.Write( column.AutoIncrementSeed );
			 writer.Write( column.AutoIncrementStep );
			 writer.Write( column.Caption );
			 // A flag is written before each optional value so the reader knows whether a value
			 // follows. Null and DBNull defaults are both written as absent.
			 if( column.DefaultValue != null && !( column.DefaultValue is System.DBNull ) )
				 {
				 writer.Write( true );
				 DataRowSerializer.WriteValue( writer, column.DefaultValue, column.DataType );
				 }
			 else
				 {
				 writer.Write( false );
				 }
			 if( column.Expression != null )
				 {
				 writer.Write( true );
				 writer.Write( column.Expression );
				 }
			 else
				 {
				 writer.Write( false );
				 }
			 PropertyBagSerializer.WriteProperties( writer, column.ExtendedProperties );
			 // MaxLength is always written, even though ReadColumn only applies it to string
			 // columns.
			 writer.Write( column.MaxLength );
			 writer.Write( column.ReadOnly );
			 writer.Write( column.Unique );
			 }

		 /// <summary>
		 /// Reads a DataColumn from storage.
		 /// </summary>
		 /// <param name="schemaVersion">The effective schema version.</param>
		 /// <param name="reader">The BinaryReader to read from.</param>
		 /// <returns>The DataColumn represented by reader.</returns>
		 public static DataColumn ReadColumn( int schemaVersion, BinaryReader reader )
			 {
			 string name = reader.ReadString();
			 byte lnativeType = reader.ReadByte();
			 Type type;
			 StoreFieldType nativeType = new StoreFieldType( lnativeType );
			 // Byte stream columns always come back as byte[], whatever element type passed
			 // IsStorableType.
			 if( nativeType.IsArray )
				 {
				 type = typeof( System.Byte[] );
				 }
			 else
				 {
				 type = StoreFieldType.ToSystemType( nativeType.RawCode );
				 }
			 // The column is created with its type first, because the default value below is read
			 // as that type.
			 DataColumn column = new DataColumn( name, type );
			 column.AllowDBNull = reader.ReadBoolean();
			 column.AutoIncrement = reader.ReadBoolean();
			 column.AutoIncrementSeed = reader.ReadInt64();
			 column.AutoIncrementStep = reader.ReadInt64();
			 column.Caption = reader.ReadString();
			 bool hasDefaultValue = reader.ReadBoolean();
			 if( hasDefaultValue )
				 {
				 column.DefaultValue = DataRowSerializer.ReadValue( reader, type );
				 }
			 bool hasExpression = reader.ReadBoolean();
			 if( hasExpression )
				 {
				 column.Expression = reader.ReadString();
				 }
			 // schemaVersion is passed on only here; the column's own fields do not vary with it.
			 PropertyBagSerializer.ReadProperties( schemaVersion, reader, column.ExtendedProperties );
			 // The value is always read to keep the stream in step, even when it is discarded for
			 // non-string columns.
			 int maxLength = reader.ReadInt32();
			 if( type == typeof( System.String ) )
				 {
				 column.MaxLength = maxLength;
				 }
			 column.ReadOnly = reader.ReadBoolean();
			 column.Unique = reader.ReadBoolean();
			 return column;
			 }
		 }
