/*
 * Defines exceptions that carry a settable flag, plus a subclass whose message also reports a
 * schema path and an XML node path. The node path is built by walking from an XmlNodeElement's
 * node up through its parents, putting each name in front, and giving a one-based position when
 * earlier siblings share that name.
 */
using System;
using System.Xml;
using System.Text;

public class FlaggedException : ApplicationException
{
	/// <summary>
	/// Starts false, whichever constructor runs, until SetFlagged changes it.
	/// </summary>
	private bool _flagged;

	public FlaggedException()
	{
	}

	public FlaggedException(string error) : base(error)
	{
	}
	
	public FlaggedException(string error, Exception inner) : base(error, inner)
	{
	}

	public bool IsFlagged()
	{
		return _flagged;
	}

	public void SetFlagged(bool value)
	{
		_flagged = value;
	}
}

public class ReportErrorBase : FlaggedException
{
	private INamedItem	_schemaObj;
	private string		_schemaPath;

	public ReportErrorBase()
	{
	}

	public ReportErrorBase(string error) : base(error)
	{
	}
	
	public ReportErrorBase(string error, Exception inner) : base(error, inner)
	{
	}
	
	public ReportErrorBase(string error, INamedItem schemaObj, string schemaPath) : base(error)
	{
		_schemaObj  = schemaObj;
		_schemaPath = schemaPath;
	}

	protected virtual string GetNodePath(INamedItem schemaObj)
	{
		StringBuilder path = new StringBuilder();
		XmlNode work;
		
		// Any other object, null included, gives an empty node path.
		if (schemaObj is XmlNodeElement)
			work = ((XmlNodeElement)schemaObj).GetNode();
		else
			return string.Empty;

		int index = GetPreviousSiblingCount(work);
			
		if (work != null)
		{
			if (index == 0)
				path.Append(work.Name);
			else
				path.Append(String.Format(StringDecryptor.Decrypt("ᓤᒙᓦᒑᓤᒚᓦᒒ"), work.Name, index+1));

			work = work.ParentNode;
		}

		while(work != null)
		{
			// Move onto next parent in path
			index = GetPreviousSiblingCount(work);
			if (index == 0)
				path.Insert(0, work.Name + StringDecryptor.Decrypt("ᒣᒣ"));
			else
				path.Insert(0, String.Format(StringDecryptor.Decrypt("ᓤᒙᓦᒑᓤᒚᓦᒒᒣᒣ"), work.Name, index+1));

			work = work.ParentNode;
		}
		
		return path.ToString();
	}
	
	/// <summary>
	/// Only earlier siblings with the same Name are counted, so the first such node gives 0.
	/// </summary>
	protected virtual int GetPreviousSiblingCount(XmlNode nd)
	{
		// Get node name
		string name = nd.Name;
		int count = 0;
		
		// Keep checking backwards until we hit the start
		while(nd.PreviousSibling != null)
		{
			if (nd.PreviousSibling.Name == name)
				count++;
				
			nd = nd.PreviousSibling;
		}
		
		return count;
	}

	public override string Message
	{
		get
		{
			// The path is rebuilt on every read of Message, not stored when the exception is
			// created.
			string nodePath = GetNodePath(_schemaObj);
			string message = base.Message;
		
			return string.Concat(message, StringDecryptor.Decrypt("ᑳᒮᓕᓎᓖᓎᓗᓝᒣᒉ"), _schemaPath, StringDecryptor.Decrypt("ᑳᒷᓘᓍᓎᒣᒉ"), nodePath);
		}
	}
}
