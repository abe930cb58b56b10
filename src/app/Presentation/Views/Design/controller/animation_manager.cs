using System;
using System.Threading.Tasks;

namespace ixsavo.view.design.controller {
	/// <summary>Runs the steps of a transition.</summary>
	class animation_manager {
		public void runInParallel(Func<animation_manager, Task> step) => _ = step(this);
		public Task waitFor(Task task) => task;
	}
}
