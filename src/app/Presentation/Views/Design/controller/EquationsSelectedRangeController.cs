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
		public Action propagateVisibleEquationPageIndex, syncNumpadWithTouchUpdate;
		public double interpolatedLeft { [MethodImpl(MethodImplOptions.NoInlining)] get => interpolatedLeftBacking_; [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.interpolatedLeftBacking_=value;
		this.propagateVisibleEquationPageIndex?.Invoke();
    }}
		public double interpolatedRight { [MethodImpl(MethodImplOptions.NoInlining)] get => interpolatedRightBacking_; [MethodImpl(MethodImplOptions.NoInlining)] set {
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
			var (horizontalPoint, verticalPoint) = appController.rulerModel.locations();
			var horizontal = horizontalPoint.asPositiveNumeric;
			dynamic actionsv = null;
			var newCurrentPage = NextCurrentPage(ref actionsv, horizontal, equations, currentPage);
			dynamic plus = actionsv?.plus;

			var left = plus?.location_range?.left_position?.asNumeric ?? 0.asNumeric;
			var locationDiff = (plus?.location?.asPositiveNumeric ?? 0.asNumeric) - horizontal;
			var right = plus==null || locationDiff==0 ? left : plus.location_range.right_position.asNumeric;

			this.currentPage = newCurrentPage;
			interpolatedLeft = left.asDecimal;
			interpolatedRight = right.asDecimal;
			syncNumpadWithTouchUpdate?.Invoke();
			appController._propagateRangeToResultsPanel();
		}
		
		public EquationsSelectedRangeController() {
		}
	}
}
