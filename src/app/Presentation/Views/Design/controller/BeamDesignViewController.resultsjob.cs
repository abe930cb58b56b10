using jalrofen.numerics;
using ixsavo.view.design.diagrams;
using ixsavo.view.design.editor;
using ixsavo.view.design.ruler;

namespace ixsavo.view.design.controller {
	partial class BeamDesignViewController {
		// The design content's other diagram cards (the content hands them over with the shear, moment and deflection ones).
		public SlopeDiagramView slopeDiagram;
		public ShearStressDiagramView shearStressDiagram;
		public TopBendingStressDiagramView topBendingStressDiagram;
		public BottomBendingStressDiagramView bottomBendingStressDiagram;

		/// <summary>The position ruler over the diagram cards (its model the screen's <see cref="rulerModel"/>): dragging it reads
		/// the results at its place (the calculation's horizontalRulerX) and picks the equations' range there.</summary>
		public DiagramsInteractionController diagramsInteractionController => field ??= rulerOver(this.diagramsView);
		public readonly DiagramsView diagramsView = new DiagramsView();

		DiagramsInteractionController rulerOver(DiagramsView view) {
			var c = new DiagramsInteractionController { designViewController = this, view = view, invalidateHook = () => { }, rulerController = new RulerController { rulerView = view.rulerView } };
			view.rulerView.leftPositionLabelController = new RulerEditLabelController { parentController = c };
			view.rulerView.rightPositionLabelController = new RulerEditLabelController { parentController = c, isRightSideLabel = true };
			c.rulerController.diagramsInteractionController = c;
			c.rulerModel = this.rulerModel;
			c.calculateRulerValues = () => {
				this.calculationController.horizontalRulerX = this.rulerModel.position.value;
				this.calculationController.onHorizontalRulerDirty();
			};
			c.onUpdateEquationRange = () => this.equationsSelectedRangeController?.updateCurrentPageAndRangesFromRulerPosition();
			return c;
		}

		/// <summary>The ruler spans the beam over the diagram cards' width (the moment card's).</summary>
		public void layoutRuler(value_with_units beamLength) {
			this.diagramsView._layout(this.diagramsRulerFrame ?? this.momentDiagram?.frame ?? default);
			this.diagramsInteractionController.setRange(0, beamLength);
		}
	}
}
