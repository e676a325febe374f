/*
 * Saves a UniqueConstraint as a leading byte, then its name, primary-key flag, column count and
 * column names. Load reads these fields back starting from the name. TransferTo then re-creates
 * the constraint on a DataTable by looking its columns up by name.
 */
using System.Collections;
using System.IO;
using System.Data;

public class UniqueConstraintSerializer : ConstraintSerializer
{

	string constraintName;
	bool isPrimaryKey;
	ArrayList columnNames = new ArrayList();

	public UniqueConstraintSerializer()
	{
	}

	public override void Load(int schema, BinaryReader br)
	{
		constraintName = br.ReadString();
		isPrimaryKey = br.ReadBoolean();

		// The list is cleared so a reused serializer does not add columns to those from an earlier
		// load.
		columnNames.Clear();

		int count = br.ReadInt32();
		for (int i = 0; i < count; ++i)
		{
			columnNames.Add(br.ReadString());
		}
	}

	public override void Save(BinaryWriter bw, Constraint constraint)
	{
		UniqueConstraint pk = (UniqueConstraint)constraint;
		// Load begins reading at the name and does not read this byte.
		bw.Write((byte)1);

		bw.Write(pk.ConstraintName);
		bw.Write(pk.IsPrimaryKey);

		bw.Write(pk.Columns.Length);
		foreach (DataColumn col in pk.Columns)
		{
			bw.Write(col.ColumnName);
		}
	}

	public override void TransferTo(DataTable table, DataSet store)
	{
		// Only non-primary-key constraints are added here; a primary-key record leaves the table
		// unchanged.
		if (isPrimaryKey == false)
		{
			DataColumn[] cols = new DataColumn[columnNames.Count];

			int icol = 0;
			foreach (string col in columnNames)
			{
				cols[icol++] = table.Columns[col];
			}

			UniqueConstraint constraint = new UniqueConstraint(constraintName, cols, isPrimaryKey);

			table.Constraints.Add(constraint);
		}
	}
}
