/*
 * Caches one value per key from a creator function. Reads take no lock, while each write copies
 * the dictionary under a lock and swaps the copy in.
 */
using System.Collections.Generic;
using System;

namespace Newtonsoft.Json.Utilities
{
	internal class ThreadSafeStore<TKey, TValue>
	{
		private readonly object _lock = new object();

		private Dictionary<TKey, TValue> _store;
		private readonly Func<TKey, TValue> _creator;

		public ThreadSafeStore(Func<TKey, TValue> creator)
		{
			if (creator == null)
				throw new ArgumentNullException("creator");
			this._creator = creator;
		}

		public TValue Get(TKey key)
		{
			if (_store == null)
				return AddValue(key);

			TValue value;
			if (!_store.TryGetValue(key, out value))
					return AddValue(key);

			return value;
		}

		private TValue AddValue(TKey key)
		{
			// The creator runs outside the lock, so two threads may both create a value for one
			// key; the first one stored is returned to both.
			TValue value = _creator(key);
			lock (_lock)
			{
				if (_store == null)
				{
					_store = new Dictionary<TKey, TValue>();
					_store[key] = value;
				}
				else
				{
					TValue v;
					if (_store.TryGetValue(key, out v))
						return v;

					Dictionary<TKey, TValue> dictionary = new Dictionary<TKey, TValue>(_store);
					dictionary[key] = value;
					_store = dictionary;
				}
				return value;
			}
		}
	}
}
