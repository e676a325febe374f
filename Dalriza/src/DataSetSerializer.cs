using System;
using System.IO;
using System.Collections;
using System.Data;

/// <summary>
/// Writes a data set to a binary stream and reads it back, one table at a time through
/// DataTableSerializer.
/// </summary>
public class DataSetSerializer
{
	private DataSet m_DataSet;

	public DataSetSerializer()
	{
	}

	/// <summary>
	/// Layout: the data set name, its extended properties, the table count and the tables.
	/// Load reads in this same order.
	/// </summary>
	public void Save( BinaryWriter writer, DataSet dataSet )
	{
		writer.Write( dataSet.DataSetName );
		PropertyBagSerializer.WriteProperties( writer, dataSet.ExtendedProperties );

		writer.Write( dataSet.Tables.Count );
		foreach( DataTable table in dataSet.Tables )
		{
			DataTableSerializer serializer = new DataTableSerializer();
			serializer.WriteTable( writer, table );
		}
	}

	/// <summary>
	/// Reads a data set; with headerOnly only its name and extended properties are read.
	/// The constraints between tables are put back once all tables are in the set.
	/// </summary>
	public void Load( int version, BinaryReader reader, bool headerOnly )
	{
		this.m_DataSet = new DataSet( reader.ReadString() );
		PropertyBagSerializer.ReadProperties( version, reader, this.m_DataSet.ExtendedProperties );
		if( headerOnly )
		{
			return;
		}

		int count = reader.ReadInt32();
		ArrayList serializers = new ArrayList( count );
		for( int i = 0 ; i < count ; i ++ )
		{
			DataTableSerializer serializer = new DataTableSerializer();
			serializer.ReadTable( version, reader );
			this.m_DataSet.Tables.Add( serializer.Table );
			serializers.Add( serializer );
		}

		foreach( DataTableSerializer serializer in serializers )
		{
			serializer.CompleteConstraints( this.m_DataSet );
		}
	}

	public DataSet GetDataSet()
	{
		return m_DataSet;
	}
}
