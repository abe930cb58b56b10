/*
 * Maps each section type's render hint to the controller class that edits that shape, and builds a
 * controller bound to a given shape. The static constructor creates the single instance, which
 * holds a fixed table of eleven entries. controllerFor looks up the entry matching the shape's
 * renderHint, creates its controllerType by reflection and binds it to the shape before returning
 * it.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using beamer.model.crosssection;
using beamer.util;
using jalrofen.numerics;

namespace beamer.crosssection.controller
{
	internal class CrossSectionViewControllerFactory
	{
		/// <summary>
		/// One table row: the hint string matched against a shape's renderHint, the controller
		/// class to create, and the shape model class it pairs with.
		/// </summary>
		public class SectionViewMapping
		{
			public readonly string renderHint;
			public readonly Type controllerType;
			public readonly Type modelType;

			[MethodImpl(MethodImplOptions.NoInlining)]
			public SectionViewMapping(string renderHint, Type controllerType, Type modelType)
			{
				this.renderHint = renderHint;
				this.controllerType = controllerType;
				this.modelType = modelType;
			}
		}

		public static readonly CrossSectionViewControllerFactory Instance;

		private readonly List<SectionViewMapping> CrossSectionInfos;

		[MethodImpl(MethodImplOptions.NoInlining)]
		private CrossSectionViewControllerFactory()
		{
			// Lookup takes the first entry whose hint matches, so a duplicate hint further down
			// would never be reached. Every controllerType here needs a public parameterless
			// constructor for Activator.CreateInstance.
			CrossSectionInfos = new List<SectionViewMapping>
			{
				new SectionViewMapping(beamer.model.db.SectionTypes.i_beam, typeof(IBeamCrossSectionController), typeof(IBeamCrossSectionModel)),
				new SectionViewMapping(beamer.model.db.SectionTypes.c_channel, typeof(CChannelCrossSectionController), typeof(CChannelCrossSectionModel)),
				new SectionViewMapping(beamer.model.db.SectionTypes.lipped_c_channel, typeof(LippedCChannelCrossSectionController), typeof(LippedCChannelCrossSectionModel)),
				new SectionViewMapping(beamer.model.db.SectionTypes.angle, typeof(AngleCrossSectionController), typeof(AngleCrossSectionModel)),
				new SectionViewMapping(beamer.model.db.SectionTypes.lipped_angle, typeof(LippedAngleCrossSectionController), typeof(LippedAngleCrossSectionModel)),
				new SectionViewMapping(beamer.model.db.SectionTypes.t_beam, typeof(TBeamCrossSectionController), typeof(TBeamCrossSectionModel)),
				new SectionViewMapping(beamer.model.db.SectionTypes.round_solid, typeof(RoundSolidCrossSectionController), typeof(RoundSolidCrossSectionModel)),
				new SectionViewMapping(beamer.model.db.SectionTypes.round_pipe, typeof(RoundPipeCrossSectionController), typeof(RoundPipeCrossSectionModel)),
				new SectionViewMapping(beamer.model.db.SectionTypes.rectangular_pipe, typeof(RectangularPipeCrossSectionController), typeof(RectangularPipeCrossSectionModel)),
				new SectionViewMapping(beamer.model.db.SectionTypes.rectangular_solid, typeof(RectangularSolidCrossSectionController), typeof(RectangularSolidCrossSectionModel)),
				new SectionViewMapping(beamer.model.db.SectionTypes.lipped_z, typeof(LippedZCrossSectionController), typeof(LippedZCrossSectionModel)),
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static CrossSectionViewControllerFactory()
		{
			Instance = new CrossSectionViewControllerFactory();
		}

		/// <summary>The dimension controller of the shape's section type, bound to the shape.</summary>
		public CrossSectionController controllerFor(CrossSectionShapeModel model)
		{
			// Hints are compared with ordinal string equality. If no entry matches, Find returns
			// null and reading controllerType throws NullReferenceException.
			var controller = (CrossSectionController)Activator.CreateInstance(CrossSectionInfos.Find(m => m.renderHint == model.renderHint).controllerType);
			// bind throws ArgumentException when the shape's class differs from the one the
			// controller expects, for example an i_beam hint on a shape that is not an
			// IBeamCrossSectionModel.
			controller.bind(model);
			return controller;
		}
	}
}
