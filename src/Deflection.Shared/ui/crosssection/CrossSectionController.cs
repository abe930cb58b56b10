/*
 * Contract for a controller that returns description path point arrays and model bindings, and
 * binds a CrossSectionShapeModel.
 */
using System.Runtime.CompilerServices;
using jalrofen.vectors;
using jalrofen.drawing;
using beamer.model.crosssection;

namespace beamer.crosssection.controller
{
	interface CrossSectionController
	{
		point[][] getDescriptionPath();
		CrossSectionModelBinding[] getBindings();
		void bind(CrossSectionShapeModel model);
	}
}
