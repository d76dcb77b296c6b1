/*
 * Wraps a dictionary and adds deferred removal. MarkToRemove queues keys, and RemoveAllMarked
 * later hands each queued key to a callback in marking order, then empties the queue.
 */
using System;
using System.Collections.Generic;

public class DictionarySave<TKey, TValue>
{
	private readonly Dictionary<TKey, TValue> dict = new Dictionary<TKey, TValue>();
	private readonly List<TKey> marked = new List<TKey>();

	public TValue this[TKey _key]
	{
		get { return dict[_key]; }
		set { dict[_key] = value; }
	}

	public Dictionary<TKey, TValue>.KeyCollection Keys
	{
		get { return dict.Keys; }
	}

	public bool ContainsKey(TKey _key)
	{
		return dict.ContainsKey(_key);
	}

	public bool Remove(TKey _key)
	{
		return dict.Remove(_key);
	}

	public void MarkToRemove(TKey _key)
	{
		marked.Add(_key);
	}

	/// <summary>
	/// The dictionary itself is not changed here; any removal has to happen in the callback, and a
	/// key marked twice reaches the callback twice.
	/// </summary>
	public void RemoveAllMarked(Action<TKey> _callback)
	{
		foreach (TKey key in marked)
		{
			_callback(key);
		}
		marked.Clear();
	}
}
