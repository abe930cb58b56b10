using System;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;
using static jalrofen.system.LockUtils;

namespace jalrofen.utils
{
	internal static class EventUtils
	{
		/*
		* This is a convenience method that serves as a call bridge on a captured event handler, like: a property of type H like: Action<A, B, C> whose int-arity is 3.
		* The same method can be given overloads to handle different arities.
		*/
		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining | MethodImplOptions.NoInlining)]
		#endif
		internal static void InvokeEvent<T>(Action<T> eventHandler, T arg)
		{
			lockproc(()=>eventHandler?.Invoke(arg));
		}
		
		/*
		* This is a convenience method that invokes a two-argument event handler if it is set.
		*/
		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining | MethodImplOptions.NoInlining)]
		#endif
		internal static void InvokeEvent<T, U>(Action<T,U> eventHandler, T arg1, U arg2)
		{
			lockproc(()=>eventHandler?.Invoke(arg1, arg2));
		}
		
		/*
		* This is a convenience method that starts a new thread that operates outside gates, running the argument procedure.
		*/
		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining | MethodImplOptions.NoInlining)]
		#endif
		internal static void InvokeEvent(Action eventHandler)
		{
			lockproc(()=>eventHandler?.Invoke());
		}

		/*
		* This is a convenience method that starts a new thread that operates outside gates, and forces processing to wait until the argument delegate is executed.
		* The idea is that the thread running on the mainDispatchQueue gets to decide WWHEN it wants to wait for a gated task to complete and be returned-- and the default case
		* is that it will run this only once it sorts out all other gated tasks that have claimed the lock. This method, if continuing on like usual, will tell the supplied
		* method to sort itself out, and otherwise jump ahead of the existing job queue once the callee decides it wants to wait.
		*/
		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining | MethodImplOptions.NoInlining)]
		#endif
		internal static T InvokeMsg<T>(Func<T> read)
		{
			T ret = default(T);
			lockpread(()=>{ret=read();});
			return ret;
		}
	}
}
