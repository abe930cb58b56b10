using System;
using System.Collections.Generic;

namespace jalrofen.view
{
	/// <summary>
	/// Listeners waiting on an event of a view (its layout). Each flush runs them on the main
	/// thread; a listener that returns true is done, the others wait for the next flush.
	/// </summary>
	internal class ListenersLauncher
	{
		readonly List<KeyValuePair<Func<object, bool>, object>> listeners = new List<KeyValuePair<Func<object, bool>, object>>();

		public void addListenerCategory(Func<object, bool> listener, object category)
		{
			lock (listeners)
			{
				listeners.Add(new KeyValuePair<Func<object, bool>, object>(listener, category));
			}
		}

		public void flush()
		{
			AssertForceMainQueue.perform(() => {
				KeyValuePair<Func<object, bool>, object>[] pending;
				lock (listeners)
				{
					pending = listeners.ToArray();
					listeners.Clear();
				}

				foreach (var entry in pending)
				{
					if (!entry.Key(entry.Value))
					{
						lock (listeners)
						{
							listeners.Add(entry);
						}
					}
				}
			});
		}
	}
}
