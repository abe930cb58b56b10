/*
 * Declares a class whose only member is a public parameterless constructor, marked MethodImpl
 * NoInlining like the members of the neighbouring views, so calls to it are never inlined.
 */
using limitstate;
using limitstate.eurocode;
using limitstate.eurocode.ratios;
using System.Runtime.CompilerServices;
using jalrofen.app;
using jalrofen.view;
using jalrofen.drawing;
using jalrofen.vectors;
using jalrofen.view.controls;
using jalrofen.core.config;
using jalrofen.model;
using ixsavo.model.analytical_models.cross_section;
using ixsavo.model.design;
using ixsavo.model.design.loads;
using ixsavo.model.calculation;
using ixsavo.model.design.ratios;
using ixsavo.model.defaults;
using ixsavo.model;
using ixsavo.view.eurocodes;
using ixsavo.view.eurocodes.ratiocontent;
using ixsavo.model.frame;
using beamer.common.render;
using beamer.common.math;
using ixsavo.model.design.fire;
using ixsavo.model.design.buildUp;

namespace ixsavo.view.design.controller
{
	class SituationsHelper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public SituationsHelper()
		{
			
		}
	}
}
