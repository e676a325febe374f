using System;

namespace Dalriza.Record.RecordGridFilters
{
	/// <summary>
	/// How the column filters of a saved grid view combine.
	/// </summary>
	public enum RGFilterLogicalOperator
	{
		And = 0,
		Or = 1
	}
}
