using System;

#region ISurrogateSelectorChain
/// <summary>
/// A chain of selectors that hand out surrogates for the
/// serialization or deserialization of a class hierarchy.
/// </summary>
public interface ISurrogateSelectorChain
{
	void ChainSelector(ISurrogateSelectorChain nextSelector);

	ISurrogateSelectorChain GetNextSelector();
	
	/// <summary>
	/// The out parameter returns the selector that supplied the surrogate.
	/// </summary>
	ISaveObjectSurrogate GetSurrogate(Type type, out ISurrogateSelectorChain nextSelector);

	/// <summary>
	/// A cheap check before calling GetSurrogate.
	/// </summary>
	bool HasSurrogate(Type type);
}
#endregion
