using System.Collections.Generic;
using System.Linq;
using beamer.crosssection.controller;
using beamer.model.crosssection;
using jalrofen.drawing;
using jalrofen.view;

namespace ixsavo.view.design.shapeeditor
{
	partial class CrossSectionEditView
	{
		/// <summary>Shows the shape, turned as the design has it; a new shape gets a label for each of its dimensions, bound to it.</summary>
		public void setModel(CrossSectionShapeModel model)
		{
			if (model != highLevelModel)
			{
				highLevelModel = model;
				modelBindings = CrossSectionViewControllerFactory.Instance.controllerFor(model).getBindings();
				labels = Enumerable.Range(0, modelBindings.Length).ToDictionary(i => i.ToString(), i => labelFor(modelBindings[i]));
				laidOutBounds = null;
			}
			_rotation = _designViewController.model.getRotationDegreesClockwiseIntValue();
			updateViewRasterizedPath();
			invalidate();
		}

		/// <summary>A dimension's label: the numpad writes the dimension into the shape, and the design takes the shape.</summary>
		CrossSectionLabelController labelFor(CrossSectionModelBinding binding) => new CrossSectionLabelController {
			modelBinding = binding, designViewController = _designViewController, onInvalidate = invalidate,
			updateModel = value => { binding.write(highLevelModel, value); commitShape(); },
		};

		/// <summary>The design takes the shape as edited (its dimensions, its rotation).</summary>
		void commitShape() => _designViewController.editController.handleCustomCrossSectionDimensions(this, highLevelModel, _rotation, true);

		/// <summary>A touch on a dimension's label starts (or moves) the numpad session on it; a touch off the labels ends the session on one of them.</summary>
		void touchLabel(touch_args args)
		{
			var hit = labels.Values.FirstOrDefault(l => l.Label.maybeHitRegion?.IntersectsWith(new rectangle(args.location.x, args.location.y, 0, 0)) == true);
			if (hit != null || labels.ContainsValue(_designViewController.numpadController as CrossSectionLabelController))
				_designViewController.triggerStartOrTransferNumpadMode(hit == null ? null : this, hit?.Label.maybeHitRegion, hit, this);
		}
	}
}
