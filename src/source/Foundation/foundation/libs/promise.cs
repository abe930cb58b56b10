using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using jalrofen.view;
using jalrofen.system;

namespace jalrofen.utils
{
	internal class Promise
	{
		protected Promise previous;

		private Action<Promise> action;
		private Promise next;
		private bool referenceToNextWasCleared;
		internal readonly FlagDebouncer startedExecution = new FlagDebouncer();
		internal readonly FlagDebouncer completedExecution = new FlagDebouncer();

		public bool isSequential = true;

		public Promise TopMostAncestor
		{
		#if !DEBUG && !fttus
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
			get 
			{
				Promise ret = this;

				while (ret.previous != null)
				{
					ret = ret.previous;
				}

				return ret;
			}
		}
		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		public void executeAsync()
		{
			Promise tpa = TopMostAncestor;
			
			if (tpa.startedExecution.setIfNot())
			{
				Task.Run(()=>{tpa.runThisAndNext(null);});
			}
		}

		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		protected virtual void runThisAndNext(Promise prev)
		{
			previous = prev;
			
			if (action != null)
			{
				action(previous);
			}
			
			if (next != null)
			{
				next.runThisAndNext(this);
			}
			else
			{
				completedExecution.setIfNot();
			}
		}

		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		public void _runNext()
		{
			if (next != null)
			{
				next.runThisAndNext(this);
			}
		}

		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		private void mutexOnDescendantChain(Action<Promise> actionOnLastLevel)
		{
			lock (TopMostAncestor)
			{
				if (next != null)
				{
					next.mutexOnDescendantChain(actionOnLastLevel);
				}
				else
				{
					actionOnLastLevel(this);
				}
			}
		}

		public static Promise Nothing
		{
			#if !DEBUG && !fttus
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			#endif
			get {return new Promise();}
		}

		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		public Promise (){}
	}

	/*
	 * A GatedPromise ensures the execution of some other task(s) is (are) complete prior to executing its payload.
	 */
	internal class GatedPromise : Promise
	{
		private readonly HashSet<Promise> pending = new HashSet<Promise>();

		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		private void setAncestors(Promise[] dependencies)
		{
			for(int i = 0; i < dependencies.Length; i++)
			{
				Promise dependency = dependencies[i];
				if (!dependency.TopMostAncestor.startedExecution.set)
				{
					pending.Add(dependency.TopMostAncestor);
				}
			}
		}

		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		protected override void runThisAndNext(Promise prev)
		{
			lock (pending)
			{
				pending.RemoveWhere(a=>a.startedExecution.set || a.completedExecution.set);
			}

			base.runThisAndNext(prev);
		}
	}

	internal static class PromiseExtensions
	{
		/*
		 * This is a convenience extension to continue a chain while holding a lock on the first shared object.
		 */
		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		public static Promise then(this Promise e, params object[] shared)
		{
			Promise ret = new Promise();

			lock(shared[0])
			{
				if (e != null)
				{
					e._runNext();
				}
				else
				{
					ret._runNext();
				}
			}

			return ret;
		}

		/*
		* This method is a convenience extension to execute a function and animate the object tree contained in its
		* parameter view for the specified amount elapsed time in seconds.
		*/
		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		public static Promise then(this Promise e, Action a, double seconds, IPortableView animationView)
		{
			Promise ret = new Promise();

			lock(animationView.toTreeArray())
			{
				TransitionController tc = new TransitionController();
				tc.Tick = (delta)=>{foreach(var i in animationView.toTreeArray()){i.animate(delta);}; animationView.drawRect();};
				tc.completed = ()=>{animationView.drawRect(); ret._runNext();};
				tc.begin(a, null, seconds * 1000);
			}
			
			return ret;
		}

		/*
		* This method is a convenience extension to instantiate an object and animate it for the specified
		* amount of elapsed time in seconds.
		*/
		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		public static Promise then(this Promise e , object animatedObject, double seconds, Action<ITransitionController> tick)
		{
			Promise ret = new Promise();
			
			lock(animatedObject)
			{
				TransitionController tc = new TransitionController();
				tc.Tick = (delta)=>{tick(tc);};
				tc.completed = ()=>{ret._runNext();};
				tc.begin(null, null, seconds * 1000);
			}

			return ret;
		}

		/*
		* This method is a convenience extension to execute a given method until its return value becomes false.
		*/
		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		public static Promise then(this Promise e, Func<bool> whileCondition)
		{
			Promise ret = new Promise();
			
			Action next = null;
			next = delegate
			{
				do
				{
					e._runNext();
				}
				while(whileCondition());
				ret._runNext();
			};
			next();

			return ret;
		}
		
		/*
		* This method is a convenience extension to do a few things, including:
		*    - Replace children and redraw all children including the children of the tree rendered by the
		*	   the new Controller, 
		*    - Animating the whileParentAnimatingOutSeconds animation for the existing Controller,
		*    - Animating the whileChildAnimatingInSeconds animation for the new Controller
		*/
		#if !DEBUG && !fttus
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		#endif
		public static Promise then(this Promise e, IPortableView view, double whileParentAnimatingOutSeconds, double whileChildAnimatingInSeconds)
		{
			Promise ret = new Promise();

			e.then
			(
			()=>{
				view.replaceChildren(e as IParentView);
				view.toTreeArray().each(x=>x.drawRect());
			},
			whileParentAnimatingOutSeconds+whileChildAnimatingInSeconds, view
			)
			._runNext()
			;
			
			return ret;
		}
	}
}
