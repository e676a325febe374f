/*
 * Holds one regular-expression match together with caller-supplied text and object values. The
 * constructor copies the match's position and length into their own fields. After that, Index,
 * Length and AdjustOffset change only the stored position, never the Match. Value still reads the
 * text straight from whatever Match currently holds. The other properties are plain storage and
 * start out null.
 */
using System;
using System.Text.RegularExpressions;

public class PatternMatchInfo
{
	private string input;
	private Regex regex;
	private Match match;
	private string prefix;
	private string suffix;
	private string tag;
	private int index;
	private int length;
	private object data;
	private object extra;
	private object context;
	private string key;

	/// <summary>
	/// The match must not be null, because its Index and Length are read here; Input, prefix,
	/// suffix and the object slots stay null until set.
	/// </summary>
	public PatternMatchInfo(Regex regex, Match match)
	{
		this.regex = regex;
		this.match = match;
		this.index = match.Index;
		this.length = match.Length;
	}

	/// <summary>
	/// Moves the stored position by the given offset, so Index 5 with offset 10 becomes 15. Length
	/// and the Match itself are unchanged, and a negative offset moves the position back.
	/// </summary>
	public virtual void AdjustOffset(int offset)
	{
		this.Index = this.Index + offset;
	}

	public string Input
	{
		get
		{
			return this.input;
		}
		set
		{
			this.input = value;
		}
	}

	public Regex Regex
	{
		get
		{
			return this.regex;
		}
		set
		{
			this.regex = value;
		}
	}

	public Match Match
	{
		get
		{
			return this.match;
		}
		set
		{
			this.match = value;
		}
	}

	/// <summary>
	/// Comes from the Match, not from Index and Length, so it keeps the same text after
	/// AdjustOffset. It throws if Match has been set to null.
	/// </summary>
	public string Value
	{
		get
		{
			return this.match.Value;
		}
	}

	public string Prefix
	{
		get
		{
			return this.prefix;
		}
		set
		{
			this.prefix = value;
		}
	}

	public string Suffix
	{
		get
		{
			return this.suffix;
		}
		set
		{
			this.suffix = value;
		}
	}

	public string Tag
	{
		get
		{
			return this.tag;
		}
		set
		{
			this.tag = value;
		}
	}

	public int Index
	{
		get
		{
			return this.index;
		}
		set
		{
			this.index = value;
		}
	}

	public int Length
	{
		get
		{
			return this.length;
		}
		set
		{
			this.length = value;
		}
	}

	public object Data
	{
		get
		{
			return this.data;
		}
		set
		{
			this.data = value;
		}
	}

	public object Extra
	{
		get
		{
			return this.extra;
		}
		set
		{
			this.extra = value;
		}
	}

	public object Context
	{
		get
		{
			return this.context;
		}
		set
		{
			this.context = value;
		}
	}

	public string Key
	{
		get
		{
			return this.key;
		}
		set
		{
			this.key = value;
		}
	}
}
