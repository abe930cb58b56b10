/*
 * Tracks the equation page (range of the beam) that the horizontal ruler stands in, and that
 * range's left and right ends. updateCurrentPageAndRangesFromRulerPosition reads the last
 * calculation's equations through appController and finds the page at the ruler's x. It stores the
 * page and both ends, runs the numpad sync callback, then pushes the range to the results panel
 * through appController._propagateRangeToResultsPanel. Before any calculation there are no
 * equations, and it only runs the numpad sync.
 */
using System;
using System.Runtime.CompilerServices;
using ixsavo.model.db;
using ixsavo.model;
using ixsavo.model.design;
using ixsavo.model.analysis.calc.control;

using ixsavo.model.solver;
using ixsavo.model.equations;
using jalrofen.numerics.quantity;
using jalrofen.numerics;

namespace ixsavo.view.design.controller {
	partial class EquationsSelectedRangeController {
		public BeamDesignViewController appController;
		int currentPageBacking_;
		double interpolatedLeftBacking_, interpolatedRightBacking_;
		public int currentPage {
			get {
				return currentPageBacking_;
			}
			private set {
				currentPageBacking_=value;
			}
		}
		/// <summary>
		/// Set through the design controller's write-only properties; either may be null, and is
		/// then skipped.
		/// </summary>
		public Action propagateVisibleEquationPageIndex, syncNumpadWithTouchUpdate;
		public double maybeInterpolatedLeft => interpolatedLeftBacking_;
		public double maybeInterpolatedRight => interpolatedRightBacking_;
		/// <summary>
		/// Each write calls propagateVisibleEquationPageIndex, so one ruler update calls it twice,
		/// once per end.
		/// </summary>
		public double interpolatedLeft { [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.interpolatedLeftBacking_=value;
		this.propagateVisibleEquationPageIndex?.Invoke();
    }}
		public double interpolatedRight { [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.interpolatedRightBacking_=value;
		this.propagateVisibleEquationPageIndex?.Invoke();
    }}

		public void updateCurrentPageAndRangesFromRulerPosition() {
			var to_equations = appController?.to_equations;
			var equations = to_equations?.Invoke();
			updateCurrentPageAndRangesFromRulerPosition(equations);
		}
		public void updateCurrentPageAndRangesFromRulerPosition((SubProblem subproblem, EquationPartition partition)[] equations) {
			if(equations == null) {
				syncNumpadWithTouchUpdate?.Invoke();
				return;
			}
			var (horizontalPoint, verticalPoint) = appController.horizontalRulerModel.locations();
			var horizontal = horizontalPoint.asPositiveNumeric;
			dynamic actionsv = null;
			var newCurrentPage = NextCurrentPage(ref actionsv, horizontal, equations, currentPage);
			dynamic plus = actionsv?.plus;

			// Example: with page [2, 5] and the ruler at x = 3, left is 2, locationDiff is 2 - 3 =
			// -1, and right is 5. With x = 2 exactly, locationDiff is 0 and right stays 2. Off the
			// beam plus is null, so both ends become 0.
			var left = plus?.location_range?.left_position?.asNumeric ?? 0.asNumeric;
			var locationDiff = (plus?.location?.asPositiveNumeric ?? 0.asNumeric) - horizontal;
			var right = plus==null || locationDiff==0 ? left : plus.location_range.right_position.asNumeric;

			this.currentPage = newCurrentPage;
			interpolatedLeft = left.asDecimal;
			interpolatedRight = right.asDecimal;
			syncNumpadWithTouchUpdate?.Invoke();
			appController._propagateRangeToResultsPanel();
		}

		/// <summary>The equation page (range) the ruler at x stands in: the current one while x is still in it, else the one holding x
		/// (the current one when x is off the beam). actions gets plus, the range from x rightwards: its left end (location) and ends (location_range); null off the beam.</summary>
		static int NextCurrentPage(ref dynamic actions, NumericValue x, (SubProblem subproblem, EquationPartition partition)[] equations, int currentPage) {
			// The current page is kept while it is a valid index that still contains x; only
			// otherwise does indexAt search all pages.
			var page = currentPage >= 0 && currentPage < equations.Length && equations[currentPage].partition.contains(x.value) ? currentPage : ixsavo.plots.EquationBeamPlotServices.indexAt(equations, x.value);
			if(page < 0) {
				actions = null;
				return currentPage;
			}
			var partition = equations[page].partition;
			actions = new { plus = new { location = partition.left, location_range = new { left_position = partition.left, right_position = partition.right } } };
			return page;
		}
		
		public EquationsSelectedRangeController() {
		}
	}
}
