/// <summary>
/// Names one master record for the host that shows it: the record type and the record's id.
/// </summary>
public class MasterId
{
	private int recordType;
	private object recordId;

	public MasterId(int recordType, object recordId)
	{
		this.recordType = recordType;
		this.recordId = recordId;
	}

	public int RecordType
	{
		get { return recordType; }
	}

	public object RecordId
	{
		get { return recordId; }
	}
}
