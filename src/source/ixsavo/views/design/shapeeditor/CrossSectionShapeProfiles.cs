/*
 * Gives shape models a profile built anew from their paths on each read, and preferences kept per
 * model in a weak table.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using beamer.model.crosssection;
using jalrofen.drawing;
using jalrofen.numerics;
using jalrofen.view;

namespace ixsavo.view.design.shapeeditor
{
	static class CrossSectionShapeProfiles
	{
		/// <summary>
		/// Entries go away with their model, so stored preferences never keep a shape alive.
		/// </summary>
		static readonly ConditionalWeakTable<CrossSectionShapeModel, shape_preferences> preferencesOf = new ConditionalWeakTable<CrossSectionShapeModel, shape_preferences>();

		extension(CrossSectionShapeModel model)
		{
			public section_profile profile => new section_profile(model.getPaths());
			public shape_preferences preferences => preferencesOf.GetOrCreateValue(model);
		}
	}
}
