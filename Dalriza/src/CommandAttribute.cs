using System;

/// <summary>
/// Marks a method as the handler that executes a command: void or bool Method(CommandInfo), or with
/// usesCustomParam, Method(CommandInfo, object) that also gets the command's argument.
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public class CommandAttribute : Attribute
{
	private long mId;
	private bool mUsesCustomParam;

	public CommandAttribute(long id) : this(id, false)
	{
	}

	public CommandAttribute(long id, bool usesCustomParam)
	{
		mId = id;
		mUsesCustomParam = usesCustomParam;
	}

	public long Id
	{
		get { return mId; }
	}

	public bool UsesCustomParam
	{
		get { return mUsesCustomParam; }
	}
}

/// <summary>
/// Marks a method as the handler that executes every command of an id range, both ends included.
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public class CommandRangeAttribute : Attribute
{
	private long mFirst;
	private long mLast;
	private bool mUsesCustomParam;

	public CommandRangeAttribute(long first, long last) : this(first, last, false)
	{
	}

	public CommandRangeAttribute(long first, long last, bool usesCustomParam)
	{
		mFirst = first;
		mLast = last;
		mUsesCustomParam = usesCustomParam;
	}

	public long FirstValue
	{
		get { return mFirst; }
	}

	public long SecondValue
	{
		get { return mLast; }
	}

	/// <summary>
	/// True when the handler also takes the command's argument.
	/// </summary>
	public bool Enabled
	{
		get { return mUsesCustomParam; }
	}
}

/// <summary>
/// Marks a method as the handler that updates a command's menu or toolbar state:
/// void Method(ActionEventArgs).
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public class NotifyAttribute : Attribute
{
	private long mId;

	public NotifyAttribute(long id)
	{
		mId = id;
	}

	public long Id
	{
		get { return mId; }
	}
}

/// <summary>
/// Marks a method as the state handler of every command of an id range, both ends included.
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public class NotifyRangeAttribute : Attribute
{
	private long mFirst;
	private long mLast;

	public NotifyRangeAttribute(long first, long last)
	{
		mFirst = first;
		mLast = last;
	}

	public long First
	{
		get { return mFirst; }
	}

	public long Last
	{
		get { return mLast; }
	}
}

/// <summary>
/// Marks a method as the handler of a tool's events (click, key, value change ...):
/// void Method(CommandEventArgs).
/// </summary>
[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public class DataAttribute : Attribute
{
	private long mId;

	public DataAttribute(long id)
	{
		mId = id;
	}

	public long Id
	{
		get { return mId; }
	}
}
