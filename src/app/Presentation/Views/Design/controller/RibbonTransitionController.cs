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
}
