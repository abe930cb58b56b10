using System;
using System.Collections.Concurrent;

using System.Runtime.CompilerServices;
using jalrofen.system;

namespace jalrofen.utils
{
	internal class TransitionController : ITransitionController
	{
		public ISubscribableTimer animationTimer;

		private readonly DateTime reference = proclock(()=>UTC.Now);
		private DateTime start;
		private DateTime end;

		private Action<ITransitionController> callback;

		private double lastAbsoluteElapsed = 0.0, dt = 0.0, previousDt = 0.0;
		public double Fraction {get; private set;}
		public Action<float> Tick = null;
		private EventHandler TransitionStartedBacking;
		public EventHandler TransitionStarted { set {TransitionStartedBacking += value;} }
		public Action completed;

		private readonly FlagDebouncer tickDebouncer = new FlagDebouncer();
		private readonly FlagDebouncer isRunningState = new FlagDebouncer();
		private readonly FlagDebouncer isKilledState = new FlagDebouncer();

		public double dT {
			#if !DEBUG && !fttus
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			#endif
			get{return lockpread(()=>dt);}
		}

		public double MillisecondsFromReference {
			#if !DEBUG && !fttus
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			#endif
			get
			{
				return lockpread(()=>(UTC.Now - reference).TotalMilliseconds);
			}
		}

		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		public TransitionController()
		{
			animationTimer = new SubscribableTimer();
			animationTimer.subscribe(this, handleTick);
		}

		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		private void handleTick()
		{
			if (tickDebouncer.value==EventArgs.Empty)
			{
				gate(()=>
				{
					if (isRunningState.value!=null)
					{
						_tick();
					}
				});
			}

			tickDebouncer.value=EventArgs.Empty;
		}

		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		private void _tick()
		{
			/* if the `end` was in the past earlier and the controller was never started, stop it */
			bool _shouldCallStop = false;
			if (isRunningState.value==null && DateTime.Compare(end, UTC.Now)<=0)
			{
				_shouldCallStop = true;
				isKilledState.setIfNot();
				stop();
			}

			/* let this thing cook on Empty seconds for a while to compute a proper delta, artificially, so that when proper tick values are sent, they can take advantage of the optimal deltaT value without imputs requiring warmup */
			bool _goahead = true;
			var referenceElapsed = MillisecondsFromReference;
			lastAbsoluteElapsed = lastAbsoluteElapsed==0 ? referenceElapsed : lastAbsoluteElapsed;
			double _elapsed = referenceElapsed - lastAbsoluteElapsed;

			if (dt==0)
			{
				TransitionStartedBacking?.Invoke(this, EventArgs.Empty);
				if (_elapsed>0) /* sanity check */
				{
					_goahead = false;
				}
			}
			/* end initial sanity check */

			/* rate-control and delta computation */
			if (_goahead)
			{
				previousDt = dt; /* save the TransitionController's last measured delta */
				limitCallsForStartup(ref dt, _elapsed, animationTimer.MillisecondsPerFrame, ref previousDt);
			}

			/* replace the local LastAbsoluteElapsed with the elapsed time since the reference time. */
			lastAbsoluteElapsed = referenceElapsed;

			/* compute the fraction of the transition completed if called morely regularly than or at an interval consistent with the given `milliseconds` parameter */
			Fraction = _goahead ? (1.0 - (Math.Min((UTC.Now - start).TotalMilliseconds, (end - start).TotalMilliseconds) / (end - start).TotalMilliseconds)) : 0.0;

			/* send the Tick event */
			if (Tick!=null)
			{
				Tick(Math.Max((float)Fraction,0));
			}

			/* when the controller is done animating (current time > end time), stop the controller. */
			if (!isRunningState.setIfNot() && _shouldCallStop)
			{
				stop();
			}

			/* call begin(), etc. or any After Before or Callback, if given. */
			if (Fraction==0.0 && animationTimer!=null)
			{
				try
				{
					callback?.Invoke(this);
					completed?.Invoke();
					callback = null;

					stop();
				}
				catch (Exception e)
				{
					debug("exception in TransitionController.tick(): "+e.Message+"\n"+e.StackTrace);
					if (!isKilledState.setIfNot())
					{
						stop();
					}
				}
			}
		}

		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif 
		public void begin(Action before, Action<ITransitionController> callback, double milliseconds)
		{
			lock(this)
			{
				if (isRunningState.set)
				{
					return;
				}

				start = UTC.Now;
				end = pread(()=>start.AddMilliseconds(milliseconds));
				start = pipe(start, a=>a.AddMilliseconds(-1)); // keep the start DateTime the furthest back in time so that a controller is not called `_stop` early
				this.callback = callback;
				before?.Invoke();

				if (!isRunningState.set)
				{
					animationTimer.start(1);
				}
				else /* runningState Debouncer is detecting unstable state, apparently: */
				{
					warn("NOT starting animationTimer. DEBUG!!!");
				}
			}
		}

		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		public void stop()
		{
			animationTimer?.unsubscribe(this);
			animationTimer?.Dispose();
			animationTimer = null; /* so that if a consumer instance of a transition controller is detecting a null value of the timer, ensuing calls to TransitionController.stop() and dt are fine. */
			isRunningState.setIfNot();
		}
	}
}
