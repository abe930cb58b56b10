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
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		static CrossSectionViewControllerFactory()
		{
		}
	}
}
