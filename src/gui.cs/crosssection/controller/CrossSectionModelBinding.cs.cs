/*
 * Adapts a per-shape getter and setter pair into accessors for one dimension of a cross-section
 * that need no shape argument. Each controller creates one binding per dimension and then assigns
 * its shape through _defaultContext. After that, getter yields a closure over the bound shape, and
 * write sends values to that same shape.
 */
using System;
using System.Runtime.CompilerServices;
using beamer.model.crosssection;
using beamer.util;
using jalrofen.numerics;

namespace beamer.crosssection.controller
{
	internal class CrossSectionModelBinding<T> : CrossSectionModelBinding
		where T : CrossSectionShapeModel
	{
		/// <summary>
		/// Read delegate that takes the shape explicitly; when it is null, the getter property
		/// returns null so callers can tell the binding offers no read.
		/// </summary>
		private Func<T, value_with_units> _unboundedGetter;

		private Func<T, value_with_units> unboundedGetter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_unboundedGetter = value;
			}
		}

		private Action<T, value_with_units> _unboundedSetter;

		private Action<T, value_with_units> unboundedSetter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_unboundedSetter = value;
			}
		}

		private T _boundModel;

		/// <summary>A binding that reads a dimension of a <typeparamref name="T"/> with <paramref name="getter"/> and writes it with <paramref name="setter"/>.</summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CrossSectionModelBinding(Func<T, value_with_units> getter, Action<T, value_with_units> setter)
		{
			unboundedGetter = getter;
			unboundedSetter = setter;
		}

		internal T _defaultContext
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_boundModel = value;
			}
		}

		public override Func<value_with_units> getter
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				Func<value_with_units> func;
				if (_unboundedGetter == null)
				{
					func = null;
				}
				else
				{
					// The closure reads _boundModel when it is invoked, not when it is fetched, so
					// a later rebind redirects getters already handed out; invoking it before any
					// bind passes null to the delegate.
					func = (() => _unboundedGetter(_boundModel));
				}
				return func;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void write(CrossSectionShapeModel model, value_with_units value)
		{
			// Writes always go to the shape set through _defaultContext.
			_unboundedSetter(_boundModel, value);
		}
	}
}
