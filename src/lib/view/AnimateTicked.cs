/*
 * Runs an animation on an object through a TransitionController, using either a given time or one
 * of four preset speeds. Every method follows the same order: build the controller, call tick,
 * chain the before, synchronization and completion callbacks, call tick again, then call OpenGate.
 * before and then may be null, because each is checked before it runs; tick is called with no
 * check.
 */
using System;
using jalrofen.utils;


namespace jalrofen.view
{
    internal class AnimateTicked
    {
		public static void variable(
			object animatedObject,
			double time,
			Action before,
			Action<ITransitionController> tick,
			Action then)
		{
			// tick runs here and again just before OpenGate, so it runs at least twice per
			// animation, plus once in each synchronization callback.
			ITransitionController tc = new TransitionController(animatedObject).wTime(time);
			tick(tc);
			tc.LockValuesIfBefore((a) =>{
				if (before != null)
					before();
			}).ForSyncronization((a) => {
				tick(tc);
			}).Then((a) => {
				if (then != null)
					then();
			});
			tick(tc);
			tc.OpenGate();
		}

		public static void xslow(
			object animatedObject,
			Action before,
			Action<ITransitionController> tick,
			Action then)
		{
			// Same sequence as variable, but the duration comes from the controller's wXSlow
			// preset rather than a given time.
			ITransitionController tc = new TransitionController(animatedObject).wXSlow();
			tick(tc);
			tc.LockValuesIfBefore((a) =>{
				if (before != null)
					before();
			}).ForSyncronization((a) => {
				tick(tc);
			}).Then((a) => {
				if (then != null)
					then();
			});
			tick(tc);
			tc.OpenGate();
		}

		public static void slow(
			object animatedObject,
			Action before,
			Action<ITransitionController> tick,
			Action then)
		{
			ITransitionController tc = new TransitionController(animatedObject).wSlow();
			tick(tc);
			tc.LockValuesIfBefore((a) =>{
				if (before != null)
					before();
			}).ForSyncronization((a) => {
				tick(tc);
			}).Then((a) => {
				if (then != null)
					then();
			});
			tick(tc);
			tc.OpenGate();
		}

		public static void normal(
			object animatedObject,
			Action before,
			Action<ITransitionController> tick,
			Action then)
		{
			ITransitionController tc = new TransitionController(animatedObject).wNormal();
			tick(tc);
			tc.LockValuesIfBefore((a) =>{
				if (before != null)
					before();
			}).ForSyncronization((a) => {
				tick(tc);
			}).Then((a) => {
				if (then != null)
					then();
			});
			tick(tc);
			tc.OpenGate();
		}

		public static void fast(
			object animatedObject,
			Action before,
			Action<ITransitionController> tick,
			Action then)
		{
			ITransitionController tc = new TransitionController(animatedObject).wFast();
			tick(tc);
			tc.LockValuesIfBefore((a) =>{
				if (before != null)
					before();
			}).ForSyncronization((a) => {
				tick(tc);
			}).Then((a) => {
				if (then != null)
					then();
			});
			tick(tc);
			tc.OpenGate();
		}
    }
}
