using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using beamer.model.material;
using jalrofen.config;
using jalrofen.numerics;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.view.design.editor;
using System;
using jalrofen.view;
using ixsavo.model.calculation;

namespace ixsavo.view.design.controller {
	/// <summary>
	/// Don't reference this, use DesignViewModelController instead.
	/// If doing any mutation at all, this should happen in one actor (thread), and there shouldn't exist any references to it which aren't mutations within that actor.
	/// </summary>
	class DesignViewModel : IModelWithUndo {
        string collection_ = null;
		BeamAnalysisModel design_;
		PersistedCrossSectionModel maybeCrossSectionModel_;

		public string collection { [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.collection_=value;
    }}
		public BeamAnalysisModel design { [MethodImpl(MethodImplOptions.NoInlining)] get => design_; [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.design_=value;
    	// Setting the design rebuilds every card value from it, dropping anything typed but not
    	// stored. A null design gives defaults and nulls.
    	this.readEditedValues();
    }}
		/// <summary>The model read as its design (the geometry card's model).</summary>
		public static implicit operator BeamAnalysisModel(DesignViewModel m) => m.design;
		/// <summary>The range and label settings last handed to the right panel (null before the first).</summary>
		public OtherProductPanel propagatedPlantRight;
		public PersistedCrossSectionModel maybeCrossSectionModel { [MethodImpl(MethodImplOptions.NoInlining)] set {
    	this.maybeCrossSectionModel_=value;
    }}

		// The design's values as the cards edit them (DesignEditController): typed by the user or calculated from the design.
		/// <summary>The design as stored (null while none is loaded).</summary>
		public BeamAnalysisFile file => design_ as BeamAnalysisFile;
		public int getRotationDegreesClockwiseIntValue() => file?.getRotationDegreesClockwiseIntValue() ?? 0;
		public invalidable<value_with_units> beamLength, elasticModulusInvalidable, densityInvalidable;
		public invalidable<value_with_units?> unbracedLength, bendingStrengthInvalidable, negativeBendingStrengthInvalidable, shearStrengthInvalidable;
		public invalidable<double?> deflectionLimitDenominator;
		/// <summary>The custom section as the card draws it (a polygon of its outline, turned) and the card's view of it.</summary>
		public readonly invalidable<beamer.model.geometry.PolygonModel> crossSectionLowLevelModelInvalidable = new invalidable<beamer.model.geometry.PolygonModel>(null);
		public beamer.model.geometry.PolygonModel crossSectionLowLevelModel { get => crossSectionLowLevelModelInvalidable; set => crossSectionLowLevelModelInvalidable.write(value); }
		/// <summary>The section's shape as the shape editor edits it (the geometry card shows the editor while there is one).</summary>
		public beamer.model.geometry.PolygonModel shapeEditor => crossSectionLowLevelModel;
		public readonly ixsavo.view.design.crosssectioncard.CrossSectionModelView crossSectionView = new ixsavo.view.design.crosssectioncard.CrossSectionModelView();
		/// <summary>The largest moment gradient factor Cb the bracing takes (AISC 360 caps Cb at 3.0).</summary>
		public double maximumCbValue => 3.0;
		/// <summary>What another product's cross-section card computes (its auto-selection) and shows.</summary>
		public readonly OtherProductPanel crossSectionCardComputedConstraints = new OtherProductPanel(), dynamicDesignIshCardProps = new OtherProductPanel();

		/// <summary>
		/// New invalidables each time, so anything holding an earlier one no longer reaches the
		/// model's values.
		/// </summary>
		void readEditedValues() {
			var f = file;
			var m = f?.material;
			beamLength = new invalidable<value_with_units>(f?.beamLength ?? default);
			unbracedLength = new invalidable<value_with_units?>(f?.maxUnbracedLength);
			elasticModulusInvalidable = new invalidable<value_with_units>(m?.elasticModulus ?? default);
			densityInvalidable = new invalidable<value_with_units>(m?.weightDensity ?? default);
			bendingStrengthInvalidable = new invalidable<value_with_units?>(m?.bendingStrength);
			negativeBendingStrengthInvalidable = new invalidable<value_with_units?>(m?.negativeBendingStrength);
			shearStrengthInvalidable = new invalidable<value_with_units?>(m?.shearStrength);
			deflectionLimitDenominator = new invalidable<double?>((double?)f?.limits?.deflectionLimitDenominator);
		}

		/// <summary>The library material's values become the cards' (its stiffness, weight and strengths), as the file takes them (BeamAnalysisFile.applyMaterial).</summary>
		public void applyMaterial0(material_db_record record, LightweightUserUnitsFacade units) {
			// The record is applied to a blank file only to learn the values the file would take.
			// The loaded design is left alone and only the card values change. The design must
			// have been set at least once, since these invalidables are null until then.
			var applied = new BeamAnalysisFile();
			applied.applyMaterial(record, units);
			var m = applied.material;
			elasticModulusInvalidable.write(m.elasticModulus);
			densityInvalidable.write(m.weightDensity);
			bendingStrengthInvalidable.write(m.bendingStrength);
			negativeBendingStrengthInvalidable.write(m.negativeBendingStrength);
			shearStrengthInvalidable.write(m.shearStrength);
		}

		/// <summary>The beam took the length the card shows: loads and supports past its end move to the end.</summary>
		public void applyWidthAndLocationToLoadLocations() => file?.writeSpannedLength(beamLength.value_unchecked());

		// What the diagrams read from the design screen's model: the settings they draw with.
		public design_view_settings settings { get; } = new design_view_settings();

		// What another product's design screen (DesignView) reads from and listens to on the model: its member, connection
		// limits, report pages and their results (see OtherProductPanel). Nothing in this program raises these.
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
		public void updateBottomBendingStressDiagramLimitsIfNeeded() => plotRenderer.__markNeedsDisplay();
		public void updateBottomBendingStressDiagramSeriesIfNeeded() => plotRenderer.__markNeedsDisplay();
		public void updateShearDiagramLimitsIfNeeded() => plotRenderer.__markNeedsDisplay();
		public void updateDeflectionDiagramLimitsIfNeeded() => plotRenderer.__markNeedsDisplay();
		public void updateSlopeLimits() => plotRenderer.__markNeedsDisplay();
		public void rebuildPageInfo() => plotRenderer.__markNeedsDisplay();
		public void rebuildPageInfoFromTopBendingResults() => plotRenderer.__markNeedsDisplay();
		public void rebuildPageInfoFromBottomBendingResults() => plotRenderer.__markNeedsDisplay();
		public void rebuildPageInfoFromShearResults() => plotRenderer.__markNeedsDisplay();
		public void rebuildPageInfoFromDeflectionResults() => plotRenderer.__markNeedsDisplay();

		/// <summary>How the design screen's previous and next buttons look (as the home preview's plot buttons).</summary>
		public Action<LabelButtonUIViewEx> leftRightButtonsStyleData => btn => {
			var theme = ThemeController.instance.currentTheme;
			btn.TextFont = new jalrofen.drawing.Font("", 12.0, jalrofen.drawing.FontStyle.Bold, null);
			btn.BackgroundColor = theme.secondaryBackgroundColor;
			btn.TextColor = theme.inputLabelTextColor;
		};
    }
}
