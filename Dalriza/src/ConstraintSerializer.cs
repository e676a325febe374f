/*
 * Writes a table constraint to a binary stream and rebuilds it later on a loaded table. Save
 * writes a one-byte kind code and then the constraint's fields. A reader takes that byte and
 * passes it to CreateFromKind to get the matching serializer, whose Load reads the remaining
 * fields into its own state. TransferTo runs after the data set holds the tables. It turns that
 * state into a live constraint and adds it to the given table.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;

/// <summary>
/// Base class for the serialized form of a table constraint.
/// </summary>
public abstract class ConstraintSerializer
{
	public abstract void Load( int version, BinaryReader reader );
	public abstract void Save( BinaryWriter writer, Constraint constraint );
	public abstract void TransferTo( DataTable table, DataSet dataSet );

	public ConstraintSerializer()
	{
	}

	/// <summary>
	/// Maps a kind byte to a serializer: 0 matches the byte ForeignKeyConstraintSerializer.Save
	/// writes, 1 gives a unique serializer, and any other code gives null.
	/// </summary>
	public static ConstraintSerializer CreateFromKind( byte code )
	{
		switch( code )
		{
			case 0:
				return new ForeignKeyConstraintSerializer();
			case 1:
				return new UniqueConstraintSerializer();
			default:
				return null;
		}
	}
}

/// <summary>
/// Serialized form of a foreign key constraint.
/// </summary>
public class ForeignKeyConstraintSerializer : ConstraintSerializer
{
	private AcceptRejectRule m_AcceptRejectRule;
	private string			m_ConstraintName;
	private Rule			m_DeleteRule;
	private string			m_ParentTable;
	private string			m_ChildTable;
	private Rule			m_UpdateRule;
	private ArrayList		m_ParentColumns = new ArrayList();
	private ArrayList		m_ChildColumns = new ArrayList();

	public ForeignKeyConstraintSerializer()
	{
	}

	/// <summary>
	/// Reads the fields in the same order Save writes them, starting after the kind byte. Both name
	/// lists are cleared first, so loading an instance twice replaces its columns instead of
	/// appending to them.
	/// </summary>
	public override void Load( int version, BinaryReader reader )
	{
		this.m_AcceptRejectRule = (AcceptRejectRule)reader.ReadInt32();
		m_ConstraintName		= reader.ReadString();
		m_DeleteRule			= (Rule)reader.ReadInt32();
		m_ParentTable			= reader.ReadString();
		m_ChildTable				= reader.ReadString();
		m_UpdateRule			= (Rule)reader.ReadInt32();

		m_ParentColumns.Clear();
		m_ChildColumns.Clear();

		int count = reader.ReadInt32();
		for( int i = 0 ; i < count ; i ++ )
		{
			m_ParentColumns.Add( reader.ReadString() );
		}

		count = reader.ReadInt32();
		for( int i = 0 ; i < count ; i ++ )
		{
			m_ChildColumns.Add( reader.ReadString() );
		}
	}

	public override void Save( BinaryWriter writer, Constraint constraint )
	{
		ForeignKeyConstraint fkConstraint = (ForeignKeyConstraint)constraint;

		writer.Write( (byte)0 );

		writer.Write( (Int32)fkConstraint.AcceptRejectRule );
		writer.Write( fkConstraint.ConstraintName );
		writer.Write( (Int32)fkConstraint.DeleteRule );
		// The related table's name is written before the owning table's, so Load stores the
		// related table in m_ParentTable and the owning table in m_ChildTable.
		writer.Write( fkConstraint.RelatedTable.TableName );
		writer.Write( fkConstraint.Table.TableName );
		writer.Write( (Int32)fkConstraint.UpdateRule );

		// Each column list is prefixed with its count. The constraint's own columns come first and
		// land in m_ParentColumns on Load; the related columns land in m_ChildColumns.
		writer.Write( fkConstraint.Columns.Length );
		foreach( DataColumn column in fkConstraint.Columns )
		{
			writer.Write( column.ColumnName );
		}

		writer.Write( fkConstraint.RelatedColumns.Length );
		foreach( DataColumn column in fkConstraint.RelatedColumns )
		{
			writer.Write( column.ColumnName );
		}
	}

	/// <summary>
	/// The table named m_ParentTable must already be in dataSet with the listed columns, so this
	/// has to run after every table has been loaded.
	/// </summary>
	public override void TransferTo( DataTable table, DataSet dataSet )
	{
		DataColumn[] cols		= new DataColumn[m_ParentColumns.Count];
		DataColumn[] relCols	= new DataColumn[m_ChildColumns.Count];

		int i = 0;
		foreach( string str in m_ParentColumns )
		{
			cols[i++] = table.Columns[str];
		}

		i = 0;
		foreach( string str in m_ChildColumns )
		{
			relCols[i++] = dataSet.Tables[m_ParentTable].Columns[str];
		}

		// ForeignKeyConstraint takes parent columns before child columns. The related table's
		// columns (relCols) therefore go first and this table's columns (cols) second, which
		// restores the saved direction.
		ForeignKeyConstraint constraint = new ForeignKeyConstraint( m_ConstraintName, relCols, cols );
		constraint.AcceptRejectRule = m_AcceptRejectRule;
		constraint.DeleteRule		= m_DeleteRule;
		constraint.UpdateRule		= m_UpdateRule;

		table.Constraints.Add( constraint );
	}
}
