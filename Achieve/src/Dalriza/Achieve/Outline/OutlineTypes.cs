using System;

namespace Dalriza.Achieve.Outline
{
	/// <summary>
	/// What changed in an outline: one node added, or the whole outline rebuilt.
	/// </summary>
	public enum OutlineChangeType
	{
		Reset = 0,
		NodeAdded = 1
	}
}
