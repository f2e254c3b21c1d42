/*
 * A Dictionary keeps the hashed lookup and an ArrayList of keys keeps the order; every write path
 * updates both so they hold the same keys.
 */
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// A Hashtable-like table: a missing key reads as null, Keys and Values come in insertion order.
/// </summary>
public class FDictionary
{
	protected Dictionary<object, object> table = new Dictionary<object, object>();
	protected ArrayList keys = new ArrayList();

	public object this[object _key]
	{
		get { object v; table.TryGetValue(_key, out v); return v; }
		// A new key is appended to the key list; writing an existing key replaces its value and
		// keeps its place.
		set { if (!table.ContainsKey(_key)) keys.Add(_key); table[_key] = value; }
	}

	public int Count { get { return table.Count; } }

	public ICollection Keys { get { return keys; } }

	public ICollection Values
	{
		get
		{
			// Builds a fresh list on each call, while Keys returns the live key list.
			ArrayList values = new ArrayList(keys.Count);
			foreach (object key in keys) values.Add(table[key]);
			return values;
		}
	}

	public bool ContainsKey(object _key)
	{
		return table.ContainsKey(_key);
	}

	public void Add(object _key, object _value)
	{
		table.Add(_key, _value);
		keys.Add(_key);
	}

	public void Remove(object _key)
	{
		// The key list is touched only when the table held the key.
		if (table.Remove(_key)) keys.Remove(_key);
	}

	public void Clear()
	{
		table.Clear();
		keys.Clear();
	}
}
