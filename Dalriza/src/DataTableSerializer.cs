using System;
using System.IO;
using System.Collections;
using System.Data;

/// <summary>
/// Writes a data table to a binary stream and reads it back.
/// </summary>
public class DataTableSerializer
{
	private DataTable					m_DataTable;
	private ArrayList					m_GlassRelations = new ArrayList();

	public DataTableSerializer()
	{
	}

	/// <summary>
	/// Layout: two marker words, then the name, schema, extended properties, row count, rows and
	/// constraints. ReadTable reads in this same order.
	/// </summary>
	public void WriteTable( BinaryWriter writer, DataTable table )
	{
		// write all the markers and ids
		writer.Write( 0xFEEDBADE );
		writer.Write( 0xFEEDBADE );
		writer.Write( table.TableName );

		// write the table schema
		DataTableSchemaSerializer.WriteSchema( writer, table );

		// write the table extended properties
		PropertyBagSerializer.WriteProperties( writer, table.ExtendedProperties );

		// write the table rows
		int count = GetRowCount( table );		// write the total record count
		// The count leaves out deleted and detached rows, which the loop below also skips, so the
		// count matches the rows written.
		writer.Write( count );
		foreach( DataRow row in table.Rows )
		{
			// discard all deleted and detached rows
			if( row.RowState != DataRowState.Detached && row.RowState != DataRowState.Deleted )
				DataRowSerializer.SerializeRow( writer, row, table );
		}

		// write the table constraints
		writer.Write( table.Constraints.Count );
		foreach( Constraint constraint in table.Constraints )
		{
			ConstraintSerializer rel = CreateConstraint( constraint );
			rel.Save( writer, constraint );
		}
	}

	public void ReadTable( int version, BinaryReader reader )
	{
		// The two marker words are read but never checked.
		uint maxAndOne = reader.ReadUInt32();
		uint ids = reader.ReadUInt32();

		string name = reader.ReadString();
		this.m_DataTable = new DataTable( name );

		// Constraint checks wait until EndLoadData, so rows can be loaded in any order.
		this.m_DataTable.BeginLoadData();
		
		// read the table schema
		DataTableSchemaSerializer.ReadSchema( version, reader, this.m_DataTable );

		// read the table extended properties
		PropertyBagSerializer.ReadProperties( version, reader, this.m_DataTable.ExtendedProperties );

		// read the table rows
		int count = reader.ReadInt32();		// read the total record count

		for( int i = 0 ; i < count ; i ++ )
		{
			DataRowSerializer.DeserializeRow( version, reader, this.m_DataTable );
		}

		try
		{
			// signal the end of the data load so that errors can be detected.
			this.m_DataTable.EndLoadData();
		}
			// constraint violation errors
		catch( ConstraintException )
		{
			// If the load breaks a constraint, missing values are only reported, and duplicate
			// rows are dropped only where the column is part of the primary key.
			ValidateColumnConstraints();
		}

		// read the table relations
		count = reader.ReadInt32();
		for( int i = 0 ; i < count ; i ++ )
		{
			byte code = reader.ReadByte();
			ConstraintSerializer constraint = ConstraintSerializer.CreateFromKind( code );
			// An unknown kind byte gives null here and makes this call fail.
			constraint.Load( version, reader );
			m_GlassRelations.Add( constraint );
		}
	}

	// called after the group is fully loaded into the data table
	public virtual void CompleteConstraints( DataSet dataSet )
	{
		// turn all the relations back on in the parent tables
		foreach( ConstraintSerializer constraint in m_GlassRelations )
		{
			constraint.TransferTo( this.m_DataTable, dataSet );
		}
	}

	protected void ValidateColumnConstraints()
	{
		foreach( DataColumn column in this.m_DataTable.Columns )
		{
			// A column that does not allow nulls is checked only for nulls; its uniqueness is
			// checked only through the unique-constraint loop below.
			if( !column.AllowDBNull )
			{
				ReportNullValues( column );
			}
			else if( column.Unique )
			{
				RemoveDuplicateRows( column );
			}
		}

		foreach( Constraint cons in this.m_DataTable.Constraints )
		{
			UniqueConstraint unique = cons as UniqueConstraint;

			// no casting problems?
			if( unique != null )
			{
				// the constraint's columns are checked together as one key
				RemoveDuplicateRows( unique.Columns );
			}
		}
	}

	protected void ReportNullValues( DataColumn column )
	{
		bool logged = false;

		foreach( DataRow row in this.m_DataTable.Rows )
		{
			// check for the violation
			if( row[column] is DBNull && !logged )
			{
				logged = true;

				// the exception is not thrown, it is only reported to the transient log.
				Exception tsException = new ConstraintException( 
					String.Format( StringDecryptor.Decrypt( "ᒷᓞᓕᓕᒖᒬᒮᒣᒉᓤᒙᓦᒉᓤᒚᓦ" ), column.Caption, this.m_DataTable.TableName ) );
				ErrorReporter.LogTransientPseudoException( tsException, false );
			}
		}
	}

	protected void RemoveDuplicateRows( params DataColumn[] columns )
	{
		// store the column values
		Hashtable table = new Hashtable( StructuralComparisons.StructuralEqualityComparer );
		ArrayList removeRows = new ArrayList();
		foreach( DataRow row in this.m_DataTable.Rows )
		{
			object[] val = new object[ columns.Length ];
			for( int i = 0 ; i < columns.Length ; i ++ )
			{
				val[ i ] = row[ columns[ i ] ];
			}
			// The first row with a value is kept and later rows with the same values in all the
			// columns are collected as duplicates. DBNull values count as equal to each other.
			if( table.ContainsKey( val ) )
				removeRows.Add( row );
			else
				table.Add( val, row );
		}

		// throw a transient log error
		if( removeRows.Count > 0 )
		{
			// Throw exception and remove rows if the column is part of a primary key
			string caption = columns[ 0 ].Caption;
			for( int i = 1 ; i < columns.Length ; i ++ )
			{
				caption += ", " + columns[ i ].Caption;
			}
			Exception tsException = new ConstraintException(
				String.Format( StringDecryptor.Decrypt( "ᒾᓗᓒᓚᓞᓎᒖᒬᒮᒣᒉᓤᒙᓦᒉᓤᒚᓦᒉᓤᒛᓦ" ), removeRows.Count, caption, this.m_DataTable.TableName ) );
			ErrorReporter.LogTransientPseudoException( tsException, false );

			bool isPrimary = false;
			foreach( DataColumn col in this.m_DataTable.PrimaryKey )
			{
				if( Array.IndexOf( columns, col ) >= 0 )
				{
					isPrimary = true;
					break;
				}
			}

			// Rows are removed only for primary key columns. AcceptChanges then commits the
			// removals, so the rows leave the table instead of staying as deleted rows.
			if( isPrimary )
			{
				foreach( DataRow row in removeRows )
				{
					this.m_DataTable.Rows.Remove( row );
				}

				this.m_DataTable.AcceptChanges();
			}
		}
	}

	protected virtual int GetRowCount( DataTable table )
	{
		int count = 0;
		foreach( DataRow row in table.Rows )
		{
			if( row.RowState != DataRowState.Deleted &&
				row.RowState != DataRowState.Detached )
			{
				count ++;
			}
		}

		return count;
	}

	protected virtual ConstraintSerializer CreateConstraint( Constraint constraint )
	{
		if( constraint is ForeignKeyConstraint )
			return new ForeignKeyConstraintSerializer();
		if( constraint is UniqueConstraint )
			return new UniqueConstraintSerializer();
		return null;
	}

	public DataTable Table
	{
		get{ return m_DataTable; }
		set{ m_DataTable = value; }
	}
}
