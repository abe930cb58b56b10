using System;
using System.Threading.Tasks;

namespace ixsavo.view.design.controller {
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
