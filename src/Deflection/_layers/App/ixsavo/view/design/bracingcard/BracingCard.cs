/*
 * Shows one row holding the maximum unbraced length and keeps it in step with the design
 * controller. applyUpdate copies the beam model's value into the input. A user edit reaches the
 * controller's edit controller through the callback that wireEvents sets and unwireEvents clears.
 * create must run before style, wireEvents or applyUpdate, because each of them dereferences the
 * input that create builds. Read-only mode locks the input and swaps it to a left-aligned label
 * style.
 */
using System.Runtime.CompilerServices;
using jalrofen.app;
using jalrofen.view;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view.controls;
using jalrofen.core.config;
using jalrofen.serialization.Table;
using jalrofen.config;
using jalrofen.numerics;

using beamer.common.render;
using beamer.common.math;

using react;
using react.observable;
using react.flowable;

using limitstate.core;
using limitstate.eurocode;

using ixsavo.model;
using ixsavo.model.analytical_models.cross_section;
using ixsavo.model.calculation;
using ixsavo.model.defaults;
using ixsavo.model.design;
using ixsavo.model.calculation.load_effects;
using ixsavo.model.design.fire;

using ixsavo.view.eurocodes;
using ixsavo.view.beam;
using ixsavo.view.design.casespanel;
using ixsavo.view.utils;
using ixsavo.view.design.controller;
using ixsavo.view.design.checklayout;
using ixsavo.view.contexts.db;
using ixsavo.view.design.loading.incidentalload;
using ixsavo.view.design.numpad;
using System;


namespace ixsavo.view.design.bracingcard
{
	using value_with_units = jalrofen.numerics.value_with_units;

	class BracingCard : APortableView

	{		
		LightweightUserUnitsFacade userUnits_;
		number_display_formatting notation_;
		/// <summary>Takes the user's units and number notation and restyles the card.</summary>
		public void style(LightweightUserUnitsFacade userUnits, number_display_formatting notation) {
			this.userUnits_ = userUnits;
			this.notation_ = notation;
			style();
		}
		/// <summary>
		/// Set directly or through either bracing controller's parentViewController; every use goes
		/// through ?., so a null controller simply drops reads and edits.
		/// </summary>
		BeamDesignViewController controller;
		public BeamDesignViewController designViewController { [MethodImpl(MethodImplOptions.NoInlining)] set { controller = value; } }
		
		bool disableUpdate=false;
		
		ValueWithUnitsInputView maxUnbracedLengthInput;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void create ()
		{
			// The ref fills the input before base.create runs, so the base layout sees the cell;
			// style comes last because it dereferences the input.
			containNextToPrev(new_horizontal_cell_with_content(ref maxUnbracedLengthInput, 16));
			nextRow();
			base.create ();
			style();
		}
		
		theme theme => Singleton.inst.ixsavoTheme;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void style ()
		{
			maxUnbracedLengthInput.isReadOnly = readOnly;
			maxUnbracedLengthInput.style = readOnly ? readOnlyStyle : editableStyle;
	    }

		/// <summary>
		/// Only stores the flag; it takes effect the next time style() runs.
		/// </summary>
		public bool isReadOnly { 
			[MethodImpl(MethodImplOptions.NoInlining)] 
			set { readOnly = value; }
		}
		bool readOnly;
		
	    /// <summary>
	    /// Each read builds a new stylesheet: right-aligned text, 10 of right padding, size 100 by
	    /// 22.
	    /// </summary>
	    stylesheet editableStyle => new stylesheet().label_style(theme.label_style1).numeric_text_field_style(body_text_style: theme.body_text_style, color_scheme: theme.numeric_text_field_color_scheme1).padding(new Padding(0, 0, 10, 0)).text_align(Alignment.Right).size(new size(100, 22));
		stylesheet readOnlyStyle => theme.label_style1.digits(true).hugging_left().text_align(Alignment.Left);

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void wireEvents ()
		{
			base.wireEvents ();
			maxUnbracedLengthInput.onValueChanged = maxUnbracedLengthChanged;

		}

		[MethodImpl (MethodImplOptions.NoInlining)]
		public override void unwireEvents ()
		{
			base.unwireEvents ();
			// Cleared so that edits made while unwired no longer reach the controller.
			maxUnbracedLengthInput.onValueChanged = null;
		}


	    [MethodImpl(MethodImplOptions.NoInlining)]
	    public override void LayoutSubviews()
	    {
			LayoutTableSubviews();
	    }

	    [MethodImpl (MethodImplOptions.NoInlining)]
		public void applyUpdate ()
		{
			// Passes null when there is no controller or no beam model.
			maxUnbracedLengthInput.setValue(controller?.beamModel?.maxUnbracedLength);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void touchesEnded(touch_args args)
		{
			base.touchesEnded(args);

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void maxUnbracedLengthChanged (value_with_units? value) 
		{
			// The card passes itself as the source of the write.
			controller?.editController.handleUnbracedLengthValueWrite(this, value);
		}

		// The bracing card stands on the design screen for another product's shear and flange bracing views (their controllers
		// are OtherProductPanels); that product's strength-report prototypes have no counterpart here: there are none.
		public OtherProductPanel shearBracingController { set { designViewController = value.parentViewController; } }

		/// <summary>
		/// Has the same effect as shearBracingController, so whichever of the two is set last
		/// decides the controller.
		/// </summary>
		public OtherProductPanel flangeBracingController { set { designViewController = value.parentViewController; } }

		/// <summary>
		/// Returns a new OtherProductPanel on each call, whatever the arguments.
		/// </summary>
		public static OtherProductPanel prototypes(OtherProductPanel member, Func<LightweightUserUnitsFacade, OtherProductPanel> limits, OtherProductPanel service,
			OtherProductPanel thresholds, Func<DesignViewModel, DesignViewModel, int, decimal> span, Func<OtherProductPanel> range, LightweightUserUnitsFacade units)
			=> new OtherProductPanel();
	}
}
