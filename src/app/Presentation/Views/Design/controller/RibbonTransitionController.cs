using System;
using System.Threading.Tasks;

namespace ixsavo.view.design.controller {
	/// <summary>A transition of the design screen's ribbons: its value, what runs as it begins and ends, and a task done once it has ended.</summary>
	class RibbonTransitionController {
		public double transitionValue;
		public Action<animation_manager> beginTransitionInterpolation, endTransitionInterpolation;

		TaskCompletionSource<bool> ended = new TaskCompletionSource<bool>();
		public Task postfireEnd => ended.Task;

		internal void begin(animation_manager am) {
			ended = new TaskCompletionSource<bool>();
			beginTransitionInterpolation?.Invoke(am);
		}

		internal void complete() => ended.TrySetResult(true);
	}

	/// <summary>Runs the steps of a transition.</summary>
	class animation_manager {
		public void runInParallel(Func<animation_manager, Task> step) => _ = step(this);
		public Task waitFor(Task task) => task;
	}

	/// <summary>Steps a transition's value from where it stands to where its end sets it (at once: the frames are not animated).</summary>
	class RibbonTransitionValueInterpolator {
		public void interpolateTransition(RibbonTransitionController transition, Action<double> onValue) {
			var am = new animation_manager();
			transition.begin(am);
			onValue(transition.transitionValue);
			transition.endTransitionInterpolation?.Invoke(am);
			onValue(transition.transitionValue);
			transition.complete();
		}
	}
}
