using System;
using System.Collections.Generic;
using jalrofen.view;
using ixsavo.model.calculation;
using ixsavo.model.design;

namespace ixsavo.view.design.controller {
	// What another product's design screen (DesignView) reads from and listens to on the model: its member, connection
	// limits, report pages and their results (see OtherProductPanel). Nothing in this program raises these.
	partial class DesignViewModel {
		public OtherProductPanel dctmax, dcmax;
		public readonly OtherProductPanel member = new OtherProductPanel(), bendingMember = new OtherProductPanel(),
			plotRenderer = new OtherProductPanel(), reportBrowser = new OtherProductPanel();
		public decimal designForcesSpan => member.span;
		public readonly List<Action> modelChange = new List<Action>();
		public readonly List<Action<object>> topBendingStressResults = new List<Action<object>>(), bottomBendingStressResults = new List<Action<object>>(),
			shearResults = new List<Action<object>>(), deflectionResults = new List<Action<object>>();
		public readonly (List<Action<(global::limitstate.load_combination, full_results, IBeamSetupModel)[]>> get, int _) bottomBendingStressDiagramSeries =
			(new List<Action<(global::limitstate.load_combination, full_results, IBeamSetupModel)[]>>(), 0);
		public readonly List<Action<limits_model>> bottomBendingStressDiagramLimits = new List<Action<limits_model>>();
		public readonly List<Action<FocusableView>> useHostNavigationTapAction = new List<Action<FocusableView>>();

		// The report pages are drawn anew (their diagram limits and page info follow the results) on the renderer.
		public void updateBottomBendingStressDiagramLimitsIfNeeded() => plotRenderer.invalidate();
		public void updateBottomBendingStressDiagramSeriesIfNeeded() => plotRenderer.invalidate();
		public void updateShearDiagramLimitsIfNeeded() => plotRenderer.invalidate();
		public void updateDeflectionDiagramLimitsIfNeeded() => plotRenderer.invalidate();
		public void updateSlopeLimits() => plotRenderer.invalidate();
		public void rebuildPageInfo() => plotRenderer.invalidate();
		public void rebuildPageInfoFromTopBendingResults() => plotRenderer.invalidate();
		public void rebuildPageInfoFromBottomBendingResults() => plotRenderer.invalidate();
		public void rebuildPageInfoFromShearResults() => plotRenderer.invalidate();
		public void rebuildPageInfoFromDeflectionResults() => plotRenderer.invalidate();

		/// <summary>How the design screen's previous and next buttons look (as the home preview's plot buttons).</summary>
		public Action<LabelButtonUIViewEx> leftRightButtonsStyleData => btn => {
			var theme = ThemeController.instance.currentTheme;
			btn.TextFont = new jalrofen.drawing.Font("", 12.0, jalrofen.drawing.FontStyle.Bold, null);
			btn.BackgroundColor = theme.secondaryBackgroundColor;
			btn.TextColor = theme.inputLabelTextColor;
		};
	}
}
