using System;

/// <summary>
/// A search run over the records: the record classes hand their searchable text to it through
/// FindMatches and stop when ContinueSearch turns false.
/// </summary>
public interface SearchContext : ISearchTarget
{
}
