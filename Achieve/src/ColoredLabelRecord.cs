/*
 * ColoredLabelRecord is a LabelledRecord whose colour properties and CreateBrush all forward to
 * its label ColorRecord. Its LabelDataRecord override creates a white-on-black, unhatched default
 * the first time the record is missing, so the forwarding members always have a record to read or
 * write.
 */
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;

public class ColoredLabelRecord : LabelledRecord
{
	public class ColoredLabelRecordState : LabelledRecord.LabelledRecordState
	{
	}

	public ColoredLabelRecord(ProjectDataSet database)
		: base(database)
	{
		InitializeMembers();
	}

	public ColoredLabelRecord(ColoredLabelRecord record)
		: base(record)
	{
		InitializeMembers();
	}

	public ColoredLabelRecord(DataRowView dataRowView, DataViewRecordList schemaProvider)
		: base(dataRowView, schemaProvider)
	{
		InitializeMembers();
	}

	public ColoredLabelRecord(DataRow dataRow)
		: base(dataRow)
	{
	}

	private void InitializeMembers()
	{
	}

	public virtual Brush CreateBrush()
	{
		return LabelDataRecord.CreateBrush();
	}

	/// <summary>
	/// Setting a colour on a record with no ColorRecord first creates the default through
	/// LabelDataRecord and then changes it, so the other default values stay in place.
	/// </summary>
	public Color ForeColor
	{
		get
		{
			return LabelDataRecord.ForeColor;
		}
		set
		{
			LabelDataRecord.ForeColor = value;
		}
	}

	public Color BackColor
	{
		get
		{
			return LabelDataRecord.BackColor;
		}
		set
		{
			LabelDataRecord.BackColor = value;
		}
	}

	public HatchStyle HatchStyle
	{
		get
		{
			return LabelDataRecord.HatchStyle;
		}
		set
		{
			LabelDataRecord.HatchStyle = value;
		}
	}

	public bool IsHatch
	{
		get
		{
			return LabelDataRecord.IsHatch;
		}
		set
		{
			LabelDataRecord.IsHatch = value;
		}
	}

	/// <summary>
	/// Only null triggers the default here, unlike ChartItem, which also replaces an invalid
	/// record; the default background is black rather than transparent.
	/// </summary>
	public override ColorRecord LabelDataRecord
	{
		get
		{
			if (base.LabelDataRecord == null)
			{
				ColorRecord dTRecord = new ColorRecord(Database);
				dTRecord.ForeColor = Color.White;
				dTRecord.BackColor = Color.Black;
				dTRecord.IsHatch = false;
				base.LabelDataRecord = dTRecord;
				return dTRecord;
			}
			return base.LabelDataRecord;
		}
		set
		{
			base.LabelDataRecord = value;
		}
	}
}
