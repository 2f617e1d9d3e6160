/*
 * Caches values made by a creator function, per key, for use across threads. Reads take no lock
 * and look in the current dictionary. A miss builds the value, then under the lock copies the
 * dictionary, adds the entry and swaps the reference, so a dictionary already published is never
 * changed.
 */
using System;
using System.Collections.Generic;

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
			{
				throw new ArgumentNullException("creator");
			}

			_creator = creator;
		}

		public TValue Get(TKey key)
		{
			if (_store == null)
			{
				return AddValue(key);
			}

			TValue value;
			if (!_store.TryGetValue(key, out value))
			{
				return AddValue(key);
			}

			return value;
		}

		private TValue AddValue(TKey key)
		{
			// Runs outside the lock, so racing threads may each build a value for one key; the
			// first stored wins and the rest are discarded.
			TValue value = _creator(key);

			lock (_lock)
			{
				if (_store == null)
				{
					Dictionary<TKey, TValue> store = new Dictionary<TKey, TValue>();
					store[key] = value;

					_store = store;
				}
				else
				{
					// double check locking
					TValue checkValue;
					if (_store.TryGetValue(key, out checkValue))
					{
						return checkValue;
					}

					// Copy-on-write: the new dictionary replaces the old one only after it is
					// complete.
					Dictionary<TKey, TValue> newStore = new Dictionary<TKey, TValue>(_store);
					newStore[key] = value;

					_store = newStore;
				}

				return value;
			}
		}
	}
}
