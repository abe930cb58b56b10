using System;
using System.Collections.Concurrent;

using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using jalrofen.system;

namespace jalrofen.utils
{
	internal class SubscribableTimer : ISubscribableTimer, IDisposable
	{
		private Timer timer;

		private readonly ConcurrentDictionary<object, Action> callbacks = new ConcurrentDictionary<object, Action>();
		private readonly FlagDebouncer tickDebouncer = new FlagDebouncer();

		public int MillisecondsPerFrame
		{
			get;
			#if !DEBUG && !fttus
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			#endif
			protected set;
		}

		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		public void start(int millisecondsPerFrame)
		{
			MillisecondsPerFrame = millisecondsPerFrame;
			timer = new Timer(tickAndConvertUTCToUsePerfCounter, null, MillisecondsPerFrame, MillisecondsPerFrame);
		}

		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		private void tick()
		{
			if (tickDebouncer.value==EventArgs.Empty)
			{
				gate(()=>
				{
					tickDebouncer.value = null;
					foreach(var key in callbacks.Keys)
					{
						var cb = callbacks[key];
						cb();
					}
				});
			}

			tickDebouncer.value=EventArgs.Empty;
		}

		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		public void subscribe(object key, Action a)
		{
			while(callbacks.TryAdd(key, a)==false) ;
		}

		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		public void unsubscribe(object key)
		{
			Action callback;
			while(callbacks.TryRemove(key, out callback)==false) ;
		}

		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		void IDisposable.Dispose()
		{
			timer?.Dispose();
			timer = null;
		}

		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		public SubscribableTimer(){}

		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		private void tickAndConvertUTCToUsePerfCounter(object state)
		{
			RFX.limitCalls(tick,1000.0/MillisecondsPerFrame);
			UTC.convertUTCToUsePerfCounter();
		}
	}

	internal static class TaskUtils
	{
		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		internal static void separateTask(Action action)
		{
			Task.Run(delegate{gate(action);});
		}

		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		internal static void separateTask(int delay, Action action)
		{
			Task.Run(async delegate(){await Task.Delay(delay); gate(action);});
		}

		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		internal static void separateAsyncTask(Func<Task> action, int delay=0)
		{
			Task.Delay(delay).ContinueWith(a=>action());
		}
	}
}
