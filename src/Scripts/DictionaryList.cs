using System.Collections.Generic;

/// <summary>
/// Wraps a single public Dictionary and adds no behaviour of its own.
/// </summary>
public class DictionaryList<TKey, TValue>
{
	public Dictionary<TKey, TValue> dict = new Dictionary<TKey, TValue>();
}
